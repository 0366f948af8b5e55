using UnityEngine;


public class SWAT_SECOND_FIRE : MonoBehaviour {

	float FireRate;
	float FireTime;
	bool soundON = true;
	public bool SHOOT;

	public GameObject SplashShoot;
	public Transform FirePoint;
	public GameObject Bullet;

	[Header("Sounds")]
	public AudioSource ShootingSound;

	// Start is called before the first frame update
	void Start(){
		FireTime = Time.time;
		FireRate = 0.1f;
	}

    // Update is called once per frame
    void Update(){
    	// soundON makes the shot loop start only once per press; stopping when SHOOT is false
    	// resets it for the next burst.
    	if(SHOOT){
    		Shoot();
    			 if(soundON){
           	 ShootingSound.Play();
           	 soundON = false;
       	 	}
    		}

    	if(!SHOOT){
    		GetComponent<Animator>().SetBool("GunFire", false);
    		ShootingSound.Stop();
    		soundON = true;
    		}
    }

    void Shoot()
		    {
		        // One bullet and muzzle splash per 0.1 s at most, i.e. up to 10 shots per second.
		        if(Time.time > FireTime)
		        {
		            GetComponent<Animator>().SetBool("GunFire", true);
		            Instantiate(Bullet, FirePoint.position, FirePoint.rotation);
		            Instantiate(SplashShoot, FirePoint.position, FirePoint.rotation);
		            FireTime = Time.time + FireRate;
		        }
		    }
}
