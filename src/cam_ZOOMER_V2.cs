/*
 * Slowly narrows a Cinemachine virtual camera's field of view while the SWAT_FRONT_TALK
 * conversation runs, then raises the SCREAMER animator's UP flag once END_TALK is set.
 */
using Cinemachine;
using UnityEngine;
using UnityEngine.Rendering.Universal;

public class cam_ZOOMER_V2 : MonoBehaviour
{
    public SWAT_FRONT_TALK _FRONT_TALK;
    public GameObject CAMERA;
    CinemachineVirtualCamera CAM;
    public GameObject SCREAMER;
    void Start()
    {
        CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();
    }

    // Update is called once per frame
    void Update()
    {
        if(CAM.m_Lens.FieldOfView > 50 && !_FRONT_TALK.END_TALK)
        {
          // Steps per frame rather than per second, so at 60 fps the view narrows about 0.48
          // degrees a second.
          CAM.m_Lens.FieldOfView =  CAM.m_Lens.FieldOfView - 0.008f;
        }

        if(_FRONT_TALK.END_TALK)
        {
           SCREAMER.GetComponent<Animator>().SetBool("UP", true);
        }
    }
}
