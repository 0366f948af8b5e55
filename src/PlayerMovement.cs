/*
 * Runs the player's per-frame state machine. Update reads input and zone flags to switch between
 * walking, running, aiming, hiding, talking, door entry and dying. FixedUpdate applies horizontal
 * force only while CanMove is true and isSiting is false. The trigger handlers set zone flags and
 * E_BUTTON, and Update mirrors E_BUTTON onto the E_BUT prompt every frame. CanMove is the shared
 * lock: talks, hiding, door entry, pickup and death clear it, and OutDONE, StopPickUP and
 * Stand_DONE set it again. Death comes from BulletStates.CharacterisLiveB, HiddenShoot or
 * BloodedByRope.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    [Header("Horisontal Movement")]
    public float MoveSpeed = 65f;
    public int Health = 100;
    [Header("Phisics")]
    public Vector2 direction;
    public float MaxSpeed = 7f;
    public float MaxFallSpeed = 3f;
    public bool FacingRight;
    public bool Phone;
    public bool CanMove;
    public bool inElevator;
    public bool inHouse;
    public bool WeinEnterZone;
    public bool WeinEnterZone_Next;
    public bool WeinEnterZone_Third;
    public bool WeinEnterZone_Forth;
    public bool WeinEnterZone_Fifth;
    public bool WeinEnterZone_Six;
    public bool WeinEnterZone_Seventh;
    public bool WeiWeEnteringEnterZone;
    public bool WeinElevator;
    public bool SitingInTaxi;
    public bool isRUN;
    public bool inHiddingZone;
    public bool isHidding;
    public bool E_BUTTON;
    public bool INIsDONE;
    public bool OUTisDONE;
    /// <summary>
    /// Set to the last hiding zone entered, and never cleared on exit. Hiding snaps the player's x
    /// position to this object.
    /// </summary>
    GameObject Hidding_Zone;

    public bool isDead;
    /// <summary>
    /// Only CharacterisLiveB and BeenShooted are used here. The first triggers death, and BeenShoot
    /// resets the second.
    /// </summary>
    public PlayerHealth BulletStates;
    public bool isShooted;
    bool NeedTakeGUN;
    public bool PickUPGun;
    bool takeGun;
    public bool HiddenShoot;
    public bool BeforeDeath;
    public GameObject BloodSHOOT;
    public bool MovinginDoors;
    bool hiddengun;
    bool hiddengunoff;
    public bool in2DoorElevator;
    public bool BloodedByRope;

    public bool inDOOR;
    public bool TALK;

    [Header("Components")]
    public Rigidbody2D rb;
    public GameObject Player;
    public GameObject E_BUT;
    public GameObject GUN_BOY;
    public LayerMask groundLayer;
    public bool WeTalking;
    public bool WeTalkingF;
    [Header("Sounds")]
    public AudioSource Step;
    public AudioSource Hide;
    public float vSpeed;
    public bool isSiting;
    [Header("Collision")]

    public bool onGround;
    public Animator Animator;

    // Start is called before the first frame update
    void Start()
    {
        in2DoorElevator = false;
        WeinElevator = false;
        hiddengunoff = false;
        hiddengun = false;
        MovinginDoors = false;
        BeforeDeath = false;
        HiddenShoot = false;
        takeGun = false;
        NeedTakeGUN = false;
        isShooted = false;
        isDead = false;
        E_BUTTON = false;
        vSpeed = 0f;
        isSiting = false;
        CanMove = true;
        inElevator = false;
        inHouse = false;
        WeinEnterZone = false;
        WeiWeEnteringEnterZone = false;
        WeinEnterZone_Next = false;
        WeinEnterZone_Third = false;
        SitingInTaxi = false;
        FacingRight = true;
        inHiddingZone = false;
        isHidding = false;
        WeinEnterZone_Forth = false;
        WeinEnterZone_Fifth = false;
        WeinEnterZone_Six = false;
        WeinEnterZone_Seventh = false;
        INIsDONE = false;
        OUTisDONE = false;
    }
    void Update()
    {
        // Runs first in the frame so that the later E checks in this frame already see the prompt
        // and movement locked.
        if (BeforeDeath == true)
        {
            E_BUTTON = false;
            CanMove = false;
        }

        // The prompt object follows the flag every frame, so setting E_BUTTON anywhere shows or
        // hides it on the next Update.
        if (E_BUTTON == false) { E_BUT.SetActive(false); } else { E_BUT.SetActive(true); }


        // Casts 2.6 units straight down against groundLayer. The hit result converts to true only
        // when a collider is struck.
        onGround = Physics2D.Raycast(transform.position, Vector2.down, 2.6f, groundLayer);
        // Keeps only the raw horizontal axis, with no smoothing. FixedUpdate turns it into force,
        // and it also drives the Speed animator value.
        direction = new Vector2(Input.GetAxisRaw("Horizontal"), 0f);
        Animator.SetFloat("Speed", Mathf.Abs(direction.x));


        // Aiming needs Fire2 held, not hidden, alive, a picked-up gun, no F-talk and CanMove. It
        // swaps the player sprite for GUN_BOY, mutes steps and drops speed to 50.
        if ((Input.GetButton("Fire2") == true && isHidding == false && isDead == false && PickUPGun == true) && WeTalkingF == false && CanMove == true)
        {

            GUN_BOY.SetActive(true);
            Player.GetComponent<SpriteRenderer>().enabled = false;
            Step.mute = true;
            MoveSpeed = 50f;
            takeGun = true;
        }
        else if (Input.GetButton("Fire2") == true && isHidding == false && isDead == true)
        {
            GUN_BOY.SetActive(false);
            Player.GetComponent<SpriteRenderer>().enabled = true;
            Step.mute = false;
            MoveSpeed = 85f;
            takeGun = false;
        }
        // Drawing from hiding re-enables the box collider that hiding turned off. The hiddengun
        // latch plays the Hide sound only on the first frame.
        if ((Input.GetButton("Fire2") == true && isHidding == true && isDead == false && PickUPGun == true))
        {


            GetComponent<BoxCollider2D>().enabled = true;

            if (hiddengun == false)
            {
                hiddengun = true;
                hiddengunoff = false;
                Hide.Play();
            }
        }

        // Reapplied every frame while the hidden gun is drawn, so the hiding pose stays
        // overridden.
        if (hiddengun == true)
        {
            Animator.SetBool("HiddingGUN", true);
            Animator.SetBool("isHidding", false);
        }
        // GetButtonUp is true only in the frame Fire2 is released. That single frame puts the
        // player back into the hiding pose and turns the collider off again.
        if (Input.GetButtonUp("Fire2") == true && isHidding == true && isDead == false)
        {


            GetComponent<BoxCollider2D>().enabled = false;

            GUN_BOY.SetActive(false);
            Player.GetComponent<SpriteRenderer>().enabled = true;
            MoveSpeed = 85f;
            takeGun = false;
            hiddengunoff = true;
            hiddengun = false;
            Animator.SetBool("isHidding", true);
            Animator.SetBool("HiddingGUN", false);
            Hide.Play();
        }

        // Stays true until the next hidden draw clears it, so HiddingGUN is forced off every frame
        // in between.
        if (hiddengunoff == true)
        {

            Animator.SetBool("HiddingGUN", false);
        }

        // Because of CanMove, this reset does not run while hidden, since hiding sets CanMove to
        // false. The hidden case is handled above. A release during another lock is put through
        // once the player can move again.
        if (Input.GetButton("Fire2") == false && takeGun == true && CanMove == true)
        {
            GUN_BOY.SetActive(false);
            Player.GetComponent<SpriteRenderer>().enabled = true;
            MoveSpeed = 85f;
            takeGun = false;
            Step.mute = false;
        }

        // Both talk branches lock movement and hide the prompt. The guard_talk scripts release
        // CanMove when the conversation ends.
        if (Input.GetKeyDown(KeyCode.E) && CanMove == true && WeTalking == true)
        {
            Animator.SetBool("Talk", true);
            CanMove = false;
            E_BUTTON = false;
        }
        if (Input.GetKeyDown(KeyCode.E) && CanMove == true && WeTalkingF == true)
        {
            Animator.SetBool("TalkF", true);
            CanMove = false;
            E_BUTTON = false;
        }
        // Hiding needs a zone entered through the trigger handler. The player becomes kinematic
        // with zero velocity and both colliders off, so physics and hits from contacts stop. The
        // sprite moves to sorting order 4 and is centred on the zone's x.
        if (Input.GetKeyDown(KeyCode.E) && inHiddingZone == true && isHidding==false && isDead == false)
        {
            Animator.SetBool("isHidding", true);
            Animator.SetBool("isRUN", false);
            MoveSpeed = 85f;
            GetComponent<BoxCollider2D>().enabled = false;
            GetComponent<CircleCollider2D>().enabled = false;
            GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            rb.velocity = new Vector2(0f, 0f);
            CanMove = false;
            E_BUTTON = false;
            isHidding = true;
            isRUN = false;
            GetComponent<SpriteRenderer>().sortingOrder = 4;
            transform.position = new Vector2(Hidding_Zone.transform.position.x, transform.position.y);
            Hide.Play();
        }
        else if (Input.GetKeyDown(KeyCode.E) && CanMove == false && isHidding == true && hiddengun == false && BeforeDeath==false)
        {

            GetComponent<BoxCollider2D>().enabled = true;
            GetComponent<CircleCollider2D>().enabled = true;
            GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            Animator.SetBool("isHidding", false);
            Animator.SetBool("HiddingGUN", false);
            CanMove = true;
            E_BUTTON = true;
            isHidding = false;
            GetComponent<SpriteRenderer>().sortingOrder = 7;
            Hide.Play();
        }

        // Starts the door-entry animation and locks movement. Clearing WeinEnterZone makes a
        // second press ignored until the zone is re-entered.
        if (Input.GetKeyDown(KeyCode.E) && WeinEnterZone == true)
        {
            Animator.SetBool("isIN", true);
            CanMove = false;
            WeiWeEnteringEnterZone = true;
            E_BUTTON = false;
            WeinEnterZone = false;
        }

        // Locks movement for the pickup. After 0.3 seconds CanMoveSlow sets the PickUP animator
        // bool, PickedUP grants the gun, and StopPickUP restores CanMove.
        if (Input.GetKeyDown(KeyCode.E) && NeedTakeGUN == true)
        {
            Animator.SetBool("isRUN", false);
            StartCoroutine(CanMoveSlow());
            MoveSpeed = 85f;
            CanMove = false;
            E_BUTTON = false;
            NeedTakeGUN = false;
            Hide.Play();
        }
        //бег 
        if (Input.GetKey(KeyCode.LeftControl) && CanMove == true && takeGun == false && Phone==false && TALK==false)
        {
            // The running force is 300 instead of 85. moveCharacter still caps the speed at
            // MaxSpeed 7, so running mainly reaches the cap faster. Holding the gun, Phone or TALK
            // blocks running.
            isRUN = true;
            Animator.SetBool("isRUN", true);
            MoveSpeed = 300f;
        }
        // Releasing Control returns to speed 85 while the player can move, or once a lock such as a
        // talk ends.
        if (Input.GetKey(KeyCode.LeftControl) == false && isRUN == true && CanMove == true)
        {
            isRUN = false;
            Animator.SetBool("isRUN", false);
            MoveSpeed = 85f;
        }

        // OutDONE sets OUTisDONE, and it is consumed here on the next frame. OutDONE_F clears it
        // along with MovinginDoors, so this block runs only once per exit.
        if (OUTisDONE == true)
        {
            OutDONE_F();
            Animator.SetBool("isOUT", false);
            CanMove = true;
        }
        // Reacts to PlayerHealth.Die clearing CharacterisLiveB. The isDead guard makes this run
        // once.
        if ((BulletStates.CharacterisLiveB == false) && (isDead == false))
        {
            CanMove = false;
            isDead = true;
        }

        // Applied every frame while the flag stays true, so the blood effect and lock persist.
        if (HiddenShoot == true)
        {
            BloodSHOOT.SetActive(true);
            Animator.SetBool("isHidding", false);
            Animator.SetBool("HiddenShoot", true);
            CanMove = false;
            isDead = true;
        }

        // Runs every frame while set. A kinematic body ignores gravity, so the player rises at a
        // steady 8.2 units per second while keeping its x velocity.
        if (BloodedByRope == true)
        {
            CanMove = false;
            isDead = true;
            E_BUTTON = false;
            Animator.SetBool("isHidding", false);
            Animator.SetBool("isRUN", false);
            GetComponent<Animator>().SetBool("inBLOOD", true);
            GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            rb.velocity = new Vector2(rb.velocity.x, 8.2f);
        }

    }

    /// <summary>
    /// Puts the sprite at sorting order 6 and turns off the box collider.
    /// </summary>
    void StartDie()
    {
        GetComponent<SpriteRenderer>().sortingOrder = 6;
        GetComponent<BoxCollider2D>().enabled = false; 
    }

    /// <summary>
    /// Zeroes all velocity.
    /// </summary>
    void StopDie()
    {
        rb.velocity = new Vector2(0f, 0f);
    }

      void FixedUpdate()
    {
        // isSiting blocks movement only for the physics step after it is set, because it is
        // cleared to false at the end of every step.
        if (isSiting == false && CanMove == true)
        {
            moveCharacter(direction.x);
        }
        Animator.SetFloat("vSpeed", rb.velocity.y);
        isSiting = false;

    }

    /// <summary>
    /// Applies force each physics step. For example, input 1 at MoveSpeed 85 pushes with 85 to the
    /// right. Zero input never flips the player.
    /// </summary>
    void moveCharacter(float Horizontal)
    {
        rb.AddForce(Vector2.right * Horizontal * MoveSpeed);



        // Above MaxSpeed, the horizontal velocity is set back to MaxSpeed in the sign of the
        // current velocity, so the force cannot push the player past it.
        if (Mathf.Abs(rb.velocity.x) > MaxSpeed)
        {
            rb.velocity = new Vector2(Mathf.Sign(rb.velocity.x) * MaxSpeed, rb.velocity.y);
        }

        if ((Horizontal > 0 && !FacingRight) || (Horizontal < 0 && FacingRight))
        {
            Flip();
        }



    }
    /// <summary>
    /// Clearing vertical velocity first makes every jump impulse of 7 start from rest, whether the
    /// player is falling or rising.
    /// </summary>
    void Jump()
    {
        rb.velocity = new Vector2(rb.velocity.x, 0f);
        rb.AddForce(Vector2.up * 7f, ForceMode2D.Impulse);
        Animator.SetBool("isJump", true);

    }

    /// <summary>
    /// Rotating 180 degrees about y, rather than scaling, flips the player and every child object
    /// together.
    /// </summary>
    public void Flip()
    {
        FacingRight = !FacingRight;
        transform.rotation = Quaternion.Euler(0f, FacingRight ? 0 : 180, 0f);
    }

    /// <summary>
    /// Zones are matched by object name or by tag, and one collider can match several checks. Every
    /// zone shares E_BUTTON, so the latest enter or exit decides whether the prompt shows.
    /// </summary>
    void OnTriggerEnter2D(Collider2D TalkInfo)
    {

        if (TalkInfo.CompareTag("TALK"))
            E_BUTTON = true;

        if (TalkInfo.name == "TalkZone" || TalkInfo.CompareTag("TalkZone"))
        {
            E_BUTTON = true;
            WeTalking = true;
        }
        if (TalkInfo.CompareTag("TalkZoneF"))
        {
            E_BUTTON = true;
            WeTalkingF = true;
        }
        // Phone is set here but not cleared on exit. It keeps running disabled through the Control
        // check.
        if (TalkInfo.name == "PickPhone")
        {
            Animator.SetBool("Phone", true);

            Phone = true;
        }

        if (TalkInfo.name == "ElevatorCheck")
        {
            E_BUTTON = true;
            inElevator = true;
        }

        if (TalkInfo.name == "2dFlourCheck")
        {
            inHouse = true;
        }
        if (TalkInfo.name == "EnterZone")
        {
            WeinEnterZone = true;
            E_BUTTON = true;

        }

        if (TalkInfo.name == "EnterZone_Next")
        {
            E_BUTTON = true;
            WeinEnterZone_Next = true;

        }
        if (TalkInfo.name == "EnterZone_Third")
        {
            E_BUTTON = true;
            WeinEnterZone_Third = true;

        }
        if (TalkInfo.name == "EnterZone_Forth")
        {
            E_BUTTON = true;
            WeinEnterZone_Forth = true;

        }
        if (TalkInfo.name == "EnterZone_Fifth")
        {
            E_BUTTON = true;
            WeinEnterZone_Fifth = true;

        }
        if (TalkInfo.name == "EnterZone_Six")
        {
            E_BUTTON = true;
            WeinEnterZone_Six = true;

        }

        if (TalkInfo.name == "EnterZone_Seventh")
        {
            E_BUTTON = true;
            WeinEnterZone_Seventh = true;

        }
        if (TalkInfo.name == "GUN_Take")
        {
            E_BUTTON = true;
            NeedTakeGUN = true;
        }

        if (TalkInfo.CompareTag("Hidding_Zone"))
        {
            E_BUTTON = true;
            inHiddingZone = true;
            // Stores the zone object. Going through the Transform component gives back the same
            // GameObject as the collider.
            Hidding_Zone = TalkInfo.GetComponent<Transform>().gameObject;
        }
        // Locks movement on arrival at the taxi exit. This handler does not unlock it.
        if (TalkInfo.name == "TaxiExit")
        {
            Animator.SetBool("SitingInTaxi", true);
            CanMove = false;
            SitingInTaxi = true;
        }

        if (TalkInfo.CompareTag("ELEVATORDOORS"))
        {
            WeinElevator = true;
            E_BUTTON = true;

        }


    }


    /// <summary>
    /// Marks the door entry as finished and sets inDOOR.
    /// </summary>
    void InDONE()
    {
        INIsDONE = true;
        inDOOR = true;
    }

    /// <summary>
    /// Unlocks movement and leaves the door. It also raises OUTisDONE for Update to consume.
    /// </summary>
    void OutDONE()
    {
        OUTisDONE = true;
        MovinginDoors = false;
        inDOOR = false;
        CanMove = true;
    }
    void OutDONE_F()
    {
        OUTisDONE = false;
        MovinginDoors = false;
    }
    void Stand_DONE()
    {
        Animator.SetBool("StandOn_Chair", false);
        CanMove = true;
    }

    /// <summary>
    /// Mirrors the enter handler but does not touch Phone, inHouse or SitingInTaxi. Clearing
    /// inHiddingZone is what stops the E hide check.
    /// </summary>
    void OnTriggerExit2D(Collider2D TalkInfo)
    {
        if (TalkInfo.CompareTag("TALK"))
            E_BUTTON = false;

        if (TalkInfo.name == "TalkZone" || TalkInfo.CompareTag("TalkZone"))
        {
            E_BUTTON = false;
            WeTalking = false;
        }
        if (TalkInfo.name == "ElevatorCheck")
        {
            E_BUTTON = false;
            inElevator = false;
        }

        if (TalkInfo.name == "EnterZone")
        {
            E_BUTTON = false;
            WeinEnterZone = false;

        }

        if (TalkInfo.name == "EnterZone_Next")
        {
            E_BUTTON = false;
            WeinEnterZone_Next = false;

        }

        if (TalkInfo.name == "EnterZone_Third")
        {
            E_BUTTON = false;
            WeinEnterZone_Third = false;

        }

        if (TalkInfo.name == "EnterZone_Forth")
        {
            E_BUTTON = false;
            WeinEnterZone_Forth = false;

        }

        if (TalkInfo.name == "EnterZone_Fifth")
        {
            E_BUTTON = false;
            WeinEnterZone_Fifth = false;


        }

        if (TalkInfo.name == "EnterZone_Six")
        {
            E_BUTTON = false;
            WeinEnterZone_Six = false;


        }

        if (TalkInfo.name == "EnterZone_Seventh")
        {
            E_BUTTON = false;
            WeinEnterZone_Seventh = false;


        }
        if (TalkInfo.CompareTag("TalkZoneF"))
        {
            E_BUTTON = false;
            WeTalkingF = false;

        }
        if (TalkInfo.name == "TalkZone")
        {
            E_BUTTON = false;
            WeTalking = false;

        }

        if (TalkInfo.CompareTag("Hidding_Zone"))
        {

            E_BUTTON = false;
            inHiddingZone = false;

        }
        if (TalkInfo.name == "GUN_Take")
        {
            E_BUTTON = false;
            NeedTakeGUN = false;
        }
        if (TalkInfo.CompareTag("ELEVATORDOORS"))
        {
            WeinElevator = false;
            E_BUTTON = false;

        }
    }

    void StopPickUP()
    {
        Animator.SetBool("PickUP", false);
        CanMove = true;
    }
    void PickedUP()
    {
        PickUPGun = true;
    }

    /// <summary>
    /// Clears BulletStates.BeenShooted after playing the hit trigger, so the next TakeDamage can
    /// raise it again.
    /// </summary>
    void BeenShoot()
    {
        Animator.SetTrigger("beenShoot");
        BulletStates.BeenShooted = false;
    }

    /// <summary>
    /// Shows the gun sprite at speed 50 but sets takeGun to false. Because of that, the
    /// Fire2-release reset does not hide it, and only the hidden GetButtonUp branch restores the
    /// sprite.
    /// </summary>
    void HiddingGUNFinish()
    {

        GUN_BOY.SetActive(true);
        Player.GetComponent<SpriteRenderer>().enabled = false;
        MoveSpeed = 50f;
        takeGun = false;
    }

    void HiddingOUT()
    {
        Animator.SetTrigger("ToIdle");
    }

    /// <summary>
    /// Sorting order 1 draws the player behind the elevator. OutElevator puts it back to 7.
    /// </summary>
    void InElevator()
    {
        GetComponent<SpriteRenderer>().sortingOrder = 1;
        in2DoorElevator = true;
    }
    void OutElevator()
    {
        GetComponent<SpriteRenderer>().sortingOrder = 7;
        in2DoorElevator = false;
    }
    void StepWalk()
    {
        Step.Play();
    }

    /// <summary>
    /// Sets isDead without locking CanMove, unlike the other death paths.
    /// </summary>
    void DEAD()
    {
        isDead = true;

    }

    /// <summary>
    /// Delays the PickUP animator bool by 0.3 seconds after the E press.
    /// </summary>
    IEnumerator CanMoveSlow()
    {
        yield return new WaitForSeconds(0.3f);
        Animator.SetBool("PickUP", true);
    }
}
