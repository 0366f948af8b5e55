/*
 * Runs an elevator sequence. While the object named DUDE is inside this trigger, pressing E plays
 * the door sound and sets Elevator_ON. While that flag is on, each frame slides the doors apart
 * and lifts BloodGuard. Once the left door passes EndDorPoint_L, the flag turns off and both door
 * bodies stop.
 */
using UnityEngine;

public class Blood_Doors : MonoBehaviour
{
    public bool Elevator_ON;
    public Rigidbody2D LeftDoor;
    public Rigidbody2D RightDoor;

    public GameObject EndDorPoint_L;
    bool PlayerisHere;

    public Rigidbody2D BloodGuard;
    public GameObject BloodGuardG;

    [Header("Sounds")]
    public AudioSource DoorsSound;
    void Start()
    {
        Elevator_ON = false;
    }
 
    void Update()
    {
        if(Elevator_ON)
        {
            BloodGuardG.SetActive(true);
            // The left door moves right and the right door moves left at 0.5 units/s, each keeping
            // its vertical velocity.
            LeftDoor.velocity = new Vector2(0.5f, LeftDoor.velocity.y);
            RightDoor.velocity = new Vector2(-0.5f, RightDoor.velocity.y);
            BloodGuard.velocity = new Vector2(BloodGuard.velocity.x, 4f);
        }
        // This check runs every frame, even when the elevator is off. It also clears PlayerisHere,
        // so the player must enter the trigger again before E can restart the sequence.
        if(LeftDoor.transform.position.x > EndDorPoint_L.transform.position.x)
        {
            Elevator_ON = false;
            PlayerisHere = false;
            LeftDoor.velocity = new Vector2(0f, 0f);
            RightDoor.velocity = new Vector2(0f, 0f);
        }
        if(Input.GetKeyDown(KeyCode.E) & PlayerisHere == true)
        {
            DoorsSound.Play();
            Elevator_ON = true;
        }
    }

    void OnTriggerEnter2D(Collider2D Info)
    {
        if(Info.name == "DUDE")
        {
            PlayerisHere = true;
        }
    }
    void OnTriggerExit2D(Collider2D Info)
    {
        if (Info.name == "DUDE")
        {
            PlayerisHere = false;
        }
    }
}
