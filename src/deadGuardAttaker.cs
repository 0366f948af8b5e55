/*
 * Runs a one-time scripted event. Once FullPowerSupport.Taken becomes true, it spawns a dead guard
 * with dontrun set and starts a 1.5 second coroutine. The coroutine activates moover, clears
 * dontrun and spawns DeadHead at its point.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class deadGuardAttaker : MonoBehaviour
{
    public FullPowerSupport FullPowerSupport;
    public GameObject dead_Guard;
    public GameObject dead_GuardGFX;
    public GameObject dead_Head;
    public GameObject moover;
    public GameObject DeadHead;

    public Transform DEADHEADPOINT;
    public GameObject DeadGuard;
    public Transform DEADGARDPOINT;
    public bool letsDOit = true;




    void Start()
    {
    }


    void Update()
    {
        // letsDOit makes this fire in one frame only, even though Taken stays true.
        if (FullPowerSupport.Taken == true && letsDOit==true)
        {
            dead_Guard = Instantiate(DeadGuard, DEADGARDPOINT.position, DEADGARDPOINT.rotation);
            dead_Guard.GetComponent<ResingDEADguard>().dontrun=true;
            StartCoroutine(Attak());
            letsDOit = false;
        }
    }
    void take ( ) 
    { 

    }

    /// <summary>
    /// Works on the dead_Guard instance spawned in Update, so it must start after that assignment.
    /// </summary>
    IEnumerator Attak()
    {
        yield return new WaitForSeconds(1.5f);
        moover.SetActive(true);
        dead_Guard.GetComponent<ResingDEADguard>().dontrun = false;
     Instantiate(DeadHead, DEADHEADPOINT.position, DEADHEADPOINT.rotation);
    } 
}
