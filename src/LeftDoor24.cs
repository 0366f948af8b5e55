/*
 * Slides a door left when E is pressed while Player.WeTalking is set and the door has not opened
 * yet, and stops it once it passes LeftDorPoint. Once DialogManager reports EndConversation, the
 * door slides back right to its starting x. DoorIsOpened stays true after the first opening and is
 * what DialogSystem watches to begin its dialog. The closing flag only makes the closing sound
 * play once.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeftDoor24 : MonoBehaviour
{
    public GameObject LeftDorPoint;
    public Rigidbody2D LEFTDOOR;
    public bool DoorIsOpened;

    public DialogManager dialogManager;

    public float StartPosition;

    public PlayerMovement Player;

    [Header("Sounds")]
    public AudioSource DoorSound;
    public AudioSource DoorSound2;
    void Start()
    {
        DoorIsOpened = false;
        StartPosition = transform.position.x;
    }

    // Update is called once per frame
    void Update()
    {
        void OpentheDoor24() // скорость двери
        {
            // Sets a speed of 1.2 to the left; Mathf.Sign returns 1 for zero, so a door at rest
            // gets a velocity of -1.2.
            LEFTDOOR.velocity = new Vector2((Mathf.Sign(LEFTDOOR.velocity.x) * -1.2f), LEFTDOOR.velocity.y);
            DoorIsOpened = true;
        }

        if (Input.GetKeyDown(KeyCode.E) && !DoorIsOpened && Player.WeTalking) // открытие двери
        {
            OpentheDoor24();
            DoorSound.Play();
        }
        if (transform.position.x < LeftDorPoint.transform.position.x) // остановка двери
        {
            LEFTDOOR.velocity = new Vector2(0, 0);
            DoorSound.Stop();
        }
        
        if (dialogManager.EndConversation)
        {
            LEFTDOOR.velocity = new Vector2(1, LEFTDOOR.velocity.y);
            if (!closing)
            {
                closing = true;
                DoorSound2.Play();
            }
            // StartPosition is the x recorded in Start, so the door stops once it has moved back
            // slightly past its original place.
            if (transform.position.x > StartPosition)
            {
                LEFTDOOR.velocity = new Vector2(0, 0);
                DoorSound2.Stop();
            }

        }

    }
    bool closing;

}
