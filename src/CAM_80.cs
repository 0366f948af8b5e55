/*
 * Narrows the virtual camera's field of view toward 80, by 0.3 per frame, once the player enters
 * this trigger. This object is not destroyed, so a later entry sets DoZOOM again.
 */
using UnityEngine;
using Cinemachine;

public class CAM_80 : MonoBehaviour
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
            // The last step can pass the limit. From 80.2, subtracting 0.3 gives 79.9, and the
            // next check then clears the flag.
            if (CAM.m_Lens.FieldOfView > 80f)
            {
                CAM.m_Lens.FieldOfView = CAM.m_Lens.FieldOfView - 0.3f;
            }

            if (CAM.m_Lens.FieldOfView <= 80f)
            {
                DoZOOM = false;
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
