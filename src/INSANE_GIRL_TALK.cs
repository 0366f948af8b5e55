/*
 * A one-time conversation that starts as soon as the player enters the trigger, without a key
 * press. Setup freezes the player, shows a black screen and sets Music_CHANGE on the linked
 * I_DAVIS__TALK_2; after that, E advances sentences through DialogManager. When the conversation
 * ends while the player is still inside, the talk animation stops. After 0.3 seconds,
 * ShowDevilHand shows the hand object and sets Play_HAND on the same I_DAVIS__TALK_2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class INSANE_GIRL_TALK : MonoBehaviour
{
    public GameObject Back_Music;
    public GameObject Elevator_Black;
    public GameObject Black_SCREEN;
    public UnityEngine.UI.Image ElevatorImageAlpha;

    public int Elevator_Black_Alpha;
    private bool sceneisend;
    private bool sceneisbegin = true;

    public Dialog dialog;
    public DialogManager dialogManager;
    /// <summary>
    /// Never cleared in this class, so the conversation and its button run once per component.
    /// </summary>
    public bool onetime = false;
    public GameObject BUTTON;

    public GameObject Player;
    public BUISNESS_DUDE playerMovement;
    public bool PlayerIsHere;

    public I_DAVIS__TALK_2 i_DAVIS__;

    public GameObject DEVIL_HAND_1;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        if (PlayerIsHere && !onetime)
        {
            i_DAVIS__.Music_CHANGE = true; 
            // Cleared before starting so a true value left from an earlier dialog does not end
            // this one at once.
            dialogManager.EndConversation = false;
            Black_SCREEN.SetActive(true);
            Player.GetComponent<Animator>().SetBool("Talk", true);
            playerMovement.MoveSpeed = 0f;
            playerMovement.CanMove = false;
            DialogTrigger();
            onetime = true;


        }
        else if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere && onetime)
        {

            FindObjectOfType<DialogManager>().DisplayNextSentence();


        }

        // Runs every frame while the conversation is over and the player stays, so the
        // ShowDevilHand coroutine is started many times.
        if (dialogManager.EndConversation && PlayerIsHere && onetime)
        {

            Player.GetComponent<Animator>().SetBool("Talk", false);

            StartCoroutine(ShowDevilHand());

        }





    }
    public void DialogTrigger()
    {
        FindObjectOfType<DialogManager>().StartDialog(dialog);
        playerMovement.CanMove = false;
    }

    void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.CompareTag("Player"))
        {
            PlayerIsHere = true;
            if (!onetime) { BUTTON.SetActive(true); }

        }
    }




    void OnTriggerExit2D(Collider2D TalkInfo)
    {
        if (TalkInfo.CompareTag("Player"))
        {
            PlayerIsHere = false;
            BUTTON.SetActive(false);
        }
    }


    IEnumerator ShowDevilHand()
    {
        yield return new WaitForSeconds(0.3f);

        // Checked again because the player may leave, or EndConversation may change, during the
        // wait.
        if (dialogManager.EndConversation && PlayerIsHere)
        {

            DEVIL_HAND_1.SetActive(true);
         
            i_DAVIS__.Play_HAND = true;



        }
    }
}
