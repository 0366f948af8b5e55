/*
 * Take sets the animator's DoIT flag; GoBack sets weCanGoBack, which TOILET_KLO reads to start
 * moving back up.
 */
using UnityEngine;

public class TOILET_HAND : MonoBehaviour
{

    public bool weCanGoBack;


    void Take()
    {
        GetComponent<Animator>().SetBool("DoIT", true);
    }

    void GoBack()
    {
        weCanGoBack = true;
    }
}
