/*
 * Moves a hipster enemy by casting a 2-unit ray ahead of StartPoint every frame. Hits on
 * "Flipper_GUARD" or "Flipper" objects turn it around, and hits on "Mover" objects push it at
 * WalkSpeed in the facing direction until it has jumped. The trigger starts the jump animation
 * when the object named "DUDE" comes close. Once isjumped is set, by FinishJump or by HIPSTER_GFX,
 * Update switches to eating if the player was caught; otherwise it returns to standing and clears
 * the flag.
 */
using UnityEngine;

public class HIPSTER_MAIN_SCRIPT : MonoBehaviour
{
    public bool FacingRight;

    public GameObject HIPSTER_GFX;

    public GameObject StartPoint;

    public ParticleSystem BloodFant;

    public Enemy2 enemy2;

    public bool PlayerIsInyHands;
    public Rigidbody2D rb;

    private Vector2 Distance;
    
    private float WalkSpeed;
    
    /// <summary>
    /// +1 while facing right and -1 while facing left; it multiplies WalkSpeed, so -1 × 7 gives a
    /// velocity of -7.
    /// </summary>
    private int Flip_Check;

    public bool isjumped;

    private bool StartJump;

    public bool dontrun;
    // Start is called before the first frame update
    void Start()
    {
        StartJump = false;
        isjumped = false;
        FacingRight = true;
        Distance = Vector2.right;
        WalkSpeed = 7f;
        Flip_Check = 1;
    }

    // Update is called once per frame
    void Update()
    {
        // RaycastAll returns every hit along the ray, so two flipper hits in the same frame flip
        // twice and cancel out.
        RaycastHit2D[] hitinfo = Physics2D.RaycastAll(StartPoint.transform.position, Distance, 2f);
        Debug.DrawRay(StartPoint.transform.position, Distance * 2f, Color.blue);
        
        for (int i = 0; i < hitinfo.Length; i++)
        {
            if (hitinfo[i].collider.name == "Flipper_GUARD" || hitinfo[i].collider.CompareTag("Flipper") )
            {
                Flip();
            }

            if (hitinfo[i].collider.CompareTag("Mover") && !isjumped)
            {
                // Velocity is set only on frames where a Mover is in the ray; on other frames the
                // body keeps whatever velocity it already has.
                rb.velocity = new Vector2(Flip_Check * WalkSpeed, rb.velocity.y);
            }
        }

        // While the player is held, this runs every frame and keeps the body at zero velocity.
        if (isjumped && PlayerIsInyHands)
        {
            HIPSTER_GFX.GetComponent<Animator>().SetBool("Jump", false);
            HIPSTER_GFX.GetComponent<Animator>().SetBool("Eat", true);
            rb.velocity=new Vector2(0f,0f);
            BloodFant.Play();
        }

        if (isjumped && !PlayerIsInyHands)
        {
            HIPSTER_GFX.GetComponent<Animator>().SetBool("Jump", false);
            HIPSTER_GFX.GetComponent<Animator>().SetBool("Stand", true);
            HIPSTER_GFX.GetComponent<Animator>().SetBool("Stand", false);
            isjumped = false;
        }

        if (dontrun)
        {
            HIPSTER_GFX.GetComponent<Animator>().SetBool("Stand", true);

        }
        else if(!dontrun)
        {
            HIPSTER_GFX.GetComponent<Animator>().SetBool("Stand", false);
        }
    }

    public void Flip()
    {
        FacingRight = !FacingRight;
        transform.rotation = Quaternion.Euler(0, FacingRight ? 0 : 180, 0);
        
        // Distance tracks Flip_Check. Starting from 1 (right), the first flip points the ray left
        // and sets Flip_Check to -1; the next flip points it right and sets 1 again.
        if (Flip_Check > 0)
        {
            Distance = Vector2.left;
        }

        if (Flip_Check < 0)
        {
            Distance=Vector2.right;
        }

        Flip_Check *= -1;
    }

    private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        // A jump starts only while no jump is finished and the guard in Enemy2 is alive.
        if (TalkInfo.name == "DUDE" && isjumped == false && enemy2.guardisdead==false)
        {
            HIPSTER_GFX.GetComponent<Animator>().SetBool("Jump", true);
            
            StartJump = true;
        }
    }

    private void FinishJump()
    {
        isjumped = true;
    }
}
