/*
 * Runs the pre-level intro for a training scene. After half a second it shows the instruction text
 * for three seconds, but only when the shared fail count allows it. It then shows the Ready image
 * and the Go image for one second each. Finally it sets countOver, which ObsMover_Training polls
 * before it starts moving obstacles.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;


public class Countdown_Training : MonoBehaviour {
		

		public bool countOver = false;
		public Image myReady; //the img sequence of "ready"
		public Image myGo; //the img sequence of "go"
		public Text myInstruction_01; //Level Two Instruction
	    public FailCounter myfailcounter;
		
		
		// Use this for initialization
		void Start () 
			{
			
			myInstruction_01.enabled = false;
				
				StartCoroutine("Count");

			}

		IEnumerator Count()
			{
				yield return new WaitForSeconds(0.5f);

				// Example: a timesFailed of 0, 1 or 5 shows the instruction, while 2, 3, 4, or 6
				// and above skip straight to Ready after a shorter half-second pause.
				if(myfailcounter.timesFailed < 2 || myfailcounter.timesFailed == 5)
				{
					
					myInstruction_01.enabled = true;

					yield return new WaitForSeconds(3f);

					myInstruction_01.enabled = false;
					yield return new WaitForSeconds(0.25f);
					myReady.enabled = true;
					yield return new WaitForSeconds(1f);
					myReady.enabled = false;
					myGo.enabled = true;
					yield return new WaitForSeconds(1f);
					myGo.enabled = false;
					
					
					
					countOver = true;
				}
				else
				{

					myInstruction_01.enabled = false;
					yield return new WaitForSeconds(0.5f);
					myReady.enabled = true;
					yield return new WaitForSeconds(1f);
					myReady.enabled = false;
					myGo.enabled = true;
					yield return new WaitForSeconds(1f);
					myGo.enabled = false;
					
					
					
					countOver = true;
				}
			}
			
		}
