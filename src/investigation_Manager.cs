/*
 * Sets the virtual camera's orthographic size to 8, then shrinks it 0.001 per frame until it
 * reaches 5, which takes 3000 frames or about 50 seconds at 60 fps.
 */
using Cinemachine;
using UnityEngine;
using UnityEngine.Rendering.Universal;

public class investigation_Manager : MonoBehaviour
{
    public GameObject CAMERA;
    CinemachineVirtualCamera CAM;
    void Start()
    {
        CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();

        CAM.m_Lens.OrthographicSize = 8f;
    }

    void Update()
    {

        if(CAM.m_Lens.OrthographicSize > 5f)
            {
                CAM.m_Lens.OrthographicSize = CAM.m_Lens.OrthographicSize - 0.001f;
            }
    }
}
