/*
 * Flashes ARROW for 2.5 seconds after the first Player-tagged collider enters. Entering shows the
 * arrow, starts a countdown and starts a coroutine. FixedUpdate uses the countdown to switch the
 * arrow on and off, and the coroutine hides it at the end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ARROW_WARNING : MonoBehaviour
{
    public GameObject ARROW;
    public bool playerishere;
    public float NextTimeAlert;
    private bool Doit = true;

    // Start is called before the first frame update
    void Start()
    {
        NextTimeAlert = 0;
    }

    void FixedUpdate()
    {
        // This counts physics steps, not seconds. From 10, the arrow shows at 9 to 6, stays as it
        // is at 5, and hides at 4 to 0. At -1 the count resets to 10 and the arrow shows again.
        NextTimeAlert--;
        if (playerishere == true && NextTimeAlert < 0)
        {
            NextTimeAlert = 10f;
        }
        if (playerishere == true && NextTimeAlert < 5)
        {
            ARROW.SetActive(false);
        }
         if (playerishere == true && NextTimeAlert > 5)
        {
            ARROW.SetActive(true);
        }
    }

     private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        
        if (TalkInfo.CompareTag("Player") && Doit)
        {
            if (playerishere == false)
            {
                ARROW.SetActive(true);
            }
            NextTimeAlert = 10f;
            playerishere = true;
            // Clearing Doit lets the trigger act only once for this component.
            Doit = false;
            StartCoroutine(ENDING());
            
        }
    }
     IEnumerator ENDING()
     {
         yield return new WaitForSeconds (2.5f);
        playerishere = false;
        ARROW.SetActive(false);
     }
}
