/*
 * When an object tagged Mover leaves this trigger, switches from the intro set to the SWAT set:
 * SWAT_TEAM and WORDS turn on, and INTRO and BURAN turn off.
 */
using UnityEngine;

public class CHECKER_1 : MonoBehaviour
{
    public GameObject SWAT_TEAM;
    public GameObject INTRO;
    public GameObject BURAN;

    public GameObject WORDS;

    void OnTriggerExit2D(Collider2D TalkInfo)
    {
        if (TalkInfo.CompareTag("Mover"))
        {
            SWAT_TEAM.SetActive(true);

            WORDS.SetActive(true);

            INTRO.SetActive(false);
            BURAN.SetActive(false);
        }
    }
}
