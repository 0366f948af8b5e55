/*
 * Sets playerishere the first time a collider named DUDE enters the trigger and never clears it.
 */
using UnityEngine;

public class iNSTANSHIATER_enemy_elevator : MonoBehaviour
{
    public bool playerishere;

    void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if(TalkInfo.name == "DUDE" && playerishere == false)
        {
            playerishere = true;

        }
    }
}
