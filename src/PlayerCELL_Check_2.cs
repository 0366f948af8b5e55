/*
 * When an object named "DUDE" enters this trigger, sets Hey on KAMERNAN's animator.
 */
using UnityEngine;
using Pathfinding;

public class PlayerCELL_Check_2 : MonoBehaviour
{
    public GameObject KAMERNAN;

    private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        // Matching is by object name, so renaming that object stops this check.
        if (TalkInfo.name == "DUDE")
        {
            KAMERNAN.GetComponent<Animator>().SetBool("Hey", true);
        }
    }
}
