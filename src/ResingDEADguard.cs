/*
 * Drives a dead guard that walks and leaps at the player. A 2-unit ray ahead turns it at "Flipper"
 * objects and pushes it at WalkSpeed while a "Mover" is ahead and it has not jumped. The player
 * entering its trigger starts the jump animation, and FinishJump then sets isjumped. Update then
 * plays the eat animation with blood if PlayerIsInyHands, or resets the guard to walk.
 */
using UnityEngine;

public class ResingDEADguard : MonoBehaviour
{

    public bool FacingRight;
    public GameObject DeadGuardGFX;
    public GameObject StartPoint;
    private Vector2 Distance;

    public ParticleSystem BloodFant;

    public Enemy2 enemy2;

    public bool PlayerIsInyHands;

    private float WalkSpeed;
    private int Flip_Check;

    public Rigidbody2D rb;

    public bool isjumped;
    private bool StartJump;

    public bool dontrun;

    void Start()
    {

        StartJump = false;
        isjumped = false;
        FacingRight = true;
        Distance = Vector2.right;
        WalkSpeed = 7; 
        Flip_Check = 1;
    }

    void Update()
    {
        // The third argument is the ray length (2 units) along the current facing.
        RaycastHit2D[] hit = Physics2D.RaycastAll(StartPoint.transform.position, Distance, 2);
        Debug.DrawRay(StartPoint.transform.position, Distance * 2f, Color.blue);

        for (int i = 0; i < hit.Length; i++)
        {
            if (hit[i].collider.name == "Flipper_GUARD" || hit[i].collider.CompareTag("Flipper"))
            {

                Flip();
            }

            if (hit[i].collider.CompareTag("Mover") && !isjumped)
            {

                // Flip_Check gives the sign of the speed: +1 gives 7 to the right, −1 gives 7 to
                // the left.
                rb.velocity = new Vector2(Flip_Check * WalkSpeed, rb.velocity.y);

            }

        }

        if (isjumped && PlayerIsInyHands)
        {
            this.DeadGuardGFX.GetComponent<Animator>().SetBool("Jump", false);
            this.DeadGuardGFX.GetComponent<Animator>().SetBool("Eat", true);
            rb.velocity = new Vector2(0, 0);
            BloodFant.Play();
        }
        else if(isjumped && !PlayerIsInyHands)
        {
            this.DeadGuardGFX.GetComponent<Animator>().SetBool("Jump", false);
            this.DeadGuardGFX.GetComponent<Animator>().SetBool("Stand", true);
            // Stand is set and cleared in the same frame.
            this.DeadGuardGFX.GetComponent<Animator>().SetBool("Stand", false);
            isjumped = false;
        }

        // dontrun overrides Stand every frame, after the jump handling above.
        if(dontrun)
        this.DeadGuardGFX.GetComponent<Animator>().SetBool("Stand", true);
        else if(!dontrun)
        this.DeadGuardGFX.GetComponent<Animator>().SetBool("Stand", false);



    }

    /// <summary>
    /// A 180° turn about y mirrors the guard. Flip_Check is read before it is negated, so the ray
    /// follows the new facing: with Flip_Check 1 the ray turns left and Flip_Check becomes −1.
    /// </summary>
    public void Flip()

    {
        FacingRight = !FacingRight; 
        transform.rotation = Quaternion.Euler(0, FacingRight ? 0 : 180, 0);

        if (Flip_Check > 0)
        {
            Distance = Vector2.left;
        }

        if (Flip_Check < 0)
        {
            Distance = Vector2.right;
        }

        Flip_Check *= -1;
    }

    private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        // A jump starts only when the guard is on the ground and enemy2 reports it alive.
        if(TalkInfo.name == "DUDE" && isjumped == false && enemy2.guardisdead == false)
        {
            this.DeadGuardGFX.GetComponent<Animator>().SetBool("Jump", true);
            StartJump = true;
        }
    }

    void FinishJump()
    {
        isjumped = true;
    }

}
