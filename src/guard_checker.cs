/*
 * When a collider named DUDE enters, spawns both DeadHead prefabs at their points, activates Mover
 * and Flipper, and sets playerishere. DeadGuard is spawned only on the first entry, while every
 * later entry spawns a fresh pair of heads.
 */
using UnityEngine;

public class guard_checker : MonoBehaviour
{

    public GameObject Mover;
    public GameObject Flipper;
    public GameObject DeadHead1;
    public Transform DEADHEADPOINT1;
    public GameObject DeadHead2;
    public Transform DEADHEADPOINT2;

    public GameObject DeadGuard;
    public Transform DEADGARDPOINT;

    public bool playerishere;


    void Start()
    {
        
    }

    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if(TalkInfo.name == "DUDE")
        {   
            if(playerishere == false)
            {
                Instantiate(DeadGuard,DEADGARDPOINT.position, DEADGARDPOINT.rotation);
            }

            Instantiate(DeadHead1,DEADHEADPOINT1.position, DEADHEADPOINT1.rotation);
            Instantiate(DeadHead2,DEADHEADPOINT2.position, DEADHEADPOINT2.rotation);

            Mover.SetActive(true);
            Flipper.SetActive(true);

            playerishere = true;
        }
    }
}
