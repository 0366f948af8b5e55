/*
 * Sets playerishere the first time a collider named "DUDE" enters this trigger.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour
{
    public bool CheckPointisActive;
    bool playerishere;



    void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.name == "DUDE" && !playerishere)
        {
            playerishere = true;
            
        }
    }
}
