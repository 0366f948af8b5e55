/*
 * Shoot spawns a bullet at FirePoint and turns on both face lights. ShootEnd turns the lights off.
 * Neither method is called in this class.
 */
using UnityEngine;

public class SUPCOPLIEDOWN : MonoBehaviour
{
   
   public Transform FirePoint;
    public GameObject Bullet;
    public GameObject FaceLight;
    public GameObject FaceLight2;

    void Start()
    {
        
    }

    void Update()
    {
        
    }

     void Shoot()
    {
     Instantiate(Bullet,FirePoint.position,FirePoint.rotation);
     FaceLight.SetActive(true);
     FaceLight2.SetActive(true);
    }

    void ShootEnd()
   {
      FaceLight.SetActive(false);
      FaceLight2.SetActive(false);
   }

}
