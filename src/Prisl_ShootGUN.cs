/*
 * Runs a stationary gunner enemy that watches for the object named DUDE, fires three-bullet
 * volleys at it, reloads after two volleys, and walks toward or turns to face the player once
 * alerted. Update runs the whole loop each frame in a fixed order. It fades the hit-flash value
 * into the material, checks the 6-unit sight ray, starts a reload, reacts to the hit flags in
 * BulletStates, chases along a 70-unit ray and turns when the player is behind. Shoot, Flip and
 * the two coroutines share the facing, cooldown and volley-count fields. BeenShoot clears the hit
 * flag that Update keeps reacting to.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Prisl_ShootGUN : MonoBehaviour
{
    
    public Transform FirePoint;
    public Transform FirePoint1;
    public Transform FirePoint2;
    public GameObject SplashShoot;
    public Animator Animator;
    /// <summary>
    /// Read only for isHidding and isDead; a hiding or dead player is never shot at or chased.
    /// </summary>
    public PlayerMovement Player;
    public float PlayerDistanseX;
    public float PlayerDistanseY;
    public Rigidbody2D rb;
    public GameObject StartPoint;
    /// <summary>
    /// Unit direction of the forward rays; Flip switches it between left and right so it stays in
    /// step with FacingRight.
    /// </summary>
    private Vector2 Distance;
    public bool CharacterisLive;
    public GameObject Bullet;
    public bool IseePlayer;
    /// <summary>
    /// FireRate and FireTime form the cooldown: Shoot fires only once Time.time passes FireTime,
    /// then moves FireTime FireRate seconds ahead.
    /// </summary>
    private float FireRate;
    private float FireTime;
    private bool isShooting;
    public GameObject FireLight;
    public bool TimeToCome;
    private float WalkSpeed;
    /// <summary>
    /// Hit state shared with Enemy1: BeenShooted marks a fresh hit, and CharacterisLiveB false
    /// means this enemy is dead.
    /// </summary>
    public Enemy1 BulletStates;
    private bool beenHurted;
    public ParticleSystem Blood;
    private bool FacingRight;
    /// <summary>
    /// Sign tracker for Flip: -1 while Distance points left, 1 while it points right.
    /// </summary>
    private int Flip_Check;
    /// <summary>
    /// Volleys fired since the last reload; Update stops calling Shoot once it reaches 2.
    /// </summary>
    private int shootsCount;
    private bool reloading;
    public float blinkSpeed = 5f;
    public float PrislugaAmount = 0f; // Интерполируемое значение
    public Material PrislugaMaterial; // Материал для прислужного эффекта

    [Header("Sounds")]
    public AudioSource SHOOT;

    // Start is called before the first frame update
    void Start()
    {
        // Starts facing left with rotation 0, WalkSpeed -1, a leftward ray and Flip_Check -1, so
        // all four agree before the first Flip.
        FacingRight = false;
        beenHurted = false;
        TimeToCome = false;
        isShooting = false;
        IseePlayer = false;
        PlayerDistanseX = 5.0f;
        PlayerDistanseY = 0.5f;
        CharacterisLive = true;
        
        // Setting FireTime to the start time lets the first volley fire as soon as the player is
        // seen.
        FireTime = Time.time;
        FireRate = 2f;
        WalkSpeed = -1;
        Distance = Vector2.left;
        Flip_Check = -1;
    }

    // Update is called once per frame
    void Update()
    {
        // Decays the flash toward 0 each frame; at 60 fps with blinkSpeed 5 the factor is about
        // 0.083, so 1 becomes about 0.917 after one frame. The clamp caps the value at 1 after
        // BeenShoot adds 1.
        PrislugaAmount = Mathf.Lerp(PrislugaAmount, 0f, Time.deltaTime * blinkSpeed);
        PrislugaAmount = Mathf.Clamp(PrislugaAmount, 0f, 1f);
        if (CharacterisLive == true)
        {
            // The material is no longer updated once the enemy is dead, so the last flash value
            // stays on it.
            PrislugaMaterial.SetFloat("_PrislAmount", PrislugaAmount);
        }
        // Sight ray of 6 units ahead; the player is matched by the collider name DUDE.
        RaycastHit2D[] rayInfos = Physics2D.RaycastAll(StartPoint.transform.position, Distance, 6f);
        Debug.DrawRay(StartPoint.transform.position, Distance * 6f, Color.red);
        for (int i = 0; i < rayInfos.Length; i++)
        {
            if (rayInfos[i].collider.name == "DUDE" && Player.isHidding == false && CharacterisLive == true && beenHurted == false)
            {
                if (Player.isDead == false)
                {
                    // Stands still and drops the walk animation while the player is in sight, even
                    // during a reload.
                    rb.velocity = new Vector2(0, 0);
                    Animator.SetBool("GoWalk", false);
                    
                    // Two volleys at most per reload; Shoot's own cooldown spaces them at least 2
                    // seconds apart.
                    if (shootsCount < 2)
                    {
                        Shoot();
                        
                    }
                    IseePlayer = true;
                    TimeToCome = false;
                }
                else if (Player.isDead == true)
                {
                    // A dead player ends the shooting state, which lets the chase check run again.
                    isShooting = false;
                    TimeToCome = false;
                }
            }
        }

        // This stays true every frame until the coroutine resets the count, so reloading keeps it
        // to one RELOADGUN coroutine for the 4 seconds.
        if (shootsCount == 2 && reloading == false)
        {
            reloading = true;
            StartCoroutine(RELOADGUN());
        }

        // A hit emits blood and blocks the sight and chase reactions through beenHurted until
        // BeenShoot clears it. It also fires back if volleys remain.
        if(BulletStates.BeenShooted == true)
        {

            Blood.Emit(1);
            beenHurted = true;
           
            if (shootsCount < 2)
            {
                Shoot();
                
            }
            // Sets IseePlayer after 1 second, so a hit alerts the enemy even if the player was
            // never on the sight ray.
            StartCoroutine(ISeePlayer());
        }

        // Chase runs only when alerted, not in a shooting state and not hurt; it walks along the
        // current facing.
        if (IseePlayer== true && isShooting == false && beenHurted == false)
        {
            RaycastHit2D[] rayHear = Physics2D.RaycastAll(StartPoint.transform.position, Distance, 70f);
            Debug.DrawRay(StartPoint.transform.position, Distance * 70f, Color.green);
            for (int i = 0;i < rayHear.Length; i++)
            {
                if (rayHear[i].collider.name == "DUDE" && Player.isDead == false && CharacterisLive == true)
                {
                    Debug.Log(Player.transform.position.x - transform.position.x);
                    Debug.Log(Mathf.Abs(transform.position.x - Player.transform.position.x));
                    // The absolute test includes the first one, so the enemy walks whenever the
                    // horizontal gap is at least 2 units. For example, player x=1 and enemy x=4
                    // give a gap of 3, so it walks at WalkSpeed.
                    if (((Player.transform.position.x - transform.position.x >= 2) || ((Mathf.Abs(transform.position.x - Player.transform.position.x)) >= 2)) )
                    {
                        rb.velocity = new Vector2(1 * WalkSpeed, rb.velocity.y);
                        Animator.SetBool("GoWalk", true);
                    }
                
                }
            }

           
        }

        // When hit by a visible player standing behind it, the enemy turns at once and becomes
        // alerted a second later.
        if(BulletStates.BeenShooted == true && CharacterisLive == true && Player.isHidding == false)
        {
            if ((FacingRight == true && Player.transform.position.x < transform.position.x) || (FacingRight == false && Player.transform.position.x > transform.position.x))
            {
                
                
                StartCoroutine(ISeePlayer());
                Flip();
              
            }
        }
        else if(BulletStates.BeenShooted == true)
        {
           // A hit while the player hides or after death still alerts the enemy after the delay,
           // but it does not turn.
           StartCoroutine(ISeePlayer());
        }


        if (IseePlayer == true && CharacterisLive == true && Player.isHidding == false)
        {
            // Ray is cast before flipping, behind the old facing, so it only turns if the player is
            // on that ray.
            if ((FacingRight == true && Player.transform.position.x < transform.position.x) || (FacingRight == false && Player.transform.position.x > transform.position.x))
            {
                RaycastHit2D[] rayBACK = Physics2D.RaycastAll(StartPoint.transform.position, -Distance, 70f);
                
                for (int i = 0; i < rayBACK.Length; i++)
                {
                    if (rayBACK[i].collider.name == "DUDE")
                    {
                        Flip();
                        
                    }
                }
            }
        }
        // Death is read from BulletStates; CharacterisLive false then stops shooting, chasing,
        // turning and material updates.
        if (BulletStates.CharacterisLiveB == false)
        {
            Animator.SetBool("Dead", true);
            CharacterisLive = false;
        }

        
    }
    /// <summary>
    /// Delayed alert: IseePlayer becomes true one second after the coroutine starts.
    /// </summary>
    private IEnumerator ISeePlayer()
    {
        yield return new WaitForSeconds(1);
        IseePlayer = true;
    }
    
    /// <summary>
    /// Reload: after 4 seconds the volley count returns to 0 and a new reload can be scheduled. For
    /// example, a second volley at t=2 is followed by the next volley no earlier than t=6.
    /// </summary>
    private IEnumerator RELOADGUN()
    {
        yield return new WaitForSeconds(4);
        shootsCount = 0;
        reloading = false;
    }

   
    /// <summary>
    /// Fires only when the cooldown has passed. Each volley stops movement, starts the fire
    /// animation, spawns three bullets and one splash, then counts the volley.
    /// </summary>
    private void Shoot()
    {
        
        if (Time.time > FireTime)
        {
            isShooting = true;
            rb.velocity = new Vector2(0, 0);
            Animator.SetBool("GunFire", true);
            // One bullet per fire point, so the spread comes from how the three points are placed
            // and rotated.
            Instantiate(Bullet, FirePoint.position, FirePoint.rotation);
            Instantiate(Bullet, FirePoint1.position, FirePoint1.rotation);
            Instantiate(Bullet, FirePoint2.position, FirePoint2.rotation);
            Instantiate(SplashShoot, FirePoint.position, FirePoint.rotation);
            FireTime = Time.time + FireRate;
            shootsCount++;
            
            SHOOT.Play();
        }
        
    }

    private void StartFireLight()
    {
        FireLight.SetActive(true);
    }
    private void StopFireLight()
    {
        FireLight.SetActive(false);
    }

    private void StopShoot()
    {
        Animator.SetBool("GunFire", false);
    }

    /// <summary>
    /// Resets the hit: plays the hit trigger, adds 1 to the flash, and clears both BeenShooted and
    /// beenHurted so sight and chase work again.
    /// </summary>
    private void BeenShoot()
    {
        PrislugaAmount++;
        Animator.SetTrigger("beenShoot");
        BulletStates.BeenShooted = false;
        beenHurted = false;
    }

    /// <summary>
    /// Turns the enemy. Facing right means a 180-degree rotation here, because the unflipped sprite
    /// faces left. WalkSpeed changes sign to match.
    /// </summary>
    private void Flip()
    {
        
            Debug.Log("Fliped");
            FacingRight = !FacingRight;
            transform.rotation = Quaternion.Euler(0, FacingRight ? 180 : 0, 0);
            WalkSpeed *= -1;

            // Flip_Check records the current ray side: 1 switches Distance to left and -1 to
            // right, then the sign is inverted for the next Flip.
            if (Flip_Check > 0)
            {
                Distance = Vector2.left;
                
            }
            if (Flip_Check < 0)
            {
            
                Distance = Vector2.right;
            
            }
            Flip_Check = Flip_Check * -1;
        
        
    }
}
