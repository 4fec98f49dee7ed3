/*
 * Plays one-shot sound effects on this object's AudioSource. Each method swaps in its clip, turns
 * looping off and plays at full volume, so a new call cuts off whatever clip was playing.
 */
using UnityEngine;



public class LC_Audio : MonoBehaviour {


	private AudioSource myLCAudio;
	public AudioClip SFX_Busleave;
	public AudioClip SFX_KatanaPick;


	// Use this for initialization
	void Start () 
		{
		myLCAudio = GetComponent<AudioSource>();
		}


	public void BusLeaveSFX()
	{
		myLCAudio.clip = SFX_Busleave;
		myLCAudio.loop = false;
		myLCAudio.volume = 1f;
		myLCAudio.Play();
	}


	public void KatanaPickSFX() 
	{
		myLCAudio.clip = SFX_KatanaPick;
		myLCAudio.loop = false;
		myLCAudio.volume = 1f;
		myLCAudio.Play();
	}

}
