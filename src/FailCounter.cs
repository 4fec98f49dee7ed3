/*
 * Keeps a fail count that survives scene loads, because Awake marks the object named failcounter
 * as not destroyed on load.
 */
using UnityEngine;

public class FailCounter : MonoBehaviour {



	public int timesFailed;

	void Awake ()
		{
			DontDestroyOnLoad (GameObject.Find("failcounter"));
		}


	public void upFailCount()
	{
		timesFailed += 1;
	}

	public void ResetCount()
		{
			timesFailed = 0;
		}
}
