/*
 * Drives the background animator. FE_Script fires the alert trigger when it skips the title and
 * the slide trigger before it loads a scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FE_bg : MonoBehaviour
{
    public AudioClip SFXRunOffscreen;

    Animator bgAnim;
    int PlayPressed = Animator.StringToHash("isPlayPressed");
    int Alerted = Animator.StringToHash("isAlert");

    // Use this for initialization
    void Start()
    {
        // Alert and SlideTitle need this to have been set by Start first.
        bgAnim = GetComponent<Animator>();
    }

    public void Alert()
    {
        bgAnim.SetTrigger(Alerted);
    }

    public void SlideTitle()
    {
        bgAnim.SetTrigger(PlayPressed);
    }

    public void Audio_runoffscreen()
    {
        AudioSource.PlayClipAtPoint(SFXRunOffscreen, transform.position);
    }


}
