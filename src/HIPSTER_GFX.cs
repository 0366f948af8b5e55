/*
 * Handles the graphics child of a hipster enemy. Its trigger catches the player object named
 * "DUDE" while Enemy2 reports the guard alive, locks and kills that player, and tells
 * HIPSTER_MAIN_SCRIPT the player is held, which makes the main script switch to eating. The other
 * private methods set the jump-finished flag, halt the main guard with a white blood burst, and
 * play the attack sound.
 */
using UnityEngine;

public class HIPSTER_GFX : MonoBehaviour
{
    public HIPSTER_MAIN_SCRIPT iPSTER_MAIN_SCRIPT;
    public Enemy2 enemy2;
    public GameObject MainGuard;
    public ParticleSystem WhiteBlood;

    private GameObject PlayerToKil;

    [Header("Sounds")]
    public AudioSource SlashAndKill;
    // Start is called before the first frame update
    void Start()
    {
        
        // Found by exact name; the trigger also matches the name "DUDE", so the captured collider
        // and this reference are the same object only if its name is unique.
        PlayerToKil = GameObject.Find("DUDE");
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void FinJump()
    {
        iPSTER_MAIN_SCRIPT.isjumped = true;
    }

    private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.name == "DUDE" && enemy2.guardisdead == false)
        {
            PlayerToKil.GetComponent<PlayerMovement>().CanMove = false;
            PlayerToKil.GetComponent<PlayerMovement>().isDead = true; 
            iPSTER_MAIN_SCRIPT.PlayerIsInyHands = true;
            PlayerToKil.GetComponent<Animator>().SetBool("DEATHinBLOOD", true);
            PlayerToKil.GetComponent<BoxCollider2D>().enabled = false;
            PlayerToKil.GetComponent<CircleCollider2D>().enabled = false;
            // A static body is left out of physics simulation, so the player stays where it was
            // caught.
            PlayerToKil.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
            
        }
    }

    private void StopRUN()
    {
        MainGuard.GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 0f);
        WhiteBlood.Play();
        MainGuard.GetComponent<CircleCollider2D>().enabled = false;
        // Disabling this object's own collider as well stops any further catches.
        GetComponent<CircleCollider2D>().enabled = false;
    }

    private void JumpSound()
    {
        SlashAndKill.Play();
    }
}
