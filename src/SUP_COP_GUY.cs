/*
 * Moves the body left at speed units per second by overwriting the x velocity each frame. The y
 * velocity is kept, so gravity still applies. StepWalk and fire are not called here. fire spawns a
 * muzzle splash and a bullet at FirePoint.
 */
using UnityEngine;

public class SUP_COP_GUY : MonoBehaviour
{
     public Rigidbody2D rb;
     public int speed = 2;
    [Header("Sounds")]
    public AudioSource Step;
     public Transform FirePoint;
    public GameObject SplashShoot;
     public GameObject Bullet;
    void Start()
    {
        
    }

    void Update()
    {
        // Setting the velocity every frame cancels any horizontal push from collisions or forces.
        rb.velocity = new Vector2(-1 * speed, rb.velocity.y);
    }

     void StepWalk()
   {
       Step.Play();
   }
   
       void fire()
    {
       Instantiate(SplashShoot,FirePoint.position,FirePoint.rotation); 
       Instantiate(Bullet,FirePoint.position,FirePoint.rotation); 
    }
}
