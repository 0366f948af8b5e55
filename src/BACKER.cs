/*
 * Moves a character right at Speed while CanMove holds, and fires two guns when flags set from
 * outside are raised. SHOOT fires from FirePoint at most every 0.2 seconds, and SHOOT_Pistol fires
 * from FirePoint_Pistol at most every 0.3 seconds. Each gun keeps its own next-allowed time and
 * sets its animator bool on a shot. Update clears that bool once the flag drops. Touching the
 * object named MONSTER_FOLING hides the sprite and shows the idle monster and a black screen.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BACKER : MonoBehaviour
{
    public bool CanMove = true;
    private float FireRate;
    private float FireRate_Pistol;
    public bool SHOOT;
    public bool SHOOT_Pistol;
    private float FireTime_Pistol;
    public GameObject SplashShoot;


    private float FireTime;
    public Transform FirePoint;
    public Transform FirePoint_Pistol;
    public GameObject Bullet;
    public float Speed;
    public GameObject Monster_idle;
    public GameObject BLACKSCREEN;

    [Header("Sounds")]
    public AudioSource ShootingSound;
    public AudioSource PistolSound;
    /// <summary>
    /// Set false after the first SHOOT frame, so ShootingSound plays once in this component's life,
    /// not once per shot.
    /// </summary>
    bool soundON = true;
    // Start is called before the first frame update
    void Start()
    {
        FireTime = Time.time;
        FireTime_Pistol = Time.time;
        FireRate = 0.2f;
        FireRate_Pistol = 0.3f;
    }

    // Update is called once per frame
    void Update()
    {
        
        if (CanMove)
        {
            // Only x is set; y keeps its current value so gravity still acts.
            GetComponent<Rigidbody2D>().velocity = new Vector2(1f*Speed, GetComponent<Rigidbody2D>().velocity.y);

        }
        if (SHOOT)
        {
            Shoot();
            if (soundON)
            {
                ShootingSound.Play();
                soundON = false;
            }
        }
        if (SHOOT == false)
        {
            GetComponent<Animator>().SetBool("GunFire", false);
        }
        if (SHOOT_Pistol)
        {
            PistolShoot();
        }
        if (SHOOT_Pistol == false)
        {
            GetComponent<Animator>().SetBool("PistolFire", false);
        }
    }
    void Shoot()
    {
        // For example, a shot at 1.0 s sets FireTime to 1.2, so with SHOOT held the next bullet
        // comes on the first frame after 1.2 s.
        if (Time.time > FireTime)
        {
            GetComponent<Animator>().SetBool("GunFire", true);
            Instantiate(Bullet, FirePoint.position, FirePoint.rotation);
            Instantiate(SplashShoot, FirePoint.position, FirePoint.rotation);
            FireTime = Time.time + FireRate;
        }
    }
    void PistolShoot()
    {
        if (Time.time > FireTime_Pistol)
        {
            GetComponent<Animator>().SetBool("PistolFire", true);
            GetComponent<Animator>().SetBool("PistolFireEND", false);
            PistolSound.Play();
            Instantiate(Bullet, FirePoint_Pistol.position, FirePoint_Pistol.rotation);
            Instantiate(SplashShoot, FirePoint_Pistol.position, FirePoint_Pistol.rotation);
            FireTime_Pistol = Time.time + FireRate_Pistol;

        }
    }
    void pistolFire()
    {
        GetComponent<Animator>().SetBool("PistolFireEND", true);
    }
    void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.name == "MONSTER_FOLING")
        {
            GetComponent<SpriteRenderer>().enabled = false;
            Monster_idle.SetActive(true);
            BLACKSCREEN.SetActive(true);
        }
    }
}
