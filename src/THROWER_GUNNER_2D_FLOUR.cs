/*
 * On start it enables IMPULSER, plays the shot sound and spawns SplashShoot at FirePoint.
 * CamToPlayer points the virtual camera at CAM_POSITION and emits 100 smoke particles on every
 * call, but activates SWAT_BEEN_SHOOTED only on the first. desrtoy hides the sprite and destroys
 * this object.
 */
using UnityEngine;
using Cinemachine;


public class THROWER_GUNNER_2D_FLOUR : MonoBehaviour
{
    private CinemachineVirtualCamera CAM;
    private bool LetsGO = true;
    public GameObject CAMERA;
    public GameObject SplashShoot;
    public Transform FirePoint;
    public GameObject CAM_POSITION;
    public GameObject SWAT_BEEN_SHOOTED;
    public ParticleSystem WHITE_SMOKE;
    public GameObject IMPULSER;
    [Header("Sounds")]
    public AudioSource ShootingSound;
    void Start()
    {
        IMPULSER.SetActive(true);
        // Cached once here for CamToPlayer to use.
        CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();
        ShootingSound.Play();
        Instantiate(SplashShoot, FirePoint.position, FirePoint.rotation);
    }

    // Update is called once per frame
    void Update()
    {
       
        
    }
    private void CamToPlayer()
    {
        if (LetsGO == true)
        {
            SWAT_BEEN_SHOOTED.SetActive(true);
        }
        // Unlike the activation above, this runs on every call.
        CAM.Follow = CAM_POSITION.transform;
        WHITE_SMOKE.Emit(100);
        LetsGO = false;
    }

    private void desrtoy()
    {
        GetComponent<SpriteRenderer>().enabled = false;
        Destroy(gameObject);
    }
}
