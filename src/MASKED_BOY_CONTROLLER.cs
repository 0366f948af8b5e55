/*
 * Moves a character from the horizontal input axis. Update samples the raw axis and passes its
 * absolute value to the Animator's Speed. FixedUpdate pushes the body with a force while CanMove
 * is set, and Walk plays a step sound.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Rendering;
using Random = System.Random;
using UnityEngine.Video;

public class MASKED_BOY_CONTROLLER : MonoBehaviour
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

    public float vSpeed = 0;
    [Header("Sounds")]
    public AudioSource STEP;
    // Start is called before the first frame update
    void Start()
    {
        vSpeed = 0;
        FacingRight = true;
        CanMove = true;
    }

    // Update is called once per frame
    void Update()
    {
        direction = new Vector2(Input.GetAxisRaw("Horizontal"), 0f);
        Animator.SetFloat("Speed", Mathf.Abs(direction.x));
    }

    private void FixedUpdate()
    {
        if (CanMove)
        {
            moveCharacter(direction.x);
        }
    }

    private void moveCharacter(float Horizontal)
    {
        rb.AddForce(Vector2.right * Horizontal * MoveSpeed);
        // MaxSpeed does not cap the force; it only allows a turn while horizontal speed is below
        // it. A flip happens when the input sign matches the facing flag: right input with
        // FacingRight true flips it to false at rotation 180, so this flag ends opposite to the
        // input, unlike MASKED_GIRL_CONTROLLER.
        if (Mathf.Abs(rb.velocity.x) < MaxSpeed)
        {
            if (Horizontal < 0f && FacingRight == false || Horizontal > 0f && FacingRight == true)
            {
                Flip();
            }
        }
    }


    public void Flip()
    {
        FacingRight = !FacingRight;
        transform.rotation = Quaternion.Euler(0, FacingRight ? 0 : 180, 0);
    }
    
    private void Walk()
    {
        STEP.Play();
    }
}
