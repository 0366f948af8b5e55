/*
 * When LetsKill is raised, spawns one Prislujnik2 clone at Prisl_0_Point and sends it walking.
 * While this character is alive, it plays an aiming animation whenever any ENEMY-tagged object
 * reports HadCome. EmillioDeath tells every ENEMY to set KillEmillio and GoWalk, plays the death
 * animation, stops the aiming checks and disables KillZoneee.
 */
using UnityEngine;

public class Emillio : MonoBehaviour
{
    public Animator Animator;
    public bool EmillioisDead;
    public bool deadsound;
    public bool LetsKill;
    public Transform Prisl_0_Point;
    public GameObject Prislujnik2;
    public GameObject KillZoneee;
    bool ImDead;
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (LetsKill)
        {
            GameObject CLONE = Instantiate(Prislujnik2, Prisl_0_Point.position, Prisl_0_Point.rotation);
            CLONE.GetComponent<Prislignik_Moves_and_Fire>().GoWalk = true;
            // Cleared right after spawning, so each raise of LetsKill yields exactly one clone.
            LetsKill = false;
        }

        if (!ImDead)
        {
            // Every ENEMY-tagged object must carry Prislignik_Moves_and_Fire, since the component
            // is used here without a null check.
            foreach (GameObject BadGuy in GameObject.FindGameObjectsWithTag("ENEMY"))
            {
                if (BadGuy.GetComponent<Prislignik_Moves_and_Fire>().HadCome)
                {
                    EmillioAim();
                }
            }
        }
        if (EmillioisDead)
        {
            Animator.SetBool("isDEAD", true);
        }
    }
    void EmillioAim()
    {
        Animator.SetBool("isAiming", true);
    }

    void EmillioDeath()
    {
        deadsound = true;
        foreach (GameObject BadGuy in GameObject.FindGameObjectsWithTag("ENEMY"))
        {
            BadGuy.GetComponent<Prislignik_Moves_and_Fire>().KillEmillio = true;
            BadGuy.GetComponent<Prislignik_Moves_and_Fire>().GoWalk = true;
        }
        Animator.SetBool("isDeath", true);
        ImDead = true;
        KillZoneee.SetActive(false);
    }
}
