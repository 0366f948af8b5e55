/*
 * One-time gas pickup. Entering the trigger only records PlayerIsHere; the E press also needs
 * BUTTON to be active and is accepted once. It marks both the respawn script and the player as
 * having gas, and starts the player's gas effects and sounds. It also switches SUPCOP's animation,
 * stops this GAS particle and freezes the player for 0.7 s in the GASSER animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GAS_TAKER : MonoBehaviour
{
    // TALKER ///////////////////////////////
    public GameObject BUTTON;

    public GameObject Player; //Бам
    public GameObject SUPCOP;
    public BAM_CONTROLLER playerMovement;
    public bool PlayerIsHere;
    public bool onetime;

    public ParticleSystem GAS;

    public RESPAWN_BAM_3 BAM_RESPAWN;

    void Start()
    {

    }
    void Update()
    {

        // activeInHierarchy needs BUTTON and all of its parents to be active; nothing in this
        // class turns BUTTON on.
        if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere && onetime == false && BUTTON.activeInHierarchy == true)
        {
            SUPCOP.GetComponent<Animator>().SetBool("No_Gas", true);

            BAM_RESPAWN.BAM_HAVE_GAS = true;

            playerMovement.GAS_IS_ON = true;

            playerMovement.GAS_IDLE.Play();
            playerMovement.GASisOUT.Play();
            playerMovement.GAS_IDLE_SOUND.Play();

            Player.GetComponent<Animator>().SetBool("GASSER", true);
            playerMovement.MoveSpeed = 0;
            playerMovement.CanMove = false;
            GAS.Stop();
            onetime = true;

            StartCoroutine(CanMoveSlow());
        }

    }

    IEnumerator CanMoveSlow()
    {
        yield return new WaitForSeconds(0.7f);
        Player.GetComponent<Animator>().SetBool("GASSER", false);
        playerMovement.CanMove = true;
        playerMovement.MoveSpeed = 65;
    }

   

    private void OnTriggerEnter2D(Collider2D TalkInfo)

    {
        if (TalkInfo.CompareTag("Player"))
        {
            PlayerIsHere = true;

        }

    }

    private void OnTriggerExit2D(Collider2D TalkInfo)

    {
        if (TalkInfo.CompareTag("Player"))
        {
            PlayerIsHere = false;
            BUTTON.SetActive(false);
        }
    }
}
