/*
 * Handles the player's gun: Fire3 toggles whether the gun is held, and Fire1 with the gun held
 * spawns a bullet and a splash at FirePoint. The fire animation flag is cleared 0.1 seconds later
 * by the Shooter coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Weapon : MonoBehaviour
{
    public Transform FirePoint;
    public Transform FirePoint_Defailt;
    public GameObject Bullet;
    public GameObject SplashShoot;
    public Animator Animator;
    public bool TakeGun;
    public PlayerMovement Player;
    // Start is called before the first frame update
    void Start()
    {
        TakeGun = false;
        Animator.SetBool("GunFire", false);
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetButtonDown("Fire3"))
        {
            TakeGun = !TakeGun;
            Animator.SetBool("TakeGun", TakeGun);
        }
        if(Input.GetButtonDown("Fire1") && TakeGun == true)
        {
            Animator.SetBool("GunFire", true);
            if (Player.isSiting == true && Player.onGround == true)
            {
                // The crouch offset is relative to the current position and is undone right after
                // Shoot. For example, a point at (3, 1) fires from (3.1, 0.3) and then returns to
                // the default point.
                FirePoint.position = new Vector3(FirePoint.position.x + 0.1f, FirePoint.position.y - 0.7f, 0);
            }
            Shoot();
            // The point is reset from FirePoint_Defailt rather than by subtracting the offset, so
            // offsets never accumulate; z is forced to 0.
            FirePoint.position = new Vector3(FirePoint_Defailt.position.x, FirePoint_Defailt.position.y, 0);
            StartCoroutine(Shooter());
        }
        


    }
    private IEnumerator Shooter()
    {
        yield return new WaitForSeconds(0.1f);
        Animator.SetBool("GunFire", false);
    }

    void Shoot()
    {
        Animator.SetBool("GunFire", true);
        Instantiate(Bullet, FirePoint.position, FirePoint.rotation);
        Instantiate(SplashShoot, FirePoint.position, FirePoint.rotation);
       


    }
}
