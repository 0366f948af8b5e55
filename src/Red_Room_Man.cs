/*
 * Sets the virtual camera's field of view to 70 at start, then narrows it by 0.001 per frame until
 * it reaches 50.
 */
using UnityEngine;
using UnityEngine.Rendering.Universal;
using Cinemachine;

public class Red_Room_Man : MonoBehaviour
{
    public GameObject CAMERA;
    CinemachineVirtualCamera CAM;

    void Start()
    {
        CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();

        CAM.m_Lens.FieldOfView = 70;
    }

    void Update()
    {
        if (CAM.m_Lens.FieldOfView > 50)
        { CAM.m_Lens.FieldOfView = CAM.m_Lens.FieldOfView - (0.001f); }
    }
}
