/*
 * Moves a 2D character from horizontal input. Update reads the raw axis and sends its absolute
 * value to the Animator's Speed. While CanMove is true, FixedUpdate pushes the Rigidbody2D with a
 * force and turns the character to face the input. Walk plays the step sound.
 */
using UnityEngine;

public class WALKER_CONTROLLER : MonoBehaviour
{
    [Header("Components")]
    public float MoveSpeed = 65f;
    [Header("Phisics")]
    public float MaxSpeed = 7f;
    public Rigidbody2D rb;
    public bool CanMove;
    public bool FacingRight;
    public Vector2 direction;
    [Header("Collision")]
    public bool onGround;
    public Animator Animator;
    public LayerMask groundLayer;
    public float vSpeed;

    [Header("Sounds")]
    public AudioSource STEP;

    // Start is called before the first frame update
    void Start()
    {
        vSpeed = 0f;
        FacingRight = true;
       
    }

    // Update is called once per frame
    void Update()
    {

        direction = new Vector2(Input.GetAxisRaw("Horizontal"), 0);
        Animator.SetFloat("Speed", System.Math.Abs(direction.x));


    }

    // PhisicsCheck
    void FixedUpdate()
    {

        if (CanMove == true)
            moveCharacter(direction.x);
    }

    // CharacterMover
    void moveCharacter(float Horizontal)
    {
        // This applies force, not velocity, so speed builds up over time; input 1 with MoveSpeed
        // 65 adds 65 units of force per physics step.
        rb.AddForce(Vector2.right * Horizontal * MoveSpeed);

        // MaxSpeed does not cap velocity here; it only gates turning, which happens only while the
        // x speed is below 7.
        if (Mathf.Abs(rb.velocity.x) < MaxSpeed)
        {
            // && binds tighter than ||, so this reads as right input while facing left, or left
            // input while facing right.
            if (Horizontal > 0 && !FacingRight || Horizontal < 0 && FacingRight)
            {
                Flip();
            }

        }
    }
    public void Flip()
    {

        FacingRight = !FacingRight;

        // Facing is done by a 180-degree turn about Y, which also turns any child transforms.
        transform.rotation = Quaternion.Euler(0, (FacingRight) ? 0 : 180, 0);

    }

    void Walk()
    {
        STEP.Play();
    }
}
