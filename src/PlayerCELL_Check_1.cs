/*
 * Activates a second checker object when an object named "DUDE" enters this trigger.
 */
using UnityEngine;
using Pathfinding;

public class PlayerCELL_Check_1 : MonoBehaviour
{
    public GameObject PlayerCHECK2;

    private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.name == "DUDE")
        {
            PlayerCHECK2.SetActive(true);
        }
    }
}
