/*
 * Walks a character left from the start, fades its sound in, stops it at WoodStopPoint and then
 * fades the sound out. Start's Flip leaves it facing left and rotated 180 degrees. Reaching the
 * stop point turns the facing flag back without rotating, and that flag makes the next frame take
 * the exit branch.
 */
using UnityEngine;

public class WoodDisapired : MonoBehaviour
{
    public GameObject Warior;
    public Animator Animator;
    public Rigidbody2D rbWarrior;
    public bool FacingRight;
    public GameObject WoodStopPoint;
    public bool GoWalk;
    public bool WariorHadCome;
    bool letsplay = true;
    bool letsplayExit = false;

    [Header("Sounds")]
    public AudioSource WariorSound;
    // Start is called before the first frame update
    void Start()
    {
        FacingRight = true;
        GoWalk = true;
        WariorHadCome = false;
        // FacingRight starts true so this Flip leaves it false, which the first stop-point branch
        // needs.
        Flip();
    }

    // Update is called once per frame
    void Update()
    {
        // Fades the volume in at 0.1 per second, so from 0 it reaches 1 after about 10 seconds;
        // letsplay then stops the fade-in for good.
        if(letsplay == true && WariorSound.volume < 1f)
        {
            WariorSound.volume += .1f * Time.deltaTime;
        }
        if(WariorSound.volume >= 1)
        {
            letsplay = false;
        }
        if (GoWalk)
        {
            Animator.SetBool("WoodMove", true);
            // GoWalk is never cleared, so this sets -2 every frame and the stop-point checks below
            // must zero it again in the same Update.
            rbWarrior.velocity = new Vector2(-2 , rbWarrior.velocity.y);
        }
        if (transform.position.x < WoodStopPoint.transform.position.x && FacingRight == false)
        {
            rbWarrior.velocity = new Vector2(0, 0);
            // First arrival: marks the character as arrived and flips the facing flag only, so the
            // next frame takes the exit branch.
            WariorHadCome = true;
            FacingRight = true;
        }
        else if(transform.position.x < WoodStopPoint.transform.position.x && FacingRight == true)
        {
            rbWarrior.velocity = new Vector2(0, 0);
            letsplayExit = true;
        }
        if (letsplayExit == true)
        {
            
            // Fades out at 0.15 per second for as long as letsplayExit stays true, about 6.7
            // seconds from full volume.
            WariorSound.volume -= .15f * Time.deltaTime;
        }
    }

    void Disapire()
    {
        Warior.SetActive(false);
    }

    private void Flip()
    {

        FacingRight = !FacingRight;
        transform.rotation = Quaternion.Euler(0, FacingRight ? 0 : 180, 0);

    }
}
