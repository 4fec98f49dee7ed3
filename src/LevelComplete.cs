using UnityEngine;
using UnityEngine.SceneManagement;

[RequireComponent (typeof(AudioSource))]

public class LevelComplete : MonoBehaviour {

	public AudioClip SFXlevelcomplete; // Sound for the Window appear /elevator cloud VOLUME 1!!!
	public LevelStatus myLevelStatus; // check how many levels are unlocked
	public ParticleSystem ItemFX;

	public void levelcompleteAppearSFX() 
		{

		// The Z of -10 places the sound near the camera so its listener picks it up.
		AudioSource.PlayClipAtPoint(SFXlevelcomplete, new Vector3(-1, 0f, -10f), 1f); //plays the sound at the location of the elevator cloud, wee add to the Z axis so that the audiolistener of the main camera hears it.

		// The pitch changes only this component's AudioSource, not the clip started by
		// PlayClipAtPoint.
		GetComponent<AudioSource>().pitch = Random.Range(0.2f,0.8f); //this is to give a slight pitch variaton to the audio		
		}



	public void levelcompleteAppearFX() 
	{
		ItemFX.Play();
	}

	public void LevelMenu_One() //goes to Levels in the Level Select
	{
		// LMD is written after the load call, which only queues the scene change, so the front end
		// still sees the new value.
		Application.LoadLevel("FrontEnd");
		PlayerPrefs.SetInt("LMD", 1);
	}

	public void LevelMenu_Two() //goes to Levels in the Level Select
	{
		Application.LoadLevel("FrontEnd");
		PlayerPrefs.SetInt("LMD", 2);
	}

	public void LevelMenu_Three() //goes to Levels in the Level Select
	{
		Application.LoadLevel("FrontEnd");
		PlayerPrefs.SetInt("LMD", 3);
	}

	public void LevelMenu_Four() //goes to Levels in the Level Select
	{
		Application.LoadLevel("FrontEnd");
		PlayerPrefs.SetInt("LMD", 4);
	}

	public void MainMenu() //goes to the Main Menu
	{
		Application.LoadLevel("FrontEnd");
		// 999 marks a return to the main menu rather than a level entry in the level select.
		PlayerPrefs.SetInt("LMD", 999);
	}

	public void ReplayLevel01_01() //replays the level
	{
		Application.LoadLevel("Level_01_01");
	}

	public void ReplayLevel01_02() //replays the level
	{
		Application.LoadLevel("Level_01_02");
	}

	public void ReplayLevel02_01() //replays the level
	{
		Application.LoadLevel("Level_02_01");
	}

	public void ReplayLevel02_02() //replays the level
	{
		Application.LoadLevel("Level_02_02");
	}



}
