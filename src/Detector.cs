/*
 * Tracks which named or tagged colliders are inside this trigger and freezes the player when the
 * DUDE collider meets one of two brother detectors. Enter and exit set and clear each flag, and
 * Update reads them every frame. A BloodRope contact sets meetisstart, which switches the player
 * to the Death_Pistol animation and stops the freeze branches from running again. The horror sound
 * plays once, on the first frame a freeze starts.
 */
using UnityEngine;

public class Detector : MonoBehaviour
{
    private bool PlayerDetect;
    private bool RipperDetect;
    private bool RipperDetect2;
    private bool FirstRipperDetect;
    public  bool SayHi;
    public  Brother2nd_Walk Ripper;
    public GameObject Ripper_Obj;
    public GameObject FirstRipper_Obj;
    public GameObject Player;
    public PlayerMovement playerMovement;
    private bool meetisstart;
    private bool playSound;
    public AudioSource HORROR_SOUND;
    public AudioSource PIANO;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
         // meetisstart is never cleared here, so after one BloodRope contact the two freeze blocks
         // below stay disabled, even after the rope has left.
         if(FirstRipperDetect == true)
        {
            meetisstart = true;
            Player.GetComponent<Animator>().SetBool("Death_Pistol",true);
            Player.GetComponent<Animator>().SetBool("Talk",false);
        }

        // This repeats the stop on every frame while both flags hold. Ripper.Walk is cleared in
        // both branches, including when only the first brother is detected.
        if(PlayerDetect && RipperDetect == true && meetisstart == false)
        {
            Ripper.Walk = false;
            Ripper_Obj.GetComponent<Animator>().SetBool("Detected",true);
            Player.GetComponent<Animator>().SetBool("Talk",true);
            Player.GetComponent<Animator>().SetBool("isRUN",false);
            playerMovement.MoveSpeed = 0;
            playerMovement.CanMove = false;
            playerMovement.E_BUTTON = false;
        }
        
         if(PlayerDetect && RipperDetect2 == true && meetisstart == false)
        {
            Ripper.Walk = false;
            FirstRipper_Obj.GetComponent<Animator>().SetBool("Detected",true);
            Player.GetComponent<Animator>().SetBool("Talk",true);
            Player.GetComponent<Animator>().SetBool("isRUN",false);
            playerMovement.MoveSpeed = 0;
            playerMovement.CanMove = false;
            playerMovement.E_BUTTON = false;
        }

        // playSound is shared by both branches and never reset, so HORROR_SOUND plays at most once
        // for the life of this object, whichever brother is met first.
        if(PlayerDetect && RipperDetect == true && meetisstart == false && playSound == false)
        {
            HORROR_SOUND.Play();
            playSound = true;
        }

        if(PlayerDetect && RipperDetect2 == true && meetisstart == false && playSound == false)
        {
            HORROR_SOUND.Play();
            playSound = true;
        }
    }


      private void OnTriggerEnter2D(Collider2D TalkInfo) 
   {
       if (TalkInfo.name == "DUDE")
       {PlayerDetect = true;}

       if (TalkInfo.name == "2dBrother_BACK")
       {
           RipperDetect = true;
           // This runs on each entry of 2dBrother_BACK, and AudioSource.Play restarts the clip if
           // it is already playing.
           PIANO.Play();


       }

       if (TalkInfo.name == "1stBrother_DETECTOR")
       {RipperDetect2 = true;}

       if(TalkInfo.CompareTag("BloodRope"))
       {FirstRipperDetect = true;}
       
   }

    private void OnTriggerExit2D(Collider2D TalkInfo) 
    {
        if (TalkInfo.name == "DUDE")
        {PlayerDetect = false;}

        if (TalkInfo.name == "2dBrother_BACK")
        {
            RipperDetect = false;

        }

        if (TalkInfo.name == "1stBrother_DETECTOR")
        {RipperDetect2 = false;}

        if(TalkInfo.CompareTag("BloodRope"))
       {FirstRipperDetect = false;}
    }
}
