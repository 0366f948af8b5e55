/*
 * While SHOOT is true, it fires a bullet and a muzzle splash at most every 0.1 s and sets the
 * GunFire animator flag. Clearing SHOOT clears the flag.
 */
using UnityEngine;

public class SUP_COP_AUTOMAT : MonoBehaviour
{
    float FireRate;
   float FireTime;
    public bool SHOOT;
    public GameObject SplashShoot;
     public Transform FirePoint;
    public GameObject Bullet;
    bool soundON=true;

[Header("Sounds")]
    public AudioSource ShootingSound;
   
    void Start()
    {
         FireTime=Time.time;
        FireRate=0.1f;
    }

    void Update()
    {

        if(SHOOT)
        {
            Shoot();
            // soundON is never set back, so the sound starts only the first time SHOOT is seen.
            if(soundON)
            {
                ShootingSound.Play();
                soundON=false;
            }
        }
         if(!SHOOT)
        {
            GetComponent<Animator>().SetBool("GunFire",false);
        }

    }

     void Shoot()
    {
        // A shot at 2.00 s allows the next only after 2.10 s. There is at most one shot per frame,
        // so low frame rates fire less often.
        if(Time.time > FireTime)
       {
     GetComponent<Animator>().SetBool("GunFire",true);
       
     Instantiate(Bullet,FirePoint.position,FirePoint.rotation);
     Instantiate(SplashShoot,FirePoint.position,FirePoint.rotation);
     FireTime=Time.time + FireRate;
       }
    }
}
