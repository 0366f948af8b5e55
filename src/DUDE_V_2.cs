/*
 * Drives a side-view character from input. Update reads the axes and ground contact, FixedUpdate
 * applies horizontal force through moveCharacter, and jumps and facing flips act on the
 * Rigidbody2D and transform directly. The direction field carries input from Update to
 * FixedUpdate. dudemove latches true on the first horizontal input and is not cleared after Start.
 */
using System;
using UnityEngine;

public class DUDE_V_2 : MonoBehaviour
{
    public Vector2 direction;
    public bool TakeGun = false;
    public bool dudemove = false;

    [Header("Horisontal Movement")]
    public float MoveSpeed = 100f;
    public bool FacingRight = true;
    [Header("Phisics")]
    public float MaxSpeed = 7f;
    public float MaxFallSpeed = 3f;
    [Header("Components")]
    public Rigidbody2D rb;
    public LayerMask groundLayer;

    [Header("Collision")]
    public bool onGround;
    public Animator Animator;

    void Start()
    {
        TakeGun = false; // поставить пистолет просто как рудимент
        dudemove = false;
    }

    void Update()
    {
        // Casts 2.6 units straight down from the pivot against groundLayer only; a jump needs this
        // ray to hit.
        onGround = Physics2D.Raycast(transform.position, Vector2.down, 2.6f, groundLayer) != false;
        if (Input.GetButtonDown("Jump"))
        {
            if (onGround)
            {
                Jump();
            }
        }
        // Horizontal input is read raw, without smoothing, while vertical input goes through the
        // smoothed axis.
        direction = new Vector2(Input.GetAxisRaw("Horizontal"), Input.GetAxis("Vertical"));
        Animator.SetFloat("Speed", Math.Abs(direction.x));
        if (Math.Abs(direction.x) > 0.01)
        {
            dudemove = true;
        }
        if (Input.GetButtonDown("Jump"))
        {
            if (onGround)
            {
                Jump();
            }
        }

        if (Input.GetButtonDown("Fire3"))
        {
            TakeGun = !TakeGun;
            Animator.SetBool("TakeGun", TakeGun);
        }
    }

    void FixedUpdate() { moveCharacter(direction.x); }
    private void moveCharacter(float Horizontal)
    {
        rb.AddForce(Vector2.right * Horizontal * MoveSpeed);
        // Over MaxSpeed the velocity is set back to MaxSpeed in the current sign, so the force
        // cannot push past full speed.
        if (Mathf.Abs(rb.velocity.x) > MaxSpeed)
        {
            rb.velocity = new Vector2(Mathf.Sign(rb.velocity.x) * MaxSpeed, rb.velocity.y);
        }

        if ((Horizontal > 0 && !FacingRight) || (Horizontal < 0 && FacingRight))
        {
            Flip();
        }
    }
    private void Jump()
    {
        // Vertical velocity is zeroed first, so each jump starts from the same 7-unit impulse
        // whether the body was rising or falling.
        rb.velocity = new Vector2(rb.velocity.x, 0);
        rb.AddForce(Vector2.up * 7, ForceMode2D.Impulse);
    }
    private void Flip()
    {
        FacingRight = !FacingRight;
        // Facing is set as a 180-degree Y rotation rather than a negative scale, so child
        // transforms turn along with the body.
        transform.rotation = Quaternion.Euler(0, FacingRight ? 0 : 180, 0);
    }
}
