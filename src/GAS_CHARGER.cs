/*
 * Refills the player's gas at a station. Standing in the trigger shows BUTTON, and pressing E
 * while gas is equipped and GASNum is under 160 freezes the player and starts charging.
 * FixedUpdate then adds 1 per fixed step, stopping the gas particles and playing the fill sound on
 * the first step. At 160 it ends the animation, returns movement at speed 65, sets isShooting and
 * replays the idle particles and ready sound.
 */
using UnityEngine;


public class GAS_CHARGER : MonoBehaviour
{
    public bool Charging;

    // TALKER ///////////////////////////////
    public GameObject BUTTON;

    public GameObject Player; //Бам
    public BAM_CONTROLLER playerMovement;
    public bool PlayerIsHere;

    private bool chargesound;

    public AudioSource FILLER;
    public AudioSource FILL_READY;

    public ParticleSystem GAS_IDLE;
    public ParticleSystem GAS_AIM;

    void Start()
    {

    }
    void Update()
    {
       
        if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere && Charging == false && playerMovement.GAS_IS_ON && playerMovement.GASNum < 160)
        {
            Player.GetComponent<Animator>().SetBool("GasCharging", true);
            playerMovement.MoveSpeed = 0;
            playerMovement.CanMove = false;
            Charging = true;
        }
    
    }

    private void FixedUpdate()
    {
        if (Charging == true && playerMovement.GAS_IS_ON && playerMovement.GASNum < 160)
        {
            // Example: starting from 100, the tank needs 60 fixed steps to reach 160.
            playerMovement.GASNum = playerMovement.GASNum + 1;
            if(chargesound==false)
            {
                playerMovement.isAiming = false;

                FILLER.Play();
                chargesound = true;
                GAS_IDLE.Stop();
                GAS_AIM.Stop();
            }
        }
    

        if (Charging == true && playerMovement.GAS_IS_ON && playerMovement.GASNum >= 160)
        {
            // Clamped so the cap stays at 160 even if GASNum was already above it.
            playerMovement.GASNum = 160;
            Player.GetComponent<Animator>().SetBool("GasCharging", false);
            playerMovement.MoveSpeed = 65;
            playerMovement.CanMove = true;
            playerMovement.isShooting = true;
            Charging = false;
            chargesound = false;
            GAS_IDLE.Play();
            FILL_READY.Play();

        }
    }
    private void OnTriggerEnter2D(Collider2D TalkInfo)

    {
        if (TalkInfo.CompareTag("Player"))
        {
            PlayerIsHere = true;
            
                BUTTON.SetActive(true);
            
        }

    }

    private void OnTriggerExit2D(Collider2D TalkInfo)

    {
        if (TalkInfo.CompareTag("Player"))
        {
            PlayerIsHere = false;
            // Leaving only hides the prompt; a charge already started keeps going.
            BUTTON.SetActive(false);
        }
    }
}
