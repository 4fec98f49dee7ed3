/*
 * Animates one front-end entry by firing named triggers on its Animator. FE_Script calls the
 * enter, select, back and exit triggers on main menu entries and stage buttons.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FE_mainmenu : MonoBehaviour
{
	Animator sAnim;
	/// <summary>
	/// Hashes are computed once per instance, and the Animator controller needs triggers with these
	/// exact names.
	/// </summary>
	int StartPressed = Animator.StringToHash("isStart");
	int SelectPressed = Animator.StringToHash("isSelect");
	int ExitMe = Animator.StringToHash("isExit");
	int GoingBack = Animator.StringToHash ("isBack");

	void OnAwake()
	{
		
	}

	// Use this for initialization
	void Start()
	{
		sAnim = GetComponent<Animator>();
	}

	public void EnterMainMenu()
	{
		sAnim.SetTrigger(StartPressed);
	}

    public void StoryModeSelected()
    {
        sAnim.SetTrigger(SelectPressed); 
    }

    public void DoSelectTrigger()
    {
        sAnim.SetTrigger(SelectPressed);
    }

	public void GoBack()
	{
		sAnim.SetTrigger (GoingBack);
	}

	public void ExitOthers()
	{
		sAnim.SetTrigger (ExitMe);
	}

}
