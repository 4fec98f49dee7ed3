/*
 * Plays the level-complete animation by setting a trigger when doLevelComplete is called. It needs
 * Start to have fetched the Animator first.
 */
using UnityEngine;

public class FE_LevelComplete : MonoBehaviour {

	private int levelcomplete = Animator.StringToHash ("isLevelComplete");

	private Animator anim;

	void Start () {
		anim = GetComponent<Animator> ();
	}

	public void doLevelComplete(){
		anim.SetTrigger (levelcomplete);
	}
}
