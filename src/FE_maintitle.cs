/*
 * Drives the front-end title. SlideTitle fires the isPlayPressed Animator trigger, and
 * MainTitleAppearSFX plays the drop-in clip at half volume when FE_Script.LoadMenuDirect is 0.
 * When it is 1, the clip is loaded muted and stopped, and any other value leaves the audio
 * untouched.
 */
using UnityEngine;

public class FE_maintitle : MonoBehaviour {


	public AudioClip SFXMainTitle_Appear; //the Title drop-in SFX

	public FE_Script myFE_Script; //get the latest value of LoadMenuDirect

	private Animator mainAnim;

	private int PlayPressed = Animator.StringToHash("isPlayPressed");
	private AudioSource myAudio;


	// Use this for initialization
	void Start () {
	// Both components are fetched here, so calling either public method before Start runs would
	// use null references.
	myAudio = GetComponent<AudioSource>();
	mainAnim = GetComponent<Animator>();
	}


	public void SlideTitle() {
		mainAnim.SetTrigger(PlayPressed);
	}

	public void MainTitleAppearSFX() {


		if (myFE_Script.LoadMenuDirect == 1)
			{
				//Mute!!
				myAudio.clip = SFXMainTitle_Appear;
				myAudio.loop = false;
				myAudio.volume = 0f;
				myAudio.Stop();

			}

		if (myFE_Script.LoadMenuDirect == 0)
			{

				myAudio.clip = SFXMainTitle_Appear;
				myAudio.loop = false;
				myAudio.volume = 0.5f;
				myAudio.Play();
			}

	}




}
