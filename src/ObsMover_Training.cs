/*
 * Training-scene copy of the obstacle mover, driven by Countdown_Training. Once countOver is set,
 * Update starts SendObstacle each frame to shift the strip left by movespeed. When SendObject is
 * cleared, it runs StopObstacle each frame to halt the background scrollers, ease the strip to a
 * stop and raise RestartGame. RestartGame then makes Update start RestartLevel, which shows the
 * retry and exit buttons after 1.5 seconds. The first stopping frame also increments the shared
 * FailCounter, which Countdown_Training reads on the next attempt to decide whether to show its
 * instruction.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ObsMover_Training : MonoBehaviour {

	public bool LevelComplete;
	public bool RestartGame;

	public CSNinjaController ninjastuff;

	public CSOffsetScroller scrollcontrolFG;
	public CSOffsetScroller scrollcontrolBG;
	public CSOffsetScroller scrollcontrolMG;

	public float startpoint = 10f; 
	public float endpoint = -120f;
	public float movespeed = -0.25f;
	public float movespeeddec = 0.0075f;

	public Countdown_Training myLevelCounter;
	
	public Button myTryAgainButton; //the TryAgain Button 
	public Button myExitButton; //the Exit Button

	public bool SendObject = true;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {



			if (myLevelCounter.countOver && !LevelComplete)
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
					
						if (movespeed == 0)
							{
								CancelInvoke("StopObstacle");
							}
				}


			if (RestartGame)
				{
					
					// Starts a RestartLevel every frame while RestartGame is true, and each one
					// enables the same buttons.
					StartCoroutine(RestartLevel());
				}


	}


	IEnumerator StopObstacle()
	{

			scrollcontrolFG.StopBackground = true;
			scrollcontrolBG.StopBackground = true;
			scrollcontrolMG.StopBackground = true;
			// Counts the fail once, on the first frame of stopping.
			if (!RestartGame) myLevelCounter.myfailcounter.upFailCount();
			// This must come after the check above, so every later frame sees it true and skips
			// the increment.
			RestartGame = true;
			
			transform.position = new Vector3 (startpoint, 0, 0);
			
			// Example: starting at -0.25 and rising by 0.0075 per frame, the speed clamps to zero
			// after about 34 frames and roughly 4.3 units of drift.
			startpoint += movespeed;
			movespeed += movespeeddec;
			
			// Clamping stops the strip from reversing, and zeroing movespeeddec holds the speed at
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
	/// Eases the strip to a stop like StopObstacle, but without counting a fail or raising
	/// RestartGame.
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
						transform.position = new Vector3 (startpoint, 0, 0);
				
						startpoint += movespeed;
	
				}
	
	yield return null;
	}


	IEnumerator RestartLevel()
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
			// Because the FailCounter object survives the reload, the incremented count carries
			// into the next attempt.
			Application.LoadLevel(Application.loadedLevel);
		}
		
		public void ExitToMainMenu() //goes to the Main Menu
		{
			Application.LoadLevel("FrontEnd");
			PlayerPrefs.SetInt("LMD", 999);
		}
}
