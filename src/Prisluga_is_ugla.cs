/*
 * Controls a shooting enemy. Each frame it casts a 6-unit ray along Distance to spot the player
 * and a 2-unit linecast to tell whether the player is close. It then drives an animator-based
 * cycle: prepare, fire at most once per FireRate, lower the weapon after two shots, and prepare
 * again 2 s later if the player is not close. A sighted player at or past FirePointUgol's x gets
 * an instant killing shot. TakeDamage flashes the material through PrislugaAmount and on death
 * disables the hitbox.
 */
using UnityEngine;

public class Prisluga_is_ugla : MonoBehaviour
{
    public Transform FirePoint;

    public Transform FirePointUgol;
    public GameObject SplashShoot;
    public Animator Animator;
    public PlayerMovement Player;
    public PlayerHealth Player_Health;
    public GameObject PlayerDUDE;
    public GameObject StartPoint;
    public bool CharacterisLive;
    /// <summary>
    /// Vision direction; Start sets it to left and nothing here changes it.
    /// </summary>
    private Vector2 Distance;

    public GameObject Bullet;

    public bool IseePlayer;
    private float FireRate;
    private float FireTime;
    private float WalkSpeed;
    private int Flip_Check;

    public bool isShooting;
    public bool beenHurted;
    public bool Prepare;
    private bool regularSpawn;
    /// <summary>
    /// Ensures only one GoBack coroutine runs at a time.
    /// </summary>
    private bool goingBack;

    public int shootsCount;

    public bool PlayerisClose;

    [Header("Sounds")]
    public AudioSource EagleShoot;
    public AudioSource HurtedSound;

    private Vector2 endpos;

    public int Health = 100;
    public float blinkSpeed = 5f;
    /// <summary>
    /// Hit flash strength: each hit adds 1, then Update eases it toward 0. At 60 fps with
    /// blinkSpeed 5, each frame keeps about 1 − 5/60 ≈ 0.92 of the value.
    /// </summary>
    public float PrislugaAmount;
    public Material PrislugaMaterial;

    private void Start()
    {

        // The hitbox stays off until Prepared enables it.
        GetComponent<BoxCollider2D>().enabled = false;
        PlayerisClose = false;
        shootsCount = 0;
        Prepare = false;
        regularSpawn = false;
        isShooting = false;
        beenHurted = false;
        Flip_Check = 1;
        WalkSpeed = 2;
        FireTime = Time.time;
        FireRate = 1f;
        IseePlayer = false;
        CharacterisLive = true;
        Distance = Vector2.left;

    }
    
    private void Update()
    {
        PrislugaAmount = Mathf.Lerp(PrislugaAmount, 0, Time.deltaTime * blinkSpeed);

        PrislugaAmount = Mathf.Clamp(PrislugaAmount, 0f, 1f);

        // After death the shader property keeps the last value written while alive.
        if (CharacterisLive)
        {
            PrislugaMaterial.SetFloat("_PrislAmount", PrislugaAmount);
        }

        // The third argument is the ray length (6 units). IseePlayer is only set here when the
        // player is hit; a miss does not clear it.
        RaycastHit2D[] hit = Physics2D.RaycastAll(StartPoint.transform.position, Distance, 6);
        Debug.DrawRay(StartPoint.transform.position, Distance * 6f, Color.red);

        for (int i = 0; i < hit.Length; i++)
        {
            if (hit[i].collider.name == "DUDE" && CharacterisLive)
            {
                if (!Player.isDead)
                {
                    IseePlayer = true;
                }
                else if(Player.isDead)
            {
                    IseePlayer = false;
                }



            }


        }

        // The linecast returns the first collider within 2 units to the left. If the player is hit
        // while dead, PlayerisClose keeps its previous value.
        endpos = new Vector2(StartPoint.transform.position.x - 2, StartPoint.transform.position.y);

        RaycastHit2D hit2 = Physics2D.Linecast(StartPoint.transform.position, endpos);
        Debug.DrawRay(StartPoint.transform.position, Distance * 2, Color.blue);
        if (hit2.collider != null)
        {
            if (hit2.collider.name == "DUDE" && CharacterisLive)
            {
                if (!Player.isDead)
                {
                    PlayerisClose = true;
                }
            }
            else
            {
                PlayerisClose = false;
            }

        }
        else
        {
            PlayerisClose = false;
        }

        // Once the player reaches FirePointUgol's x, a sighting becomes a kill shot. IseePlayer is
        // cleared here in either case, so the prepare and shoot branches below are skipped that
        // frame.
        if (PlayerDUDE.transform.position.x >= FirePointUgol.transform.position.x) 
        {
            if (IseePlayer == true && CharacterisLive == true)
            {
                Animator.SetBool("HitShoot", true);
                EagleShoot.Play();

                Instantiate(SplashShoot, FirePointUgol.position, FirePointUgol.rotation);
                PlayerDUDE.GetComponent<Animator>().SetBool("HitShoot", true);
                Player.CanMove = false;
                Player.isDead = true;


            }
            IseePlayer = false;

        }

        // Raises the prepare animation while fewer than two shots have been fired; Prepared later
        // sets Prepare, which lowers it.
        if (IseePlayer == true && PlayerisClose == false && CharacterisLive == true && shootsCount < 2)
        {
            if (Prepare == false)
            {
                Animator.SetBool("StartPrepare", true);

            }
            else
            {
                Animator.SetBool("StartPrepare", false);
            }
        }


        // After two shots with the weapon still raised, the else branch starts GoBack instead of
        // shooting.
        if (IseePlayer == true && Prepare == true && CharacterisLive == true && shootsCount < 2)
        {
            Animator.SetBool("StartPrepare", false);
            Animator.SetBool("Prepared", true);
            Shoot();
        }
        else if (IseePlayer == true && Prepare == true && CharacterisLive == true && shootsCount >= 2 && goingBack == false)
        {
            // One GoBack at a time: it clears Prepare, which ends this branch until the next raise.
            goingBack = true;
            StartCoroutine(GoBack());
        }
    }

