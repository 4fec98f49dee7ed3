/*
 * Plays the screen fade by firing the isGameWon animator trigger whenever DoFade is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScreenFade : MonoBehaviour
{
    private Animator anim;
    private int GameWon = Animator.StringToHash("isGameWon");



    void Start()
    {
        anim = GetComponent<Animator>();
    }


    void Update()
    {

    }

    public void DoFade()
    {
        anim.SetTrigger(GameWon);
    }



}
