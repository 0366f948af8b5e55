/*
 * Moves a rigidbody from raw horizontal input, read in Update and applied in FixedUpdate, and
 * drives the body and legs animators. Hiding on the linked PlayerMovement only switches the legs
 * animation. Direction is read before the early return, so movement continues while hiding.
 */
using UnityEngine;



public class MoveTEST : MonoBehaviour
{
    public float MoveSpeed = 10f;
    public float MaxSpeed = 1f;
    public bool FacingRight;

    public Rigidbody2D rb;
    public Vector2 direction;
    public float vSpeed;
    public Animator Animator;
    public GameObject Body;
    public GameObject Legs;

    public PlayerMovement Player;

    void Start()
    {
        
    }
    void Update()
    {
        direction = new Vector2(Input.GetAxisRaw("Horizontal"), 0);
        if (Player.isHidding == true)
        {
            Legs.GetComponent<Animator>().SetBool("Hidding", true);
            return;
        }
        Legs.GetComponent<Animator>().SetBool("Hidding", false);
    }
    void FixedUpdate()
    {
        moveCharacter(direction.x);


        // Обновляем параметр, который отвечает за анимацию бега
        Animator.SetFloat("Speed", Mathf.Abs(direction.x));
        if (direction.x != 0)
        {
            Body.GetComponent<Animator>().SetBool("Walk", true);
        }
        else
            Body.GetComponent<Animator>().SetBool("Walk", false);

    }

    private void moveCharacter(float Horizontal)
    {
        // Force scales with input times MoveSpeed. While |vx| is below MaxSpeed, x velocity is
        // overwritten with input times 1.5, so input 1 at vx 0.4 gives 1.5, and zero input stops
        // the body.
        rb.AddForce(Vector2.right * Horizontal * MoveSpeed);

        if (Mathf.Abs(rb.velocity.x) < MaxSpeed)
        {
            rb.velocity = new Vector2(Input.GetAxisRaw("Horizontal") * 1.5f, rb.velocity.y);
        }

        // Direction is 1 when moving the way FacingRight indicates, and -1 when moving the other
        // way or standing still.
        if (Horizontal > 0 && FacingRight || Horizontal < 0 && !FacingRight)
        {
            Legs.GetComponent<Animator>().SetFloat("Direction", 1); //Задает направления для анимаций передвижения 
        }
        else
            Legs.GetComponent<Animator>().SetFloat("Direction", -1);

    }

    public void Flip()
    {
        // Only applies FacingRight (0° faces right, 180° mirrors); the flag itself is not toggled
        // here.
        transform.rotation = Quaternion.Euler(0f, FacingRight ? 0 : 180, 0f);
    }

}
