/*
 * Each frame while the mover is sending obstacles and this one is intact, checks whether its x
 * lies in the fail band and, if so, reports a failure and stops the mover. A Player contact plays
 * dust and sound and starts DestroyObstacle. The final-tagged obstacle saves the unlock, signals a
 * win and fade, and loads the completion scene; others just flag themselves destroyed and vanish
 * after two seconds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(AudioSource))]

public class ObstacleIndiv_Training : MonoBehaviour
{
    public float MyObs;
    public bool isObjDestroyed;


    public ScreenFade myScreenFade;
    public ObsMover_Training masterMover;
    public CSNinjaController ninjastuff;
    public ParticleSystem VFXdust;
    public LevelStatus myLevelStatus;

    private Animator obAnim;
    private int obsHit = Animator.StringToHash("isHit");

    /// <summary>
    /// An obstacle whose x is strictly between -4.25 and -3.75 has reached the player without being
    /// hit.
    /// </summary>
    private float failMaxX = -3.75f;
    private float failMinX = -4.25f;



    void Start()
    {
        obAnim = GetComponent<Animator>();
    }


    void Update()
    {

        if (masterMover.SendObject == true && isObjDestroyed == false)
        {
            StartCoroutine("TestObsPos");
        }
    }

    IEnumerator TestObsPos()
    {
        // MyObs keeps the latest checked x, which OnTriggerEnter2D also reads; x = -4.0 falls
        // inside the band and fails.
        MyObs = transform.position.x;
        if (MyObs < failMaxX && MyObs > failMinX)
        {
            ninjastuff.YouFailed();
            masterMover.SendObject = false;
        }
        yield return null;

    }


    void OnTriggerEnter2D(Collider2D Hit)
    {
        // A hit only counts while the last checked x is above -4, e.g. -3.9 counts but -4.1 does
        // not.
        if (Hit.tag == "Player" && MyObs > -4)
        {
            CancelInvoke("TestObsPos");
            StartCoroutine("DestroyObstacle");
            VFXdust.Play();
            GetComponent<AudioSource>().Play();
            GetComponent<AudioSource>().pitch = Random.Range(0.9f, 1.1f);
        }
    }
//Level Complete

    IEnumerator DestroyObstacle()
    {
        if (gameObject.tag == "final_L01_01_obstacle")
        {
            masterMover.LevelComplete = true;
            myLevelStatus.DoSaveUnlock_1_2();
            // Setting isObjDestroyed stops Update from starting further position checks and lets
            // the UI marker clear.
            isObjDestroyed = true;
            obAnim.SetTrigger(obsHit);
            ninjastuff.YouWon();
            myScreenFade.DoFade();

            yield return new WaitForSeconds(0.5f);
            //Load the level complete scene.
            SceneManager.LoadScene("Level_Complete_01");

        }
        else
        {
            isObjDestroyed = true;
        }

        obAnim.SetTrigger(obsHit);
        yield return new WaitForSeconds(2f);
        Destroy(gameObject);
    }
}
