/*
 * Fires a Bullet and a SplashShoot from FirePoint at most once per FireRate seconds while SHOOT is
 * true. ShootingSound starts once when SHOOT turns on, because soundON blocks a replay each frame,
 * and it stops when SHOOT turns off.
 */
using UnityEngine;

public class TUREL_SHOOT : MonoBehaviour
{
    public float FireRate;
    private float FireTime;
    public bool SHOOT;
    public GameObject SplashShoot;
    public Transform FirePoint;
    public GameObject Bullet;

    [Header("Sounds")]
    public AudioSource ShootingSound;

    private bool soundON = true;

    void Start()
    {
        FireTime = Time.time;
    }
    void Update()
    {
        if (SHOOT){
            Shoot();
            if (soundON){
                ShootingSound.Play();
                soundON = false;
            }
           
        }
        if (!SHOOT){
            ShootingSound.Stop();
            soundON = true;
        }
    }
    void Shoot(){
        
        if (Time.time > FireTime){

            Instantiate(Bullet, FirePoint.position, FirePoint.rotation);
            Instantiate(SplashShoot, FirePoint.position, FirePoint.rotation);
            // With FireRate 0.5 and a shot at 10 s, the next shot needs Time.time above 10.5.
            FireTime = Time.time + FireRate;

        }
        

    }
}
