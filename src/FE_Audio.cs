using UnityEngine;

public class FE_Audio : MonoBehaviour {

	private AudioSource myAudio;

	// Use this for initialization
	void Start () {
		// Needs an AudioSource on this object, otherwise myAudio stays null.
		myAudio = GetComponent<AudioSource> ();

	}
	
	// Update is called once per frame
	void Update () {
	}

}
