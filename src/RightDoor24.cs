/*
 * Slides a door open with E while the player is in a conversation, and slides it back once
 * DialogManager reports the conversation has ended. The door moves right until it passes
 * RightDorPoint and returns left until it passes the x position recorded at Start. DoorisOpened is
 * never reset, so it opens only once.
 */
using UnityEngine;

public class RightDoor24 : MonoBehaviour
{
    public GameObject RightDorPoint;
    public Rigidbody2D RIGHTDOOR;
    public DialogManager dialogManager;
    public float StartPosition;
    public bool DoorisOpened;
    public PlayerMovement Player;

    // Start is called before the first frame update
    void Start()
    {
        DoorisOpened = false;
        
        StartPosition = RIGHTDOOR.transform.position.x;
    }

    // Update is called once per frame
    void Update()
    {

        void OpentheDoor24()
        {
            // Mathf.Sign returns 1 for 0, so a door at rest starts moving right at 1.2.
            RIGHTDOOR.velocity = new Vector2(Mathf.Sign(RIGHTDOOR.velocity.x) * 1.2f, RIGHTDOOR.velocity.y);
            DoorisOpened = true;
        }

        if (Input.GetKeyDown(KeyCode.E) && DoorisOpened == false && Player.WeTalking == true)
        {
            dialogManager.EndConversation = false;
            OpentheDoor24();
        }

        if(RIGHTDOOR.transform.position.x > RightDorPoint.transform.position.x)
        {
            RIGHTDOOR.velocity = new Vector2 (0, 0);
        }
        // The return is driven by EndConversation alone, which was set false on opening; velocity
        // -1 is reapplied each frame until the door is left of StartPosition.
        if (dialogManager.EndConversation == true)
        {
            
            RIGHTDOOR.velocity = new Vector2(-1, RIGHTDOOR.velocity.y);
            if (RIGHTDOOR.transform.position.x < StartPosition)
            {
                RIGHTDOOR.velocity = new Vector2(0, 0);
                Debug.Log("here");
            }
        }
    }
}
