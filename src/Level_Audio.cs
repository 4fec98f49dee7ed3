/*
 * Plays music as intro-then-loop pairs on one AudioSource. Start plays the level intro once, and
 * Update watches for that clip to finish and then switches to the looping level clip.
 * levelFailClip switches to the fail intro, which Update chains to the fail loop in the same way.
 */
using UnityEngine;

public class Level_Audio : MonoBehaviour {

	public AudioClip myLVL01ClipEnter;
	public AudioClip myLVL01ClipLoop;
	public AudioClip myFailClipEnter;
	public AudioClip myFailClipLoop;

	private AudioSource myAudio;

	void Start () 
		{
			myAudio = GetComponent<AudioSource>();
			myAudio.clip = myLVL01ClipEnter;
			myAudio.loop = false;
			myAudio.volume = 1f;
			myAudio.Play();
		}

	void Update()
		{
			// Checking which clip is set, not just isPlaying, means only a finished intro triggers
			// a switch.
			if (myAudio.clip == myLVL01ClipEnter && !myAudio.isPlaying)
				{
					myAudio.clip = myLVL01ClipLoop;
					myAudio.loop = true;
					myAudio.volume = 1f;
					myAudio.Play();
					
				}

			if (myAudio.clip == myFailClipEnter && !myAudio.isPlaying)
				{
					myAudio.clip = myFailClipLoop;
					myAudio.loop = true;
					myAudio.volume = 1f;
					myAudio.Play();
				}


		}

	public void levelFailClip()
	{		
		myAudio.clip = myFailClipEnter;
		myAudio.loop = false;
		myAudio.volume = 1f;
		myAudio.Play();
	}



}
