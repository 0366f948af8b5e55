/*
 * Moves a character horizontally from the Horizontal input axis. Update reads the raw axis and
 * feeds its magnitude to the Speed animator parameter. FixedUpdate, only while CanMove is true,
 * pushes the Rigidbody2D with a force equal to the axis times MoveSpeed. Flip() turns the sprite
 * by rotating 180 degrees about Y.
 */
using UnityEngine;

public class QUEEN_CONTROLLER : MonoBehaviour
{
    public Rigidbody2D rb;
    public bool CanMove;
    public bool FacingRight;
    public Vector2 direction;

    [Header("Components")]
    public float MoveSpeed = 65f;

    [Header("Phisics")]
    public float MaxSpeed = 7f;

    [Header("Collision")]
    public bool onGround;
    public Animator Animator;
    public LayerMask groundLayer;
    public float vSpeed;

    [Header("Sounds")]
    public AudioSource STEP;

    void Start()
    {
        vSpeed = 0f;
        FacingRight = false;
    }

    void Update()
    {
        direction = new Vector2(Input.GetAxisRaw("Horizontal"), 0f);
        Animator.SetFloat("Speed", System.Math.Abs(direction.x));
    }

    void FixedUpdate()
    {
        if (CanMove)
        {
            moveCharacter(direction.x);
        }
    }

    void moveCharacter(float Horizontal)
    {
        rb.AddForce(Vector2.right * Horizontal * MoveSpeed);
        // The force is applied every step regardless of speed; MaxSpeed (7 by default) only gates
        // whether facing is updated.
        if (Mathf.Abs(rb.velocity.x) < MaxSpeed)
        {
            // The sprite flips when the input sign agrees with FacingRight: for example,
            // Horizontal 1 with FacingRight true turns the flag false and rotates to 180 degrees.
            if (Horizontal > 0f && FacingRight || Horizontal < 0f && !FacingRight)
            {
                Flip();
            }
        }
    }

    public void Flip()
    {
        FacingRight = !FacingRight;
        transform.rotation = Quaternion.Euler(0f, FacingRight ? 0 : 180, 0f);
    }

    void Walk()
    {
        STEP.Play();
    }
}
