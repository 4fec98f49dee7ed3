/*
 * Mirrors the ninja's actions on a prop Animator. Action reads the controller's nextAction and
 * fires the punch, kick or slash trigger for 0, 1 or 2. YouFailed and YouWon fire the fail and win
 * triggers.
 */
using UnityEngine;

public class NinjaProps : MonoBehaviour {

	private Animator Propanim;

	public CSNinjaController myNinja;

	private int Punching = Animator.StringToHash("isPunching");
	private int Kicking = Animator.StringToHash("isKicking");
	private int Failed = Animator.StringToHash("isFail");
	private int Slashing = Animator.StringToHash("isSlashing");
	private int Won = Animator.StringToHash("isWin");

	
	void Start () 
		{
			Propanim = GetComponent<Animator>();
		}

	public void Action()
		{

			// A nextAction value other than 0, 1 or 2 fires no trigger.
			if (myNinja.nextAction == 0)
			{
				Propanim.SetTrigger(Punching);
			}

			if (myNinja.nextAction == 1)
			{
				Propanim.SetTrigger(Kicking);
			}
			
			if (myNinja.nextAction == 2)
			{
				Propanim.SetTrigger(Slashing);
			}
			
		}


	public void YouFailed()
	{
		Propanim.SetTrigger(Failed);
	}

	public void YouWon() 
	{
		Propanim.SetTrigger(Won);
	}


}
