/*
 * Shoot plays the gun sound and the GunFire animation, spawns a SplashShoot at FirePoint and sets
 * DoZOOM. Update then widens the camera's field of view until it reaches 80. After that, desrtoy
 * points the camera at CAM_POSITION, sets reader.DOIT and destroys this object. The remaining
 * methods are one-shot helpers for the camera target, hiding the sprite and the reload sound.
 */
using UnityEngine;
using Cinemachine;

public class Thrower_Gunner : MonoBehaviour
{

    private CinemachineVirtualCamera CAM;
    public GameObject CAMERA;
    public GameObject SplashShoot;
    public Transform FirePoint;
    public GameObject CAM_POSITION;
    private bool LetsGO = true;

    private bool RE = true;
    public READER_TEXT reader;
    [Header("Sounds")]
    public AudioSource ShootingSound;

    public AudioSource RELOAD;

    private bool DoZOOM;
    // Start is called before the first frame update
    void Start()
    {
        CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();
    }

    // Update is called once per frame
    void Update()
    {
        if(DoZOOM){
            if (CAM.m_Lens.FieldOfView < 80){
            // The step is per frame, not per second: from 60 it takes about 67 frames to reach 80.
            CAM.m_Lens.FieldOfView = CAM.m_Lens.FieldOfView + 0.3f;
            }
            if (CAM.m_Lens.FieldOfView >= 80){
                DoZOOM = false;
                desrtoy();
            }
        }
        
    }
    void Shoot(){
        
        ShootingSound.Play();
        GetComponent<Animator>().SetBool("GunFire", true);
        Instantiate(SplashShoot, FirePoint.position, FirePoint.rotation);
        DoZOOM = true;
       
    }
    void CamToPlayer(){
        if(LetsGO){
            CAM.Follow = CAM_POSITION.transform;
        }
        LetsGO = false;
       

    }
    void desrtoy(){
        CAM.Follow = CAM_POSITION.transform;
        reader.DOIT = true;
        Destroy(gameObject);
    }
    void disapear(){
        GetComponent<SpriteRenderer>().enabled = false;
    }
    void RELOADING(){
        if (RE){
            RELOAD.Play();
            RE = false;
        }
    }
}
