/*
 * Runs a moving shot. The camera follows MEEE and the body starts moving left after 3 s. Touching
 * "Finish" stops the left move, starts a downward move at the same speed and starts zooming the
 * camera in. Touching "Flipper" stops both moves. Update applies every active motion each frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Cinemachine;

public class ROLLER_TO_POINT_2 : MonoBehaviour
{
    private CinemachineVirtualCamera CAM;
    public GameObject CAMERA;
    public Rigidbody2D rb;
    public int speed = 2;
    public bool GO;
    public bool GO2;
    public bool GOCAMERA;
    public GameObject NEXT_SCENE;
    public GameObject CURRENT_SCENE;
    public GameObject MEEE;
    void Start()
    {
        CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();
        // Movement starts only after this 3 s delay, because GO is false until Beginner finishes.
        StartCoroutine(Beginner());
        CAM.Follow = MEEE.transform;
    }
    void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.CompareTag("Finish"))
        {
            GO = false;
            rb.velocity = new Vector2(0, 0);
            // GO2 turns the path from leftward to downward; GO is cleared on the same contact so
            // the two moves do not combine.
            GO2 = true;
            GOCAMERA = true;
        }
        if (TalkInfo.CompareTag("Flipper"))
        {
            GO = false;
            GO2 = false;
            rb.velocity = new Vector2(0, 0);
        }
    }
    IEnumerator Starter()
    {
        yield return new WaitForSeconds(3f);

        NEXT_SCENE.SetActive(true);
        Destroy(CURRENT_SCENE);
    }
    IEnumerator Beginner()
    {
        yield return new WaitForSeconds(3f);
        GO = true;
    }
    void Update()
    {
        if (GO)
        {
            rb.velocity = new Vector2(-1 * speed, rb.velocity.y);

        }
        if (GO2)
        {
            rb.velocity = new Vector2(rb.velocity.x, -1 * speed);

        }
        if (GOCAMERA && CAM.m_Lens.OrthographicSize > 1)
        {
            // The lens shrinks 0.0027 per frame, not per second, so zoom speed depends on frame
            // rate. At 60 fps that is about 0.16 units per second. It stops once the size is 1 or
            // less.
            CAM.m_Lens.OrthographicSize -= 0.0027f;
        }

        if (CAM.m_Lens.FieldOfView <= 1)
        {
            GOCAMERA = false;
        }


    }
}
