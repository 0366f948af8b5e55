/*
 * Opens an interactable panel: while the object named DUDE is inside the trigger, E sets the
 * Animator's Open flag, and entering or leaving toggles the player's E_BUTTON flag.
 */
using Cinemachine;
using UnityEngine;


public class EmptyPwerSupport : MonoBehaviour
{
    public PlayerMovement PlayerMove;
    bool PlayerisHere;

    [Header("Sounds")]
    public AudioSource OpenCloseSound;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if ( Input.GetKeyDown(KeyCode.E) && PlayerisHere)
        {
            GetComponent<Animator>().SetBool("Open", true);
        }
    }

    void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.name == "DUDE")
        {
            PlayerisHere = true;
            PlayerMove.E_BUTTON = true;
        }
        
    }

    void OnTriggerExit2D(Collider2D TalkInfo)
    {
        if (TalkInfo.name == "DUDE")
        {
            PlayerisHere = false;
            PlayerMove.E_BUTTON = false;
            // Leaving the trigger also resets Open, so the panel does not stay open once the
            // player has walked off.
            GetComponent<Animator>().SetBool("Open", false);
        }

    }

    void OpenClose()
    {
        OpenCloseSound.Play();
    }
}
