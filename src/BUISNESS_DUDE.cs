/*
 * Moves a player-controlled walker. Update reads raw horizontal input and passes its size to the
 * Animator's Speed. While CanMove is set, FixedUpdate pushes the Rigidbody2D with a force and
 * turns the body toward the input. Walk plays a footstep, and Turned sets the Turned flag and
 * shows the closing text.
 */
using System;
using UnityEngine;

public class BUISNESS_DUDE : MonoBehaviour
{

    [Header("Components")]
    public float MoveSpeed;
    public Rigidbody2D rb;
    public bool CanMove;
    public bool FacingRight;
    public Vector2 direction;
    

    [Header("Phisics")]
    public float MaxSpeed = 7f;

    [Header("Collision")]
    public bool onGround;
    public Animator Animator;
    public LayerMask groundLayer;

    public float vSpeed;
 
    [Header("Sounds")]
    public AudioSource STEP;

    public GameObject FIN_GIRL_TEXT;

    void Start()
    {
        vSpeed = 0;
        FacingRight = false;
        
    }

    void Update()
    {

         direction = new Vector2( Input.GetAxisRaw("Horizontal"), 0);
         
         Animator.SetFloat("Speed", Math.Abs(direction.x));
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
         if(Mathf.Abs(rb.velocity.x) < MaxSpeed) 
         {
             // Flips on positive input while FacingRight is true, or on negative input while it is
             // false, and only below MaxSpeed; moving right therefore ends with FacingRight false
             // and a 180° rotation.
             if((Horizontal > 0 && FacingRight) || (Horizontal < 0 && !FacingRight)) 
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

    void Walk()
    {
          STEP.Play();
    }

    void Turned()
    {
       GetComponent<Animator>().SetBool("Turned", true);
       FIN_GIRL_TEXT.SetActive(true);
    }
}
