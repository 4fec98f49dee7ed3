/*
 * LaunchSite opens a fixed store page in the system browser or store app.
 */
using UnityEngine;

public class Goto_Store : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}

	public void LaunchSite(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.CalreLio.HoodieNinja_Prod");
	}
}
