/*
 * Decides one obstacle's outcome: either the player hits it in time or it scrolls into the fail
 * window. While the master mover is sending and this obstacle is intact, Update samples its x each
 * frame. Inside the fail window it reports a fail to the ninja controller and clears SendObject,
 * which switches ObsMover to its stop path. A Player trigger hit starts DestroyObstacle, whose
 * result depends on the object's tag. A final-obstacle tag marks the level complete, saves the
 * next unlock, plays the win and loads a completion scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

[RequireComponent (typeof(AudioSource))]

public class ObstacleIndiv : MonoBehaviour {

	/// <summary>
	/// Last sampled x position, written by TestObsPos and read by the trigger check.
	/// </summary>
	public float MyObs;
	/// <summary>
	/// Once set, Update stops starting position tests, so a hit obstacle can no longer cause a
	/// fail.
	/// </summary>
	public bool isObjDestroyed;
	public ScreenFade myScreenFade;
	public ObsMover masterMover;
	public CSNinjaController ninjastuff;
	public LevelStatus myLevelStatus;


	public ParticleSystem VFX;
	private Animator obAnim;
	/// <summary>
	/// The fail window is x strictly between -4.25 and -3.75.
	/// </summary>
	private float failMaxX = -3.75f;
	private float failMinX = -4.25f;
	
	private int obsHit = Animator.StringToHash("isHit");


	// Use this for initialization
	void Start () {

	obAnim = GetComponent<Animator>();

	}
	
	// Update is called once per frame
	void Update () {
		
		if (masterMover.SendObject && !isObjDestroyed) 
		{
		StartCoroutine("TestObsPos");
		}
		

	}


	void OnTriggerEnter2D(Collider2D Hit) 
		{
			// The hit counts only while the last sampled x is above -4, the middle of the fail
			// window; for example, x -3.9 passes and x -4.1 does not.
			if (Hit.tag == "Player" && MyObs > -4)
				{
					CancelInvoke("TestObsPos");
					Debug.Log("TRIGGER");
					StartCoroutine("DestroyObstacle");
					VFX.Play();

					GetComponent<AudioSource>().Play();
					GetComponent<AudioSource>().pitch = Random.Range(0.9f,1.2f);

				}
		}




	IEnumerator TestObsPos()
		{

			MyObs = transform.position.x;
			// The comparisons are strict, so an x of exactly -3.75 or -4.25 is not a fail.
			if (MyObs < failMaxX && MyObs > failMinX)
				{
					ninjastuff.YouFailed();
					// Clearing SendObject makes ObsMover stop the strip and also ends this
					// obstacle's own tests, since Update checks it.
					masterMover.SendObject = false;
				}

			yield return null;
		}




	IEnumerator DestroyObstacle()
		{


		// Bus stops only play the hit animation and are not removed. A tag that matches none of
		// the branches leaves isObjDestroyed false, so position tests continue.
		if (gameObject.tag == "bus_stop")
		{
				isObjDestroyed = true;
				obAnim.SetTrigger(obsHit);
				yield return new WaitForSeconds(2);
		}
			// Each final tag unlocks a level through LevelStatus, which appends the key to the
			// save file. For example, final_L02_01_obstacle unlocks 2_2 and loads
			// Level_Complete_02_1.
			if (gameObject.tag == "final_L01_02_obstacle")
			{

					// With LevelComplete true, ObsMover stops starting SendObstacle moves, so the
					// strip halts at the final obstacle.
					masterMover.LevelComplete = true;
					myLevelStatus.DoSaveUnlock_2_1();
					
					isObjDestroyed = true;
					obAnim.SetTrigger(obsHit);
					ninjastuff.YouWon();
					myScreenFade.DoFade();
					// The one-second wait gives the fade and win animation time to run before the
					// completion scene loads.
					yield return new WaitForSeconds(1);
					SceneManager.LoadScene("Level_Complete_01_2");
			}

			if (gameObject.tag == "final_L02_01_obstacle")
			{

				masterMover.LevelComplete = true;
				myLevelStatus.DoSaveUnlock_2_2();

				isObjDestroyed = true;
				obAnim.SetTrigger(obsHit);
				ninjastuff.YouWon();
				myScreenFade.DoFade();
				yield return new WaitForSeconds(1);
				SceneManager.LoadScene("Level_Complete_02_1");
			}

			if (gameObject.tag == "final_L02_02_obstacle")
			{

				masterMover.LevelComplete = true;
				myLevelStatus.DoSaveUnlock_3_1();

				isObjDestroyed = true;
				obAnim.SetTrigger(obsHit);
				ninjastuff.YouWon();
				myScreenFade.DoFade();
				yield return new WaitForSeconds(1);
				SceneManager.LoadScene("Level_Complete_02_2");
			}

			if (gameObject.tag == "final_L03_01_obstacle")
			{
				
				masterMover.LevelComplete = true;
				myLevelStatus.DoSaveUnlock_3_2();

				isObjDestroyed = true;
				obAnim.SetTrigger(obsHit);
				ninjastuff.YouWon();
				myScreenFade.DoFade();
				yield return new WaitForSeconds(1);
				SceneManager.LoadScene("Level_Complete_03_1");
			}

			if (gameObject.tag == "final_L03_02_obstacle")
			{
				
				masterMover.LevelComplete = true;
				myLevelStatus.DoSaveUnlock_4_1();

				isObjDestroyed = true;
				obAnim.SetTrigger(obsHit);
				ninjastuff.YouWon();
				myScreenFade.DoFade();
				yield return new WaitForSeconds(1);
				SceneManager.LoadScene("Level_Complete_03_2");
			}

			if (gameObject.tag == "final_L04_01_obstacle")
			{
				
				masterMover.LevelComplete = true;
				myLevelStatus.DoSaveUnlock_4_2();

				isObjDestroyed = true;
				obAnim.SetTrigger(obsHit);
				ninjastuff.YouWon();
				myScreenFade.DoFade();
				yield return new WaitForSeconds(1);
				SceneManager.LoadScene("Level_Complete_04_1");
			}

		// Untagged obstacles are destroyed two seconds after the hit, which leaves time for the
		// hit animation and effects.
		if (gameObject.tag == "Untagged")
		{

				isObjDestroyed = true;
				obAnim.SetTrigger(obsHit);
				yield return new WaitForSeconds(2);
				Destroy(gameObject);
		}

		}

}
