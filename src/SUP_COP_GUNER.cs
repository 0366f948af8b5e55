/*
 * While SHOOT is true, it fires a bullet and a muzzle splash at most every 0.4 s, with a sound and
 * the GunFire animator flag. Clearing SHOOT, or calling StopShoot from outside, clears the flag.
 */
using UnityEngine;

public class SUP_COP_GUNER : MonoBehaviour
{
   float FireRate;
   float FireTime;
    public bool SHOOT;
    public GameObject SplashShoot;
     public Transform FirePoint;
    public GameObject Bullet;

    [Header("Sounds")]
    public AudioSource ShootSound;

    void Start()
    {
        FireTime=Time.time;
        FireRate=0.4f;
    }

    void Update()
    {

        if(SHOOT)
        {
            Shoot();
        }
         if(!SHOOT)
        {
            GetComponent<Animator>().SetBool("GunFire",false);
        }

    }

     void Shoot()
    {
        if(Time.time > FireTime)
       {
            ShootSound.Play();
          GetComponent<Animator>().SetBool("GunFire",true);
          Instantiate(Bullet,FirePoint.position,FirePoint.rotation);
          Instantiate(SplashShoot,FirePoint.position,FirePoint.rotation);
          // A shot at 5.0 s allows the next only after 5.4 s, so the rate is under 2.5 shots per
          // second.
          FireTime=Time.time + FireRate;
      }
     }

    void StopShoot()
    {
    GetComponent<Animator>().SetBool("GunFire",false);
    }
}
