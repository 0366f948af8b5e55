/*
 * Update reads the horizontal input into direction and feeds the animator. FixedUpdate turns
 * direction into horizontal velocity while CanMove is true, and flips the character to face its
 * movement when outside the toilet.
 */
using UnityEngine;

public class FRESER_CONTROLLER : MonoBehaviour
{
    public Vector2 direction;
    public bool CanMove;
    public int Speed;
    public bool FacingRight = true;
    public Animator Animator;
    public bool inTOILET;
    // Start is called before the first frame update
    void Start()
    {
        CanMove = true;
    }

    // Update is called once per frame
    void Update()
    {
        direction = new Vector2(Input.GetAxisRaw("Horizontal"), 0f);
        Animator.SetFloat("Speed", System.Math.Abs(direction.x));
        GetComponent<Animator>().SetFloat("Direction", Input.GetAxisRaw("Horizontal"));
        // Both branches set Speed to 2; only the "Corridor" animator flag differs, and it is true
        // outside the toilet.
        if(!inTOILET)
        {
        GetComponent<Animator>().SetBool("Corridor", true);
        Speed = 2;
        }
        else if(inTOILET)
        {
        GetComponent<Animator>().SetBool("Corridor", false);
        Speed = 2;
        }
    }
    void FixedUpdate()
    {
      if(CanMove)
      {
        GetComponent<Rigidbody2D>().velocity = new Vector2 (direction.x * Speed, GetComponent<Rigidbody2D>().velocity.y);
      }   
         if(direction.x > 0f && !FacingRight && !inTOILET ||
        direction.x < 0f && FacingRight && !inTOILET)
        {
          Flip();
        }
    }
    public void Flip()
    {
      FacingRight = !FacingRight;
      // Facing left is a 180-degree turn about the Y axis, not a scale flip.
      transform.rotation = Quaternion.Euler(0f, FacingRight ? 0 : 180, 0f);
    }
}
