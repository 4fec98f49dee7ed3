/*
 * Moves the obstacle strip left and handles the stop after a fail. Once Countdown.countOver is
 * set, Update starts SendObstacle every frame until LevelComplete, shifting the strip by movespeed
 * each frame. When an obstacle clears SendObject, Update runs StopObstacle each frame instead,
 * halting the three background scrollers and easing the strip to a stop. StopObstacle also sets
 * RestartGame, which makes Update start RestartLevel to show the Try Again and Exit buttons after
 * 1.5 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ObsMover : MonoBehaviour {

	public bool LevelComplete;
	public bool Exitingtomainmenu;
	public bool RestartGame;

	public CSNinjaController ninjastuff;

	public CSOffsetScroller scrollcontrolFG;
	public CSOffsetScroller scrollcontrolBG;
	public CSOffsetScroller scrollcontrolMG;

	public float startpoint = 10f; 
	public float endpoint = -120f;
	public float movespeed = -0.25f;
	public float movespeed_win = 0.025f;
	public float movespeeddec = 0.0075f;

	public Countdown myLevelCounter2;

	public Button myTryAgainButton; //the TryAgain Button 
	public Button myExitButton; //the Exit Button

	public bool SendObject = true;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (myLevelCounter2.countOver && !LevelComplete)
			{
				StartCoroutine("SendObstacle");	
			}

		if (LevelComplete)
			{
				CancelInvoke("SendObstacle");
			}

		if (!SendObject)
			{
				CancelInvoke("SendObstacle");

				StartCoroutine("StopObstacle");
					if (movespeed == 0f)
						{
					CancelInvoke("StopObstacle");
						}
			}

		if (RestartGame)
			{

				// A new RestartLevel starts every frame while RestartGame is true, and each one
				// re-enables the same two buttons.
				StartCoroutine(RestartLevel());
				
			}
		

	}


	IEnumerator StopObstacle()
	{

				scrollcontrolFG.StopBackground = true;
				scrollcontrolBG.StopBackground = true;
				scrollcontrolMG.StopBackground = true;
				// Setting RestartGame here is what leads Update to start RestartLevel and show the
				// retry buttons.
				RestartGame = true;

		transform.position = new Vector3 (startpoint, 0, 0);

		// Example: movespeed -0.25 rising by 0.0075 per frame reaches zero on about the 34th
		// frame, so the strip drifts roughly 4.3 units before stopping.
		startpoint += movespeed;
		movespeed += movespeeddec;

		// The clamp keeps the strip from reversing, and zeroing movespeeddec freezes the speed at
		// zero.
		if (movespeed >= 0)
			{
				movespeed = 0;
				movespeeddec = 0;
				SendObject = false;


			}

		yield return null;

	}

	/// <summary>
	/// Uses the same easing as StopObstacle but sets neither RestartGame nor SendObject, so no
	/// retry buttons follow.
	/// </summary>
	IEnumerator StopObstacle_GameWon()
	{

		scrollcontrolFG.StopBackground = true;
		scrollcontrolBG.StopBackground = true;
		scrollcontrolMG.StopBackground = true;
		
		transform.position = new Vector3 (startpoint, 0, 0);
		
		startpoint += movespeed;
		movespeed += movespeeddec;
		
		if (movespeed >= 0)
			{
				movespeed = 0;
				movespeeddec = 0;
				
			}

		yield return null;
	}


	IEnumerator SendObstacle()
	{

		if (SendObject)	
			{
				// The position is set before startpoint advances, so startpoint holds the x for
				// the next frame.
				transform.position = new Vector3 (startpoint, 0, 0);
				
				startpoint += movespeed;
			}

		yield return null;
	}


	IEnumerator RestartLevel() //retry
	{
		yield return new WaitForSeconds(1.5f);
		myTryAgainButton.enabled = true;
		myTryAgainButton.image.enabled = true;
		
		myExitButton.enabled = true;
		myExitButton.image.enabled = true;

		yield return null;
		
	}

	public void RestartLevelMe() //reloads the current level
	{
			// Reloads by the loaded level's index, so the same call works in any scene that uses
			// this mover.
			Application.LoadLevel(Application.loadedLevel);
	}

	public void ExitToMainMenu() //goes to the Main Menu
	{
		Application.LoadLevel("FrontEnd");
		// This is the same LMD value that LevelComplete.MainMenu stores, while its level-menu
		// methods store 1 to 4.
		PlayerPrefs.SetInt("LMD", 999);
	}
	
}
