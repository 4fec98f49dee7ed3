/*
 * Keeps the opening scene up for 6.5 seconds, then a coroutine started in Start loads the FrontEnd
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class OpeningLoad : MonoBehaviour {
	
	void Start () {
		StartCoroutine ("LoadFrontEnd");
	}

	IEnumerator LoadFrontEnd(){
		yield return new WaitForSeconds (6.5f);
		SceneManager.LoadScene ("FrontEnd");
	}
}
