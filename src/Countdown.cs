using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Countdown : MonoBehaviour {

	public bool countOver = false;	//value saying if countdown is finished
	public Image myReady;		//assign the Ready image
	public Image myGo;			//assign the GO! image
	public bool DoLongCount = false;	//option for a longer countdown (to wait for an animation)


	void Start () {
		// The flag is cleared once the long countdown has started.
		if (DoLongCount == true) {
			StartCoroutine ("LongCount");
			DoLongCount = false;
		} else {
			StartCoroutine ("Count");		//do countdown

		}
	}

	/// <summary>
	/// countOver becomes true 3 s after Start: 1 s wait, 1 s Ready, 1 s GO.
	/// </summary>
	IEnumerator Count(){
		yield return new WaitForSeconds (1.0f);
		myReady.enabled = true;
		yield return new WaitForSeconds (1.0f);		//show ready for 1 second
		myReady.enabled = false;
		myGo.enabled = true;
		yield return new WaitForSeconds (1.0f);		//show GO! for 1 second
		myGo.enabled = false;
		countOver = true;
	}
	/// <summary>
	/// Same sequence after a 2.5 s wait, so countOver is set at 4.5 s.
	/// </summary>
	IEnumerator LongCount(){
		yield return new WaitForSeconds (2.5f);  //wait for the animation to end
		myReady.enabled = true;
		yield return new WaitForSeconds (1.0f);		//show ready for 1 second
		myReady.enabled = false;
		myGo.enabled = true;
		yield return new WaitForSeconds (1.0f);		//show GO! for 1 second
		myGo.enabled = false;
		countOver = true;
	}
}
