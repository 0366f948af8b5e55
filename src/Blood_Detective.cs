/*
 * Shoot spawns the SplashShoot prefab at FirePoint's position and rotation and plays the shot
 * sound.
 */
using UnityEngine;

public class Blood_Detective : MonoBehaviour
{

    public Transform FirePoint;

    public GameObject SplashShoot;

    [Header("Sounds")]
    public AudioSource SHOOT;

     void Start()
    {
         
     }

    void Update()
    {
        
    }

     void Shoot()
    {
        Instantiate(SplashShoot,FirePoint.position, FirePoint.rotation);
        SHOOT.Play();
    }
}
