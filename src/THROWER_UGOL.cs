/*
 * Three methods drive a camera handoff. Player_Disable hides the player and turns on
 * UZ_UGLA_MISIC, and disapear only hides the sprite. GunnerActive hides the sprite, activates
 * Thrower_Gunner, narrows the field of view by 40, makes the camera follow CAM_POSITION and
 * destroys this object.
 */
using UnityEngine;
using Cinemachine;

public class THROWER_UGOL : MonoBehaviour
{
    private CinemachineVirtualCamera CAM;
    private bool LetsGo;
    public GameObject CAMERA;
    public GameObject CAM_POSITION;
    public GameObject Thrower_Gunner;
    public GameObject Player;
    public GameObject UZ_UGLA_MISIC;
    void Start()
    {
        CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void Player_Disable()
    {
        Player.SetActive(false);
        UZ_UGLA_MISIC.SetActive(true);
    }
    private void GunnerActive()
    {
        // A second call before Destroy takes effect at the end of the frame would narrow the view
        // by another 40; LetsGo blocks it.
        if (LetsGo == false)
        {
            GetComponent<SpriteRenderer>().enabled = false;
            this.Thrower_Gunner.SetActive(true);
            CAM.m_Lens.FieldOfView = CAM.m_Lens.FieldOfView - 40;
            CAM.Follow = CAM_POSITION.transform;
            LetsGo = true;
            Destroy(gameObject);
        }

    }

    private void disapear()
    {
        GetComponent<SpriteRenderer>().enabled = false;
    }
}
