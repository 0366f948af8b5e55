/*
 * Tracks whether an object tagged Player is inside this trigger: entering sets the public
 * Player_is_Here flag, and leaving clears it.
 */
using UnityEngine;

public class Player_Cheker : MonoBehaviour
{
    public bool Player_is_Here;

    void Start()
    {

    }

    private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.CompareTag("Player") && !Player_is_Here)
        {
            Player_is_Here = true;
        }
    }

    private void OnTriggerExit2D(Collider2D TalkInfo)
    {
        if (TalkInfo.CompareTag("Player") && Player_is_Here)
        {
            Player_is_Here = false;
        }
    }
}
