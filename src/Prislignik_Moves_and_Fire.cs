/*
 * Runs a patrolling enemy that walks right after spawning, stops or vanishes in trigger zones, and
 * hunts the object named DUDE, found at Start. Each Update fades the hit flash and removes the
 * enemy once it passes left of StopPoint. It then casts rays: 4 units behind to turn toward the
 * player, 2 units ahead for Flipper and Mover markers, 6 units ahead to shoot, and 70 units to
 * chase or turn once alerted. A Prisl_Alpha state fades the sprite out, moves it 5.5 units down,
 * fades it back in and then starts Searching. OnTriggerEnter2D changes these states, and Flip
 * keeps facing, walk sign and both ray directions in step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Prislignik_Moves_and_Fire : MonoBehaviour
{
    public Transform FirePoint;
    public Transform FirePoint_Emillio;
    public GameObject SplashShoot;
    public Animator Animator;
    public Rigidbody2D rb;
    public bool GoWalk;
    public bool HadCome;
    public bool KillEmillio;
    public bool FacingRight;
    /// <summary>
    /// Fade state: 2 means visible and idle, 1 fading out, and 0 fading back in.
    /// </summary>
    private int Prisl_Alpha = 2;
    public GameObject PlayerDUDE;
    public GameObject StartPoint;
    public bool CharacterisLive;
    private Vector2 Distance;
    private Vector2 DistanceBack;
    public Enemy1 BulletStates;
    public GameObject Bullet;
    public bool IseePlayer;
    private float FireRate;
    private float FireTime;
    private float WalkSpeed;
    private int Flip_Check;
    public bool isShooting;
    public bool beenHurted;
    public GameObject StopPoint;
    /// <summary>
    /// Set once a Flipper or Mover marker is seen; after that the EnterZone_FOR_Prisl trigger no
    /// longer starts the fade.
    /// </summary>
    private bool regularSpawn;
    /// <summary>
    /// Set when the player has been met on the back ray; it then stops the extra Flip after the
    /// enemy turns invisible.
    /// </summary>
    private bool flipped;
    /// <summary>
    /// Separate cooldown that limits turns from the back ray to one every 0.8 seconds.
    /// </summary>
    private float FireRate2;
    private float FireTime2;
    private bool LetsKillTERRY;
    private GameObject Hidding_Zone;
    /// <summary>
    /// Player object, looked up by name; every check of hiding, death and position goes through its
    /// PlayerMovement.
    /// </summary>
    private GameObject PlayerToKil;
    public float blinkSpeed = 5f;
    public float PrislugaAmount = 0f; // Интерполируемое значение
    public Material PrislugaMaterial; // Материал для прислужного эффекта

    [Header("Sounds")]
    public AudioSource SHOOT;
    public AudioSource HiddenSeek;




    // Start is called before the first frame update
    void Start()
    {
        // Starts facing right: rotation 0, WalkSpeed 2, Distance right, DistanceBack left and
        // Flip_Check 1.
        FireTime2 = Time.time;
        FireRate2 = 0.8f;
        regularSpawn = false;
        isShooting = false;
        beenHurted = false;
        Flip_Check = 1;
        WalkSpeed = 2;
        FireTime = Time.time;
        FireRate = 2f;
        IseePlayer = false;
        CharacterisLive = true;
        HadCome = false;
        KillEmillio = false;
        FacingRight = true;
        Distance = Vector2.right;
        DistanceBack = Vector2.left;
        PlayerToKil = GameObject.Find("DUDE");
       
    }

    // Update is called once per frame
    void Update()
    {
        PrislugaAmount = Mathf.Lerp(PrislugaAmount, 0f, Time.deltaTime * blinkSpeed);
        PrislugaAmount = Mathf.Clamp(PrislugaAmount, 0f, 1f);
        if (CharacterisLive == true)
        {
            PrislugaMaterial.SetFloat("_PrislAmount", PrislugaAmount);
        }
        // Passing left of StopPoint removes the enemy whatever state it is in.
        if (transform.position.x < StopPoint.transform.position.x)
        {
            HadCome = false;
            KillEmillio = false;
            Destroy(this.gameObject);
        }

        if (CharacterisLive == true)
        {
            // KillEmillio is consumed in one frame, so each time it is set true exactly one
            // Shoot_inEmillio call follows.
            if (KillEmillio == true)
            {
                Shoot_inEmillio();
                KillEmillio = false;
            }
            // Entry walk to the right at a fixed speed of 2, independent of WalkSpeed, until a
            // zone sets HadCome or clears GoWalk.
            if (GoWalk == true && HadCome == false && PlayerToKil.GetComponent<PlayerMovement>().isDead == false)
            {
                rb.velocity = new Vector2(2, rb.velocity.y);
                Animator.SetBool("GoWalk", true);
            }

        }

        // When the player dies the enemy stops each frame, which overrides the walk set just
        // above.
        if(PlayerToKil.GetComponent<PlayerMovement>().isDead == true)
        {
            rb.velocity = new Vector2(0, 0);
            Animator.SetBool("GoWalk", false);
        }
        // Back ray of 4 units: a visible player behind makes the enemy stop and turn.
        RaycastHit2D[] rayInfosBack = Physics2D.RaycastAll(StartPoint.transform.position, DistanceBack, 4f);
        Debug.DrawRay(StartPoint.transform.position, DistanceBack* 4f, Color.red);
        for (int i = 0; i < rayInfosBack.Length; i++)
        {
            if (rayInfosBack[i].collider.name == "DUDE" && PlayerToKil.GetComponent<PlayerMovement>().isHidding == false)
            {
                if (Time.time > FireTime2)
                {
                    Flip();
                    FireTime2 = Time.time + FireRate2;
                    
                }
                flipped = true;
                rb.velocity = new Vector2(0, 0);
                LetsKillTERRY = true;
            }
        }

        // Close ray of 2 units ahead. A Flipper marker turns the enemy, a Mover marker makes it
        // walk at WalkSpeed, and the player right in front stops it. Either marker also alerts it
        // and marks it as a regular spawn.
        RaycastHit2D[] rayInfos = Physics2D.RaycastAll(StartPoint.transform.position, Distance, 2f);
        Debug.DrawRay(StartPoint.transform.position, Distance * 2f, Color.blue);

        for (int i = 0; i < rayInfos.Length; i++)
        {
            if (rayInfos[i].collider.CompareTag("Flipper") == true)
            {
                Flip();
                IseePlayer = true;
                regularSpawn = true;
                
            }
            if (rayInfos[i].collider.CompareTag("Mover") == true)
            {
                rb.velocity = new Vector2(1 * WalkSpeed, rb.velocity.y);
                Animator.SetBool("GoWalk", true);
                IseePlayer = true;
                regularSpawn = true;
   
            }
            if(rayInfos[i].collider.name == "DUDE" && PlayerToKil.GetComponent<PlayerMovement>().isHidding == false)
            {
                rb.velocity = new Vector2(0, 0);
                Animator.SetBool("GoWalk", false);
            }

        }
        // Sight ray of 6 units: a visible, living player in front is shot at, with the cooldown
        // inside Shoot.
        RaycastHit2D[] rayInfos1 = Physics2D.RaycastAll(StartPoint.transform.position, Distance, 6f);
        Debug.DrawRay(StartPoint.transform.position, Distance * 6f, Color.green);
        for (int i = 0; i < rayInfos1.Length; i++)
        {
            if (rayInfos1[i].collider.name == "DUDE" && PlayerToKil.GetComponent<PlayerMovement>().isHidding == false && CharacterisLive == true)
            {
                if (PlayerToKil.GetComponent<PlayerMovement>().isDead == false)
                {
                    rb.velocity = new Vector2(0, 0);
                    Animator.SetBool("GoWalk", false);
                    Shoot();
                    IseePlayer = true;
                }
                else if (PlayerToKil.GetComponent<PlayerMovement>().isDead == true)
                {
                    isShooting = false;
                }
            }
        }

        // Only BeenShoot clears beenHurted again; until then the chase below is blocked.
        if(BulletStates.BeenShooted == true)
        {
            beenHurted = true;
        }

        // Chase along the 70-unit ray when alerted, not shooting and not hurt.
        if (IseePlayer == true && isShooting == false && beenHurted == false && PlayerToKil.GetComponent<PlayerMovement>().isDead == false)
        {
            RaycastHit2D[] rayHear = Physics2D.RaycastAll(StartPoint.transform.position, Distance, 70f);
            Debug.DrawRay(StartPoint.transform.position, Distance * 70f, Color.green);
            for (int i = 0; i < rayHear.Length; i++)
            {
                if (rayHear[i].collider.name == "DUDE" && PlayerToKil.GetComponent<PlayerMovement>().isHidding == false && PlayerToKil.GetComponent<PlayerMovement>().isDead == false && CharacterisLive == true)
                {
                    // The absolute test includes the first one, so the enemy walks when the
                    // horizontal gap is at least 2 units, for example player x=10 and enemy x=7.
                    if (PlayerToKil.transform.position.x - transform.position.x >= 2 || (Mathf.Abs(transform.position.x - PlayerToKil.transform.position.x)) >= 2)
                    {
                        rb.velocity = new Vector2(1 * WalkSpeed, rb.velocity.y);
                        Animator.SetBool("GoWalk", true);
                    }

                }
            }


        }

        // When hit while the player is visible and behind it, the enemy turns and becomes alerted
        // at once. If the player is hiding, it only becomes alerted.
        if (BulletStates.BeenShooted == true && CharacterisLive == true && PlayerToKil.GetComponent<PlayerMovement>().isHidding == false)
        {
            if ((FacingRight == true && PlayerToKil.transform.position.x < transform.position.x) || (FacingRight == false && PlayerToKil.transform.position.x > transform.position.x))
            {
               
                IseePlayer = true;
                Flip();

            }
        }
        else if (BulletStates.BeenShooted == true)
        {
            IseePlayer = true;
        }


        if (IseePlayer == true && CharacterisLive == true && PlayerToKil.GetComponent<PlayerMovement>().isHidding == false)
        {
            // Turns only if the player lies on the 70-unit ray cast behind the current facing.
            if ((FacingRight == true && PlayerToKil.transform.position.x < transform.position.x) || (FacingRight == false && PlayerToKil.transform.position.x > transform.position.x))
            {
                RaycastHit2D[] rayBACK = Physics2D.RaycastAll(StartPoint.transform.position, DistanceBack, 70f);

                for (int i = 0; i < rayBACK.Length; i++)
                {
                    if (rayBACK[i].collider.name == "DUDE")
                    {
                        Flip();

                    }
                }
            }
        }
        // Death comes from BulletStates; Flip and every alive-gated branch stop acting after this.
        if (BulletStates.CharacterisLiveB == false)
        {
            Animator.SetBool("Dead", true);
            CharacterisLive = false;
        }

        // Fade out at 1.9 alpha per second, so full opacity reaches 0 in about 0.53 seconds.
        if (Prisl_Alpha == 1)
        {
           
           
            GetComponent<SpriteRenderer>().color = new Color(GetComponent<SpriteRenderer>().color.r, GetComponent<SpriteRenderer>().color.g, GetComponent<SpriteRenderer>().color.b, GetComponent<SpriteRenderer>().color.a - (1.9f * Time.deltaTime));
            
        }
        // Once invisible, the enemy moves 5.5 units down and turns unless it has already turned
        // toward the player. This runs before the fade-in block in the same frame, so the first
        // fade-in step follows at once.
        if (GetComponent<SpriteRenderer>().color.a <= 0)
        {
            Prisl_Alpha = 0;
            transform.position = new Vector2(transform.position.x, transform.position.y - 5.5f);
            if (flipped == false)
            {
                Flip();
            }



        }
        if (Prisl_Alpha == 0)
        {
            
            GetComponent<SpriteRenderer>().color = new Color(GetComponent<SpriteRenderer>().color.r, GetComponent<SpriteRenderer>().color.g, GetComponent<SpriteRenderer>().color.b, GetComponent<SpriteRenderer>().color.a + (1.9f * Time.deltaTime));
            // Fully visible again: it counts as arrived and starts Searching, which walks it after
            // 3 seconds.
            if (GetComponent<SpriteRenderer>().color.a >= 1)
            {
                Prisl_Alpha = 2;
                HadCome = true;
                StartCoroutine(Searching());
            }
        }
        


        
    }

    /// <summary>
    /// Fires one bullet and a splash only when the player is alive and the 2-second cooldown has
    /// passed. isShooting stays true until StopShoot clears it.
    /// </summary>
    private void Shoot()
    {


        if (PlayerToKil.GetComponent<PlayerMovement>().isDead == false && Time.time > FireTime)
        {
            isShooting = true;
            rb.velocity = new Vector2(0, 0);
            Animator.SetBool("GunFire", true);
            Instantiate(Bullet, FirePoint.position, FirePoint.rotation);
            Instantiate(SplashShoot, FirePoint.position, FirePoint.rotation);
            FireTime = Time.time + FireRate;
            SHOOT.Play();
        }
    }

    /// <summary>
    /// Plays the separate fire animation with a splash and sound at the second fire point, without
    /// spawning a bullet and without a cooldown.
    /// </summary>
    private void Shoot_inEmillio()
    {
        Animator.SetBool("GunFire_inEmillio", true);
        Instantiate(SplashShoot, FirePoint_Emillio.position, FirePoint_Emillio.rotation);
        SHOOT.Play();
    }

    

    /// <summary>
    /// Clears the shooting state and all three animation flags, which lets the chase run again.
    /// </summary>
    private void StopShoot()
    {
        isShooting = false;
        Animator.SetBool("GunFire", false);
        Animator.SetBool("GunFire_inEmillio", false);
        Animator.SetBool("GoWalk", false);
    }

    private void OnTriggerEnter2D(Collider2D HitInfo)
    {

        // KillingZone ends the entry walk once, because HadCome then blocks a second match.
        if(HitInfo.name == "KillingZone" && HadCome == false)
        {
            GoWalk = false;
            HadCome = true;
            rb.velocity = new Vector2(0, 0);
            Animator.SetBool("GoWalk", false);
        }
        // The entry zone starts the fade only for an enemy that has not met a Flipper or Mover
        // marker.
        if(HitInfo.name == "EnterZone_FOR_Prisl" && regularSpawn == false)
        {
            
            GoWalk = false;
            rb.velocity = new Vector2(0, 0);
            Animator.SetBool("GoWalk", false);
            Prisl_Alpha = 1;
        }
        
        
        // An alerted enemy entering a hiding zone while the player hides there snaps to the zone's
        // x position and starts the hidden-kill animation and sound.
        if(HitInfo.CompareTag("Hidding_Zone") && CharacterisLive == true && IseePlayer == true && PlayerToKil.GetComponent<PlayerMovement>().isHidding == true)
        {
            PrislugaAmount++;
            Hidding_Zone = HitInfo.GetComponent<Transform>().gameObject;
            transform.position = new Vector2(Hidding_Zone.transform.position.x, transform.position.y);
            rb.velocity = new Vector2(0, 0);
            Animator.SetBool("HiddenKill", true);
            HiddenSeek.Play();
        }
        

    }

    /// <summary>
    /// Turns only while alive. Facing left is a 180-degree rotation here, because the unflipped
    /// sprite faces right, and WalkSpeed changes sign to match.
    /// </summary>
    private void Flip()
    {
        if(CharacterisLive == true)
        {

            FacingRight = !FacingRight;
            transform.rotation = Quaternion.Euler(0, FacingRight ? 0 : 180, 0);
            WalkSpeed *= -1;

            // Flip_Check 1 points the forward ray left and the back ray right, and -1 does the
            // reverse; the sign then inverts for the next turn.
            if (Flip_Check > 0)
            {
                Distance = Vector2.left;
                DistanceBack = Vector2.right;
            }
            if (Flip_Check < 0)
            {

                Distance = Vector2.right;
                DistanceBack = Vector2.left;
            }
            Flip_Check = Flip_Check * -1;
        }
        
    }

    private void HadComeChanger()
    {
        HadCome = false;
    }

    /// <summary>
    /// Walks along the current facing 3 seconds after reappearing.
    /// </summary>
    private IEnumerator Searching()
    {
        yield return new WaitForSeconds(3f);
        rb.velocity = new Vector2(1 * WalkSpeed, rb.velocity.y);
        Animator.SetBool("GoWalk", true);
    }

    /// <summary>
    /// Clears the hit so the chase can run again and replays the hit animation.
    /// </summary>
    private void BeenShoot()
    {
        Animator.SetTrigger("beenShoot");
        BulletStates.BeenShooted = false;
        beenHurted = false;
    }

    /// <summary>
    /// Moves against the current facing; with WalkSpeed 2 (facing right) the velocity is -2.
    /// </summary>
    private void StartDie()
    {
        rb.velocity = new Vector2(1 * WalkSpeed * -1, rb.velocity.y);
    }

    /// <summary>
    /// Restores the player's health to 100 and disables this enemy's box collider, so it no longer
    /// triggers zones or takes collisions.
    /// </summary>
    private void PlayerHealthUP()
    {
        
        PlayerToKil.GetComponent<PlayerHealth>().Health = 100;
        GetComponent<BoxCollider2D>().enabled = false;
        rb.velocity = new Vector2(0, 0);

    }

    /// <summary>
    /// StartHiddenKill and HiddenKill only set flags on the player's PlayerMovement; the player's
    /// own code acts on them.
    /// </summary>
    private void StartHiddenKill()
    {
        PlayerToKil.GetComponent<PlayerMovement>().BeforeDeath = true;
    }

    private void HiddenKill()
    {
        PlayerToKil.GetComponent<PlayerMovement>().HiddenShoot = true;
        SHOOT.Play();
    }
}
