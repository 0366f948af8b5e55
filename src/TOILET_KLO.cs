/*
 * Drives this body down at force until it enters the VOLOSY_STOP trigger, then holds it still
 * until the linked hand sets weCanGoBack. It then moves up at force and lifts Hanging_MAN by 0.5
 * each frame, until VOLOSY_STOP_UP sets StopForever.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TOILET_KLO : MonoBehaviour
{
    public int force;
    private bool GoDown = true;
    public TOILET_HAND V_HAND;
    public GameObject Hanging_MAN;
    private bool StopForever;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(GoDown == true)
        {
            // Velocity is set every frame, so gravity and collisions do not change the vertical
            // speed while descending.
            GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, -1 * force);
        }
        if(GoDown == false && V_HAND.weCanGoBack == false)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        }
        if (GoDown == false && V_HAND.weCanGoBack == true)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, force);
            Hanging_MAN.transform.position = new Vector2(Hanging_MAN.transform.position.x, Hanging_MAN.transform.position.y + 0.5f);
        }
        // The upward branch above also matches, but this check comes later, so in the same frame
        // it zeroes the velocity and moves Hanging_MAN to 3.5 below this object. It then runs
        // every frame and starts a new HANG_DISAPEAR each time; each one only deactivates
        // Hanging_MAN.
        if (GoDown == false && V_HAND.weCanGoBack == true && StopForever == true)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            Hanging_MAN.transform.position = new Vector2(transform.position.x, transform.position.y - 3.5f);
            StartCoroutine(HANG_DISAPEAR());
        }
    }
    private IEnumerator HANG_DISAPEAR()
    {
        yield return new WaitForSeconds(2f);
        Hanging_MAN.SetActive(false);
    }

    private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.name == "VOLOSY_STOP")
        {
            GoDown = false;
        }
        if (TalkInfo.name == "VOLOSY_STOP_UP")
        {
            StopForever = true;
        }

    }
}
