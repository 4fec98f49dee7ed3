/*
 * Watches an ObstacleIndiv_Training and, once DestroyObstacle sets its isObjDestroyed flag, plays
 * this UI marker's isDestroyed animation and then removes the marker.
 */
using System.Collections;
using UnityEngine;

public class UI_Obs_Training : MonoBehaviour
{
    private Animator anim;
    private int ObsDestroyed = Animator.StringToHash("isDestroyed");

    public ObstacleIndiv_Training CSObsIndivTrain;



    void Start()
    {
        anim = GetComponent<Animator>();
    }


    void Update()
    {
        if (CSObsIndivTrain.isObjDestroyed == true)
        {
            StartCoroutine("ObstacleCleared");
        }
    }

    IEnumerator ObstacleCleared()
    {
        anim.SetTrigger(ObsDestroyed);
        // The half-second wait lets the isDestroyed animation play before removal.
        yield return new WaitForSeconds(0.5f);
        Destroy(gameObject);
    }
}
