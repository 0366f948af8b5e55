using UnityEngine;
using Cinemachine;

public class CamZOOMER : MonoBehaviour
{
    public GameObject CAMERA;
    CinemachineVirtualCamera CAM;
    // Start is called before the first frame update
    void Start()
    {
       
         CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();
         // The lens starts at 60 here, so Update narrows it to 54 over 300 frames at 0.02 per
         // frame.
         CAM.m_Lens.FieldOfView = 60;
        
    }

    // Update is called once per frame
    void Update()
    {
        if (CAM.m_Lens.FieldOfView > 54)
        {
            // The step is per frame, not per second, so zoom speed follows the frame rate.
            CAM.m_Lens.FieldOfView = CAM.m_Lens.FieldOfView - 0.02f;
        }


    }
}
