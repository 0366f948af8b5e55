/*
 * Widens the virtual camera's field of view once the player enters this trigger, adding 0.3 per
 * frame until it reaches 96. It then destroys this object, so the zoom runs only once.
 */
using UnityEngine;
using Cinemachine;

public class CAM_100 : MonoBehaviour
{
    CinemachineVirtualCamera CAM;
    public GameObject CAMERA;

    private bool DoZOOM;

    // Start is called before the first frame update
    void Start()
    {
        CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();
    }

    // Update is called once per frame
    void Update()
    {
        if (DoZOOM)
        {
            // The step is per frame, not per second. Starting from 60, reaching 96 takes 120
            // frames.
            if (CAM.m_Lens.FieldOfView < 96f)
            {
                CAM.m_Lens.FieldOfView = CAM.m_Lens.FieldOfView + 0.3f;
            }

            if (CAM.m_Lens.FieldOfView >= 96f)
            {
                DoZOOM = false;
                desrtoy();
            }
        }
    }

    void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.CompareTag("Player"))
        {
            DoZOOM = true;
        }
    }

    void desrtoy()
    {
        Destroy(this.gameObject);
    }
}
