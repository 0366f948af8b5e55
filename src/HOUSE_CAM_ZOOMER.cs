using Cinemachine;
using UnityEngine;

public class HOUSE_CAM_ZOOMER : MonoBehaviour
{
    public GameObject CAMERA;
    private CinemachineVirtualCamera CAM;
    // Start is called before the first frame update
    void Start()
    {
        CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();
    }

    // Update is called once per frame
    void Update()
    {
        // Adds 0.1 to the field of view per frame rather than per second, so the zoom speed
        // depends on the frame rate; it stops once the value reaches 111.
        if (CAM.m_Lens.FieldOfView < 111)
        {
            CAM.m_Lens.FieldOfView=CAM.m_Lens.FieldOfView+0.1f;
        }
    }
}
