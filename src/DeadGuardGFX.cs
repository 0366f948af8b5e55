/*
 * Handles the visuals of a guard that kills the player on contact. Entering its trigger while
 * enemy2 reports the guard alive freezes the player object found by name in Start and plays that
 * player's death animation. The parameterless methods set ResingDEADguard.isjumped, play the slash
 * sound, or halt the main guard and spray particles.
 */
using UnityEngine;

public class DeadGuardGFX : MonoBehaviour
{
    public ResingDEADguard resingDEADguard;
    public Enemy2 enemy2;
    public GameObject MainGuard;
    public ParticleSystem WhiteBlood;

    private GameObject PlayerToKil;

    [Header("Sounds")]
    public AudioSource SlashAndKill;
    void Start()
    {
        PlayerToKil = GameObject.Find("DUDE");
    }


    void Update()
    {
        
    }

    void FinJump()
    {
        resingDEADguard.isjumped = true;
    }

    /// <summary>
    /// Turning off both player colliders and making the body static stops physics and other
    /// triggers from acting on the player during the death animation.
    /// </summary>
    void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.name == "DUDE" && enemy2.guardisdead == false)
        {
            PlayerToKil.GetComponent<PlayerMovement>().CanMove = false;
            PlayerToKil.GetComponent<PlayerMovement>().isDead = true;
            resingDEADguard.PlayerIsInyHands = true;
            PlayerToKil.GetComponent<Animator>().SetBool("DEATHinBLOOD", true);
            PlayerToKil.GetComponent<BoxCollider2D>().enabled = false;
            PlayerToKil.GetComponent<CircleCollider2D>().enabled = false;
            PlayerToKil.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
        }
        
    }

    void StopRUN()
    {
        MainGuard.GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 0f);
        WhiteBlood.Play();
        MainGuard.GetComponent<CircleCollider2D>().enabled = false;
        // Disabling this collider also stops any further kill checks from this trigger.
        GetComponent<CircleCollider2D>().enabled = false;
    }

    void JumpSound()
    {
        SlashAndKill.Play();
    }
}
