/*
 * Controls the player: force-based walking, hiding in zones, a seven-round pistol, a gas gun with
 * a 160-unit tank, and a fade to black on death. Update reads input, refreshes the ammo UI,
 * handles the hide toggle and stores button presses and releases in flags. FixedUpdate moves,
 * shoots, reloads, aims and sprays gas, then clears those flags. Paired methods lock and unlock
 * CanMove and isShooting: StartReload with StopReload, StartShoot with StopShooting, and hiding
 * with SitOut_Fin. Death raises an image's alpha until it is opaque, and Resetter clears dead four
 * seconds later.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Rendering.Universal;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BAM_CONTROLLER : MonoBehaviour
{
    public Rigidbody2D rb;
    [Header("Components")]
    public float MoveSpeed = 65f;

    public int BulletsNum;
    public int GASNum;
    /// <summary>
    /// Only x is ever set, from the raw horizontal axis.
    /// </summary>
    public Vector2 direction;
    public bool FacingRight;
    public bool CanMove;
    public bool inHiddingZone;
    /// <summary>
    /// Gate for firing. A shot, a reload or an empty gas tank clears it, and StopShooting,
    /// StopReload or Resetter (with a gun) sets it again.
    /// </summary>
    public bool isShooting = true;
    public GameObject Hidding_Zone;
    public bool isHidding;
    public bool SIT;
    public bool dead;
    public bool HaveGUN;
    public Transform FirePoint;
    public GameObject Bullet;
    public GameObject SplashShoot;
    public bool isAiming;
    public GAS_SMIKE_CONTROLLER gAS_SMIKE;
    public GAS_SMIKE_CONTROLLER gAS_SMIKE_AIM;

    public ParticleSystem GAS_IDLE;
    public ParticleSystem GAS_AIM;
    public ParticleSystem GAS_SMOKE;
    public ParticleSystem GAS_SMOKE_Killer;
    public GameObject GAS_LIGHT;
    bool isGASSING;
    // Presses and releases are caught in Update and kept for the next physics step, so one made
    // on a frame without a step is not lost.
    bool FireDown, FireUp, AimUp, ReloadDown;


    public bool GAS_IS_ON;

    public GameObject GUNUI;
    public Text Bullets_Count;
    public GameObject GASUI;
    public Text GAS_Count;
    bool READY_GAS;

    public bool CROWLING;
    [Header("Collision")]
    public bool onGround;
    public Animator Animator;
    public LayerMask groundLayer;
    public float vSpeed;

    [Header("Phisics")]
    public float MaxSpeed = 7f;

    [Header("Sounds")]
    public AudioSource STEP;
    public AudioSource CLIMB;
    public AudioSource SITING;
    public AudioSource SITINGIN;
    public AudioSource GunShootSound;
    public AudioSource GAS_GUN_READY_SOUND;
    public AudioSource GAS_IDLE_SOUND;
    public AudioSource GAS_FIRE_SOUND;
    public AudioSource reloadGUN;
    public AudioSource GASisOUT;

    [Header("Death_Fade")]
    public GameObject Elevator_Black;
    public Image ElevatorImageAlpha;
    /// <summary>
    /// Used as a one-shot latch, not as an alpha. It is 0 while the fade may still start Resetter
    /// and 1 once it has.
    /// </summary>
    public int Elevator_Black_Alpha;


    // Start is called before the first frame update
    void Start()
    {
        BulletsNum = 7;
        GASNum = 160;
        vSpeed = 0;
        FacingRight = true;
        CanMove = true;
        Elevator_Black_Alpha = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // With both HaveGUN and GAS_IS_ON, only the second block runs, so the gas UI shows. With
        // neither, both panels keep their last state.
        if (HaveGUN && GAS_IS_ON==false)
        {
            GUNUI.SetActive(true);
            GASUI.SetActive(false);
            Bullets_Count.text = BulletsNum.ToString();

        }

        if (GAS_IS_ON)
        {
            GUNUI.SetActive(false);
            GASUI.SetActive(true);
            GAS_Count.text = GASNum.ToString();

        }
        direction = new Vector2(Input.GetAxisRaw("Horizontal"), 0);
        if (Input.GetButtonDown("Fire1")) { FireDown = true; }
        if (Input.GetButtonUp("Fire1")) { FireUp = true; }
        if (Input.GetButtonUp("Fire2")) { AimUp = true; }
        if (Input.GetKeyDown(KeyCode.R)) { ReloadDown = true; }

        
        Animator.SetFloat("Speed", System.Math.Abs(direction.x));
        // Direction is input relative to facing: facing left and pressing left gives 1, so forward
        // is positive either way.
        if (FacingRight)
        {
            GetComponent<Animator>().SetFloat("Direction", Input.GetAxisRaw("Horizontal"));
        }
        if (!FacingRight)
        {
            GetComponent<Animator>().SetFloat("Direction", Input.GetAxisRaw("Horizontal") * -1);
        }


        // Hiding snaps x to the zone's centre, turns right and locks movement. SIT and CROWLING
        // are set true, which keeps this branch from running again.
        if (Input.GetKeyDown(KeyCode.E) && inHiddingZone && !isHidding && CanMove && !CROWLING)
        {
            if (!FacingRight) { Flip(); }
            SIT = true;
            CROWLING = true;
            SittingIN();
            Animator.SetBool("Sit", true);
            rb.velocity = new Vector2(0, 0);
            CanMove = false;
            isHidding = true;
            transform.position = new Vector2(Hidding_Zone.transform.position.x, transform.position.y);
        }
        else if (Input.GetKeyDown(KeyCode.E) && inHiddingZone && isHidding == true && SIT == false)
        {
            // Leaving the hide keeps CanMove false and lowers MoveSpeed to 25. SitOut_Fin is what
            // sets CanMove true again.
            Animator.SetBool("Sit", false);
            Animator.SetBool("Sit_Out", true);
            MoveSpeed = 25f;
            rb.velocity = new Vector2(0, 0);
            isHidding = false;
            CanMove = false;
        }
        if (GAS_IS_ON)
        {
            Animator.SetBool("GAS", true);

        }

        // Runs every frame while dead, so alpha rises 0.9 per second; from 0 the image is opaque
        // after about 1.1 seconds.
        if (dead)
        {
            Elevator_Black_ON();
        }
    }
    /// <summary>
    /// Held buttons are read here; presses and releases come from Update through the flags above,
    /// which are cleared at the end of each step.
    /// </summary>
    private void FixedUpdate()
    {
        // Movement adds force, so doing it in the physics step keeps acceleration independent of
        // frame rate.
        if (CanMove)
        {
            moveCharacter(direction.x);
        }


        // Shoot
        if (FireDown && !dead && CanMove && HaveGUN && isAiming && isShooting && GAS_IS_ON == false && BulletsNum > 0)
        {


            // A shot clears isShooting, so no further bullet comes until StopShooting or
            // StopReload sets it back. Each shot takes one round.
            isShooting = false;
            GetComponent<Animator>().SetTrigger("Shoot");
            Instantiate(Bullet, FirePoint.position, FirePoint.rotation);
            Instantiate(SplashShoot, FirePoint.position, FirePoint.rotation);
            Debug.Log("SHOOT");
            BulletsNum -= 1;


        }

        // RELOAD

        // Once the reload animation runs, the empty magazine does not start it again.
        if (BulletsNum == 0 && Animator.GetBool("Reload") == false)
        {
            StartReload();
        }

        // A manual reload works at any count. StopReload always refills to 7.
        if (ReloadDown && HaveGUN && GAS_IS_ON == false)
        {
            StartReload();
        }



        // For gas, StartReloadGAS repeats while the tank is at 0, but only with the gas gun on, so
        // an empty tank does not keep the pistol from shooting.
        if (GASNum == 0 && GAS_IS_ON)
        {
            StartReloadGAS();
        }
        // Holding Fire2 aims, but not while hiding or inside a hide zone. On the gas gun, the
        // ready sound plays only on the first aiming step, while isAiming is still false.
        if (Input.GetButton("Fire2") && !dead && !inHiddingZone && !isHidding && CanMove && HaveGUN)
        {
            Animator.SetBool("Aiming", true);


            if (GAS_IS_ON && isGASSING == false)
            {

                GAS_IDLE.Stop();
                GAS_AIM.Play();
                if (isAiming == false)
                {
                    GAS_GUN_READY_SOUND.Play();
                }
            }

            isAiming = true;




        }
        // Releasing aim is not gated by CanMove, so the aim pose ends even during a reload.
        if (AimUp && !dead && HaveGUN)
        {
            Animator.SetBool("Aiming", false);

            if (GAS_IS_ON == true)
            {

                GAS_IDLE.Play();
                GAS_AIM.Stop();
                GAS_GUN_READY_SOUND.Play();
            }
            isAiming = false;

        }
        // Gas drains one unit per physics step while Fire1 is held. At a 0.02-second fixed step, a
        // full 160-unit tank lasts about 3.2 seconds.
        if (Input.GetButton("Fire1") && !dead && CanMove && HaveGUN && isAiming && isShooting && GAS_IS_ON && GASNum > 0)
        {

            GAS_SMOKE.Play();
            GAS_SMOKE_Killer.Play();
            GAS_LIGHT.SetActive(true);
            GAS_AIM.Stop();
            if (isGASSING == false)
            {
                GAS_FIRE_SOUND.Play();
            }
            GASNum -= 1;
            isGASSING = true;
        }
        else if (!isAiming)
        {
            // When not aiming, all gas effects and the fire sound stop. While still aiming they
            // keep their state until FireUp.
            GAS_SMOKE.Stop();
            GAS_SMOKE_Killer.Stop();
            GAS_LIGHT.SetActive(false);
            GAS_FIRE_SOUND.Stop();
            isGASSING = false;
        }

        // Releasing Fire1 while aiming stops the spray but keeps the aim, and switches to the idle
        // sound.
        if (FireUp && !dead && CanMove && HaveGUN && isAiming && GAS_IS_ON == true)
        {

            GAS_SMOKE.Stop();
            GAS_SMOKE_Killer.Stop();
            GAS_LIGHT.SetActive(false);
            GAS_FIRE_SOUND.Stop();
            GAS_IDLE_SOUND.Play();
            isGASSING = false;


        }

        // DIRECTION codes for the smoke controllers: 0 standing, 1 moving right facing right, -1
        // moving left facing left. The aim smoke uses 2 when moving against the facing.
        if (direction.x == 0)
        {
            gAS_SMIKE.DIRECTION = 0;
            gAS_SMIKE_AIM.DIRECTION = 0;

        }

        if (direction.x > 0 && FacingRight == true)
        {
            gAS_SMIKE.DIRECTION = 1;
            gAS_SMIKE_AIM.DIRECTION = 1;
        }

        if (direction.x < 0 && FacingRight == false)
        {
            gAS_SMIKE.DIRECTION = -1;


        }
        if (direction.x < 0 && FacingRight == true)
        {
            gAS_SMIKE_AIM.DIRECTION = 2;


        }
        if (direction.x < 0 && FacingRight == false)
        {
            gAS_SMIKE_AIM.DIRECTION = -1;


        }
        if (direction.x > 0 && FacingRight == false)
        {
            gAS_SMIKE_AIM.DIRECTION = 2;
        }
        // Cleared last, after every check, so each stored press or release is handled by one
        // physics step only.
        FireDown = FireUp = AimUp = ReloadDown = false;



    }
    void moveCharacter(float Horizontal)
    {
        rb.AddForce(Vector2.right * Horizontal * MoveSpeed);


        // Force is applied at any speed; MaxSpeed only gates turning. At 7 or more sideways the
        // body keeps its facing even if the input reverses.
        if (Mathf.Abs(rb.velocity.x) < MaxSpeed)
        {
            if (Horizontal > 0 && !FacingRight || Horizontal < 0 && FacingRight)
            {
                Flip();
            }
        }
    }
    public void Flip()
    {
        // No turning while aiming. Clearing the smoke particles removes those already emitted
        // before the 180-degree turn.
        if (isAiming == false)
        {
            FacingRight = !FacingRight;
            transform.rotation = Quaternion.Euler(0, FacingRight ? 0 : 180, 0);
            GAS_SMOKE.Clear();
            GAS_SMOKE_Killer.Clear();
        }
    }
    void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.CompareTag("Hidding_Zone"))
        {
            inHiddingZone = true;
        }
    }
    void OnTriggerExit2D(Collider2D TalkInfo)
    {
        if (TalkInfo.CompareTag("Hidding_Zone"))
        {
            inHiddingZone = false;
        }
    }
    void SitOut_Fin() 
    {
        Animator.SetBool("Crowl", true);
        CanMove = true;

    }
    void Sit_Breath()
    {
        GetComponent<Animator>().SetBool("SitShoot", false);
        GetComponent<Animator>().SetBool("Sit_Breath", true);
    }


    void Elevator_Black_ON()
    {
        if (Elevator_Black_Alpha == 0)
        {
            // The Image is fetched only while the latch is 0, that is, before this fade has
            // finished.
            ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();
        }
        ElevatorImageAlpha.color = new Color(ElevatorImageAlpha.color.r, ElevatorImageAlpha.color.g, ElevatorImageAlpha.color.b, ElevatorImageAlpha.color.a + 0.9f * Time.deltaTime);
        // Elevator_Black_Alpha turns 1 here, so one Resetter starts per fade; the respawn's
        // fade-out sets it back to 0.
        if (ElevatorImageAlpha.color.a >= 1 && Elevator_Black_Alpha == 0)
        {
            Elevator_Black_Alpha = 1;
            StartCoroutine(Resetter());
        }

    }
    IEnumerator Resetter()
    {
        // Clearing dead stops the fade in Update. isShooting returns only when a gun is held.
        yield return new WaitForSeconds(4f);
        if (HaveGUN)
        {
            isShooting = true;
        }
        dead = false;
    }
    void Walk()
    {
        STEP.Play();
    }
    void Climbing()
    {
        CLIMB.Play();
    }
    void SittingOUT()
    {
        SITING.Play();
    }
    void SittingIN()
    {
        SITINGIN.Play();
    }
    /// <summary>
    /// Stops the body, locks movement and firing, and plays the shot sound; StopShooting undoes
    /// both locks.
    /// </summary>
    void StartShoot()
    {
        GetComponent<Animator>().SetBool("Shooting", true);
        CanMove = false;
        isShooting = false;
        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        GunShootSound.Play();
        

    }
    void StopShooting()
    {
        GetComponent<Animator>().SetBool("Shooting", false);
        isShooting = true;
        CanMove = true;
    }
    /// <summary>
    /// Locks movement and firing and resets the pending Shoot trigger, so it does not fire after
    /// the reload. The refill happens only in StopReload.
    /// </summary>
    void StartReload()
    {
       
        CanMove = false;
        isShooting = false;
        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        reloadGUN.Play();
        GetComponent<Animator>().ResetTrigger("Shoot");
        Animator.SetBool("Reload", true);
        Animator.SetBool("Aiming", false);
        
    }
    void StopReload()
    {
       
        CanMove = true;
        isShooting = true;
        isAiming = false;
        Animator.SetBool("Reload", false);
        Animator.SetBool("IdleGUN", true);
        Animator.SetBool("IdleGUN", false);

        BulletsNum = 7;
        

    }
    public void StartReloadGAS()
    {
        Animator.SetBool("Aiming", false);
        // The out-of-gas sounds play only on the first call. isShooting is cleared below, so
        // repeat calls while the tank stays empty are silent.
        if (isShooting == true)
        {
            GASisOUT.Play();
            GAS_FIRE_SOUND.Stop();
            GAS_IDLE_SOUND.Play();
        }
        isShooting = false;
        
        GAS_SMOKE_Killer.Stop();
        GAS_SMOKE.Stop();
        GAS_LIGHT.SetActive(false);
        isGASSING = false;
    }
}
