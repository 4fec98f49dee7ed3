/*
 * Drives the player character's animations and sounds. Each left click fires the animation trigger
 * chosen on the previous click and tells both prop objects to act. It then picks a random next
 * action from the moves unlocked in Start. A short coroutine lock ignores repeated clicks. All
 * sound methods share one AudioSource, so starting a clip cuts off any clip still playing on it.
 * YouFailed and YouWon end the round and pass the outcome to both prop objects.
 */
using UnityEngine;
using System.Collections;

public class CSNinjaController : MonoBehaviour {


	private int Punching = Animator.StringToHash("isPunching");
	private int Kicking = Animator.StringToHash ("isKicking");
	private int Slashing = Animator.StringToHash ("isSlashing");

	private int Failed = Animator.StringToHash ("isFail");
	private int Won = Animator.StringToHash ("isWin");

	private Animator anim;

	public bool charFail = false;
	public LevelStatus myLevelStatus;
	public Renderer ninjaBackPack;
	public Renderer ninjaKatana;
	public NinjaProps myNinjaProps;
	public NinjaProps myNinjaProps2;
	public Level_Audio myLevelAudio;

	public AudioClip SFXPlayerPunch;
	public AudioClip SFXPlayerSlash;
	public AudioClip SFXPlayerGetHit;
	public AudioClip SFXPlayerFootStep;
	public AudioClip SFXPlayerHitFloor;
	private AudioSource myAudio;

	public int nextAction;
	/// <summary>
	/// Exclusive upper bound for the random action pick: 2 allows punch and kick, 3 adds slash. If
	/// no unlock flag is 1, it keeps its Inspector value.
	/// </summary>
	public int moves;
	private bool hasClicked = false;




	void Awake(){
		anim = GetComponent<Animator> ();
	}

	void Start(){
		if (myLevelStatus.unlockLevel_2_1 == 1) moves = 2;
		// Checked after the level 2_1 unlock, so when both flags are 1, moves ends at 3.
		if (myLevelStatus.unlockLevel_3_2 == 1) moves = 3;
		if (myLevelStatus.unlockLevel_2_1 == 1) ninjaBackPack.enabled = true;
		if (myLevelStatus.unlockLevel_3_2 == 1) ninjaKatana.enabled = true;
		nextAction = 0;
		myAudio = GetComponent<AudioSource> ();

		hasClicked = false;
	}

	void Update () {
		// hasClicked stays true for 0.125 s after a click, so clicks in that window are ignored.
		if (Input.GetMouseButtonDown (0) && hasClicked == false) {		//if the user has clicked the mouse button
			StartCoroutine ("WaitForClick");
			Action ();	//run the action (start the animation)
			myNinjaProps.Action();	//start the shuriken
			myNinjaProps2.Action();	//start the shuriken

			// The integer Range excludes its max: with moves 3 this yields 0, 1 or 2, and with
			// moves 1 it always yields 0.
			nextAction = Random.Range (0, moves);	//prepare for the next animation

		}
	}

	/// <summary>
	/// Any value other than 0, 1 or 2 sets no trigger, so the click plays no animation.
	/// </summary>
	public void Action(){
		if (nextAction == 0) {
			anim.SetTrigger (Punching);
		}
		if (nextAction == 1) {
			anim.SetTrigger (Kicking);
		}
		if (nextAction == 2) {
			anim.SetTrigger (Slashing);
		}
	}

	IEnumerator WaitForClick(){
		hasClicked = true;
		yield return new WaitForSeconds (0.125f);
		hasClicked = false;
	}

	public void PunchSFX(){
		
		myAudio.clip = SFXPlayerPunch;
		myAudio.loop = false;
		myAudio.volume = 1.0f;
		// A random pitch between 0.8 and 1.0 keeps repeated punches from sounding identical.
		myAudio.pitch = Random.Range (0.8f, 1.0f);
		myAudio.Play ();
	}
	public void SlashSFX(){

		myAudio.clip = SFXPlayerSlash;
		myAudio.loop = false;
		myAudio.volume = 1.0f;
		myAudio.pitch = 1.0f;
		myAudio.Play ();
	}
	public void FootStepSFX(){

		myAudio.clip = SFXPlayerFootStep;
		myAudio.loop = false;
		myAudio.volume = Random.Range (0.4f, 0.6f);
		myAudio.pitch = Random.Range (0.8f, 1.2f);
		myAudio.Play ();

	}
	public void HitFloorSFX(){

		myAudio.clip = SFXPlayerHitFloor;
		myAudio.loop = false;
		myAudio.volume = 1.0f;
		myAudio.pitch = 1.0f;
		myAudio.Play ();
	}

	public void YouFailed(){
		myLevelAudio.levelFailClip();
		anim.SetTrigger (Failed);
		myNinjaProps.YouFailed ();
		myNinjaProps2.YouFailed ();
		// Setting charFail to true lets other code read that the round was lost.
		charFail = true;
		// Played at a fixed world point through a separate temporary source, so the shared myAudio
		// clips cannot cut it off.
		AudioSource.PlayClipAtPoint (SFXPlayerGetHit, new Vector3 (-1, 0, -10), 0.8f);
	}

	public void YouWon(){
		anim.SetTrigger (Won);
		myNinjaProps.YouWon ();
		myNinjaProps2.YouWon ();
		Debug.Log ("WIN_ANIM1_TRIGGERED!");
	}
}
