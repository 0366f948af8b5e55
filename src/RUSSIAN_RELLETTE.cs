/*
 * Runs a revolver-cylinder minigame. Once ShowRullette is set, a shader slider on the cylinder
 * material grows each frame. When it passes 1, the fourth bullet appears and play is allowed,
 * while the cylinder spins with its sound unmuted. Pressing E stops the spin and snaps the
 * rotation to a 60-degree step chosen from the bullet name reported by the bulletchecker. When
 * SecondTry or ThirdTry is true, more bullets are shown and tagged as full.
 */
using UnityEngine;

public class RUSSIAN_RELLETTE : MonoBehaviour
{
    public Rigidbody2D rb;
    public bool spin;

    public GameObject Bullet1;
    public GameObject Bullet2;
    public GameObject Bullet3;
    public GameObject Bullet4;
    public GameObject Bullet5;
    public GameObject Bullet6;

    public bulletchecker bullname;
    public bool ShowRullette;

    public ParticleSystem SmokeSystem;

    public bool FirstTry;
    public bool SecondTry;
    public bool ThirdTry;
    public Material RulleteMaterial;
    public float RulleteAmount;
    public bool NowWeCanPlay;

    [Header("Sounds")]
    public AudioSource Rulette_Sound;



    // Start is called before the first frame update
    void Start()
    {
        FirstTry = true;
        spin = true;
        Bullet1.GetComponent<SpriteRenderer>().enabled = false;
        Bullet2.GetComponent<SpriteRenderer>().enabled = false;
        Bullet3.GetComponent<SpriteRenderer>().enabled = false;
        Bullet4.GetComponent<SpriteRenderer>().enabled = false;
        Bullet5.GetComponent<SpriteRenderer>().enabled = false;
        Bullet6.GetComponent<SpriteRenderer>().enabled = false;
        // The material starts from whatever value RulleteAmount holds in the inspector.
        RulleteMaterial.SetFloat("_SLIDER",RulleteAmount);
    }

    // Update is called once per frame
    void Update()
    {
        if (ShowRullette & FirstTry)
        {
            // RulleteAmount grows by 0.01 per frame. Starting from 0, it passes 1 after about 100
            // frames and stops being updated near 10, roughly 1000 frames in.
            if (ShowRullette & RulleteAmount < 10)
            {
                RulleteMaterial.SetFloat("_SLIDER",RulleteAmount);
                RulleteAmount += 0.01f;
                if (RulleteAmount > 1)
                {
                    Bullet4.GetComponent<SpriteRenderer>().enabled = true;
                    NowWeCanPlay = true;
                }
            }

            SmokeSystem.Play();

        }

        // NowWeCanPlay turns true only after the slider has passed 1, so E does nothing before the
        // fourth bullet is shown. Clearing spin blocks further presses until spin is set true
        // again.
        if (Input.GetKeyDown(KeyCode.E) & spin & ShowRullette & NowWeCanPlay)
        {
            spin = false;
            Debug.Log("And now:" + bullname.bulletname);

            // Each name maps to a multiple of 60 degrees around Z; -120 is the same orientation as
            // 240. A name that matches none of these leaves the rotation unchanged.
            if (bullname.bulletname == "BULLET_SKULL_1")
            {
                transform.rotation = Quaternion.Euler(0f,0f,0);
            }
            
            if (bullname.bulletname == "BULLET_SKULL_2")
            {
                transform.rotation = Quaternion.Euler(0f,0f,60);
            }
            
            if (bullname.bulletname == "BULLET_SKULL_3")
            {
                transform.rotation = Quaternion.Euler(0f,0f,120);
            }
            
            if (bullname.bulletname == "BULLET_SKULL_4")
            {
                transform.rotation = Quaternion.Euler(0f,0f,180);
            }
            
            if (bullname.bulletname == "BULLET_SKULL_5")
            {
                transform.rotation = Quaternion.Euler(0f,0f,-120);
            }
            
            if (bullname.bulletname == "BULLET_SKULL_6")
            {
                transform.rotation = Quaternion.Euler(0f,0f,-60);
            }
            
            SmokeSystem.Stop();

            FirstTry = false;
            SecondTry = false;
            ThirdTry = false;
        }
        
        // Rotate is applied once per frame without time scaling, so the 12 degrees per frame turns
        // faster at higher frame rates.
        if (spin & ShowRullette)
        {
            rb.transform.Rotate(new Vector3(0, 0, -12));
            Rulette_Sound.mute = false;
        }
        else
            Rulette_Sound.mute = true;

        if (bullname.DeathBullet)
        {
            Debug.Log("KILLED");
        }

        // These branches run on every frame their flag stays true, re-enabling the same sprites
        // and calling Play on the smoke again.
        if (ShowRullette & SecondTry)
        {
            SmokeSystem.Play();
            Bullet4.GetComponent<SpriteRenderer>().enabled = true;
            Bullet1.GetComponent<SpriteRenderer>().enabled = true;
            Bullet1.gameObject.tag = "Rulette_FULL";
        }

        if (ShowRullette & ThirdTry)
        {
            SmokeSystem.Play();
            Bullet4.GetComponent<SpriteRenderer>().enabled = true;
            Bullet1.GetComponent<SpriteRenderer>().enabled = true;
            Bullet6.GetComponent<SpriteRenderer>().enabled = true;
            Bullet1.gameObject.tag = "Rulette_FULL";
            Bullet6.gameObject.tag = "Rulette_FULL";
        }
    }
}
