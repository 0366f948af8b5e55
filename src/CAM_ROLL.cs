/*
 * While GO is set, moves this body left at speed units per second and keeps its vertical velocity.
 * Touching an object tagged Finish hides SHIFTY_FRONT and sets PlayerIsHere on the linked speaker.
 * Touching one tagged Respawn halts the body.
 */
using UnityEngine;

public class CAM_ROLL : MonoBehaviour
{
    public Rigidbody2D rb;

    public int speed = 2;
    public bool GO;

    public GameObject SHIFTY_FRONT;

    public MR_SHIFTY_SPEAK _SPEAK;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(GO)
        {
            rb.velocity = new Vector2(-1 * speed, rb.velocity.y);
        }
    }

    void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.CompareTag("Finish"))
        {
            SHIFTY_FRONT.SetActive(false);
            _SPEAK.PlayerIsHere = true;
        }

        if (TalkInfo.CompareTag("Respawn"))
        {
            GO = false;
            rb.velocity = new Vector2(0,0);
        }
    }
}
