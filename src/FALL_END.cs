/*
 * Cam_To_Dead runs once because of GO: it hides this sprite, swaps in the dead thrower and its
 * music, disables the shooter and Group_HELL, and zooms the camera in on THROWER_HEAD. After that,
 * Update widens the field of view each frame and activates SWAT_GUNNER once along the way.
 */
using UnityEngine;
using Cinemachine;


public class FALL_END : MonoBehaviour
{
    CinemachineVirtualCamera CAM;
    public GameObject CAMERA;
    public GameObject THROWER_HEAD;
    public GameObject Dead_Thrower;
    public GameObject Thrower_Shooter;
    public GameObject SWAT_GUNNER;
    public GameObject Group_HELL;
    private bool DOTHECAMROLL;
    private bool Gunner = true;
    public GameObject DEAD_MUSIC;
    private bool GO = true;


    // Start is called before the first frame update
    void Start()
    {
        CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();
    }

    // Update is called once per frame
    void Update()
    {
        if(DOTHECAMROLL)
        {
            if(CAM.m_Lens.FieldOfView < 80)
            {
                // The step is per frame, not per second: starting from 15, the lens passes 60
                // after about 563 frames and stops near 80 after about 813.
                CAM.m_Lens.FieldOfView = CAM.m_Lens.FieldOfView + 0.08f;
            }
            if(CAM.m_Lens.FieldOfView >= 60 && Gunner)
            {
                SWAT_GUNNER.SetActive(true);
                Gunner = false;
            }
        }
    }
    void Cam_To_Dead()
    {
        if(GO)
        {
            GetComponent<SpriteRenderer>().enabled = false;
            Dead_Thrower.SetActive(true);
            DEAD_MUSIC.SetActive(true);
            Thrower_Shooter.SetActive(false);
            Group_HELL.SetActive(false);
            CAM.m_Lens.FieldOfView = 15;
            CAM.Follow = THROWER_HEAD.transform;
            DOTHECAMROLL = true;
            GO = false;
        }
        
    }
}