    /// <summary>
    /// After 2 s, lowers the weapon, clears Prepare and hides the hitbox, then chains GoFont.
    /// </summary>
    System.Collections.IEnumerator GoBack()
    {
        yield return new WaitForSeconds(2f);

        Animator.SetBool("StartPrepare", false);
        Animator.SetBool("Prepared", false);
        Animator.SetBool("GunFire", false);
        Prepare = false;
        goingBack = false;
        GetComponent<BoxCollider2D>().enabled = false;
        StartCoroutine(GoFont());
    }

    /// <summary>
    /// Resets the shot count so the cycle can restart; it raises the weapon again only if the
    /// player is not close.
    /// </summary>
    System.Collections.IEnumerator GoFont()
    {
        yield return new WaitForSeconds(2f);
        shootsCount = 0;
        if (PlayerisClose == false)
        {
            Animator.SetBool("StartPrepare", true);
        }



    }

    /// <summary>
    /// Marks the weapon ready, restarts the two-shot count and makes the enemy hittable.
    /// </summary>
    void Prepared()
    {
        Prepare = true;
        shootsCount = 0;
        GetComponent<BoxCollider2D>().enabled = true;
    }

    /// <summary>
    /// FireTime holds the earliest time of the next shot. With FireRate 1, the two shots of a cycle
    /// are at least one second apart.
    /// </summary>
    void Shoot()
    {
        if(Time.time > FireTime)
        {

            isShooting = true;
            EagleShoot.Play();
            Animator.SetBool("GunFire", true);
            Instantiate(Bullet, FirePoint.position, FirePoint.rotation);
            Instantiate(SplashShoot, FirePoint.position, FirePoint.rotation);
            FireTime = Time.time + FireRate;
            shootsCount++;
        }

    }

    void StopShoot()
    {
        isShooting = false;
        Animator.SetBool("GunFire", false);
    }

    /// <summary>
    /// Example: at 100 health, hits of 40 leave 60, then 20, and the third hit reaches −20 and
    /// calls Die. Die restores the player's health to 100.
    /// </summary>
    public void TakeDamage(int damage)
    {
        void Die()
        {
            Animator.SetBool("Dead", true);
            PrislugaAmount++;
            GetComponent<BoxCollider2D>().enabled = false;
            GetComponent<SpriteRenderer>().sortingOrder = 10;
            CharacterisLive = false;
            Player_Health.Health = 100;
            HurtedSound.Play();

        }

        Health -= damage;

        if (Health <= 0)
        {
            Die();
        }
        else
        {
            CharacterisLive = true;
            PrislugaAmount++;
            HurtedSound.Play();
        }
        
    }

}
