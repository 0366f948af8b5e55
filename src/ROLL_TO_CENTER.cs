/*
 * Sets the camera to orthographic size 5 and makes it follow ME. Every frame after that, it slowly
 * zooms out, and moves the body while GO is set until it touches a "Finish" trigger.
 */
using UnityEngine;
using Cinemachine;

public class ROLL_TO_CENTER : MonoBehaviour
{
    private CinemachineVirtualCamera CAM;
    public GameObject CAMERA;

    public Rigidbody2D rb;
    /// <summary>
    /// With the default of -1, the velocity -1 * speed comes out as +1, so the body moves right at
    /// 1 unit per second.
    /// </summary>
    public int speed = -1;
    public bool GO;
   


    public GameObject ME;
    void Start()
    {
        CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();
        CAM.m_Lens.OrthographicSize = 5;
        CAM.m_Follow = ME.transform;
    }
    void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.CompareTag("Finish"))
        {
            GO = false;
            rb.velocity = new Vector2(0, 0);
           
        }
       
    }
    void Update()
    {
        if (GO)
        {
            rb.velocity = new Vector2(-1 * speed, rb.velocity.y);

        }
        if (CAM.m_Lens.OrthographicSize < 8)
        {
            // The lens grows 0.0015 per frame from 5 up to 8, which takes 2000 frames, about 33 s
            // at 60 fps. The rate depends on frame rate.
            CAM.m_Lens.OrthographicSize += 0.0015f;
        }


    }
}
