/*
 * Produces one shot: a splash and a bullet spawn at FirePoint's position and rotation, 100 blood
 * particles burst, and both face lights switch on. The lights stay on until a separate ShootEnd
 * call turns them off.
 */
using UnityEngine;

public class CELL_MONSTER_1_1 : MonoBehaviour
{
    public Transform FirePoint;
    public GameObject SplashShoot;
    public GameObject Bullet;
    public ParticleSystem BloodFontan;
    public GameObject FaceLight;
    public GameObject FaceLight2;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void Shoot()
    {
        Instantiate(SplashShoot, FirePoint.position, FirePoint.rotation);
        Instantiate(Bullet, FirePoint.position, FirePoint.rotation);
        BloodFontan.Emit(100);
        FaceLight.SetActive(true);
        FaceLight2.SetActive(true);
    }

    void ShootEnd()
    {
        FaceLight.SetActive(false);
        FaceLight2.SetActive(false);
    }
}
