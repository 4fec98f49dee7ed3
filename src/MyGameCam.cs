/*
 * Plays the camera's fail animation once. Update polls the ninja controller's charFail flag and,
 * on the first frame it is set, fires the isCharFail trigger through a one-step coroutine.
 */
using UnityEngine;
using System.Collections;

public class MyGameCam : MonoBehaviour {

	private Animator camanim;
	private int camFail = Animator.StringToHash("isCharFail");
	private bool isCamFailOver;
	public CSNinjaController ninjastuff;

	void Start () 
		{
			camanim = GetComponent<Animator>();
		}

	// Update is called once per frame
	void Update () 
		{
			if (ninjastuff.charFail && !isCamFailOver)
			{
				// Set before starting the coroutine so later frames with charFail still true do
				// not retrigger it.
				isCamFailOver = true;
				StartCoroutine("CamFail");
			}
		}


	IEnumerator CamFail()
		{
			camanim.SetTrigger(camFail);
			yield return null;
		}


}
