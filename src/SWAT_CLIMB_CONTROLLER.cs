/*
 * Reads horizontal input every frame, feeds it to the Animator, and turns it into a physics force
 * in FixedUpdate. Movement happens only while CanMove is true, and Walk is the method in this
 * class that sets it. The character faces a direction by rotating 180° around Y rather than by
 * scaling.
 */
using UnityEngine;

public class SWAT_CLIMB_CONTROLLER : MonoBehaviour {

	[Header("Components")]
	public Rigidbody2D rb;
	[Header("Collision")]
	public bool CanMove;
	[Header("Phisics")]
	public float MoveSpeed = 65f;
	public float MaxSpeed = 7f;
	public bool FacingRight;
	public Vector2 direction;
	public float vSpeed;
	[Header("Sounds")]
	public AudioSource STEP;


void Start(){
		vSpeed = 0;
		FacingRight = true;
}

	// Update is called once per frame
	void Update () {
	    // Direction
        direction = new Vector2(Input.GetAxisRaw("Horizontal"), 0);
        // Speed takes the magnitude of the input (0 or 1 with raw input), while Direction keeps
        // its sign so the Animator can tell left from right.
        GetComponent<Animator>().SetFloat("Speed", Mathf.Abs(direction.x));
        GetComponent<Animator>().SetFloat("Direction", Input.GetAxisRaw("Horizontal"));
	}

	void FixedUpdate()
    {
        if(CanMove) // CAN MOVE
        {
            moveCharacter(direction.x);
        }
    }

    void moveCharacter(float Horizontal)
    {
        // The force is added on every physics step and nothing here caps the speed. For example,
        // input -1 with MoveSpeed 65 pushes with -65 per step.
        rb.AddForce(Vector2.right * Horizontal * MoveSpeed);

        // Turning only happens below MaxSpeed, so the character can't turn around while it is
        // moving faster than that.
        if(Mathf.Abs(rb.velocity.x) < MaxSpeed)
        {
            if ((Horizontal > 0 && !FacingRight) || (Horizontal < 0 && FacingRight))
            {
                Flip();
            }
        }
    }

 	public void Flip() // Flip: FUNCTION
    {
        FacingRight = !FacingRight;
        transform.rotation = Quaternion.Euler(0f, FacingRight ? 0 : 180, 0f);
    }

    void Walk()
      {
      GetComponent<Animator>().SetBool("IDLE", true);
      CanMove = true;
      }
}
