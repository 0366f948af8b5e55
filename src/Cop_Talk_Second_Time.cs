/*
 * Runs a conversation that starts as soon as "DUDE" enters the trigger, with E advancing
 * sentences. Once the DialogManager reports the end, every frame keeps the player frozen in its
 * TalkF animation, sets AU.sceneisend and raises the black image's alpha by 0.9 per second. At
 * full opacity the "END" scene loads; starting from alpha 0, that is about 1.1 s after the
 * conversation ends.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Cop_Talk_Second_Time : MonoBehaviour
{
    public Dialog dialog;
    public DialogManager dialogManager;
    public bool onetime;
    public GameObject Player;
    public PlayerMovement playerMovement;
    public bool PlayerIsHere;
    public au AU;
    public GameObject Elevator_Black;
    public Image ElevatorImageAlpha;
    public int Elevator_Black_Alpha;


    // Start is called before the first frame update
    void Start()
    {
        // Zero makes Elevator_Black_ON fetch the Image every frame of the fade, until the flag
        // switches to 1 just before the scene load.
        Elevator_Black_Alpha = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerIsHere == true && onetime == false)
        {
            dialogManager.EndConversation = false;
            Player.GetComponent<Animator>().SetBool("TalkF", true);
            Player.GetComponent<Animator>().SetBool("isRUN", false);
            playerMovement.MoveSpeed = 0;
            playerMovement.CanMove = false;
            DialogTrigger();
            onetime = true;
        }
        else if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere == true && onetime == true)
        {
            FindObjectOfType<DialogManager>().DisplayNextSentence();

        }




        // This runs every frame after the conversation ends, not just once, so the alpha keeps
        // climbing across frames.
        if (dialogManager.EndConversation == true && PlayerIsHere == true)
        {
            Player.GetComponent<Animator>().SetBool("TalkF", true);
            playerMovement.MoveSpeed = 0;
            playerMovement.CanMove = false;
            Elevator_Black_ON();
            AU.sceneisend = true;

        }


    }

    public void DialogTrigger()
    {
        FindObjectOfType<DialogManager>().StartDialog(dialog);
        playerMovement.CanMove = false;

    }

    void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.name == "DUDE")
        {
            PlayerIsHere = true;
        }
    }

    /// <summary>
    /// PlayerIsHere is only ever set to true in this class. After the player has entered once, the
    /// ending fade runs wherever the player stands.
    /// </summary>
    void OnTriggerExit2D(Collider2D TalkInfo)
    {
        if (TalkInfo.name == "DUDE")
        {
        }
    }

    void Elevator_Black_ON()
    {
        if (Elevator_Black_Alpha == 0)
        {
            ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();
        }

        ElevatorImageAlpha.color = new Color(ElevatorImageAlpha.color.r, ElevatorImageAlpha.color.g, ElevatorImageAlpha.color.b, ElevatorImageAlpha.color.a + (0.9f) * Time.deltaTime);
        if (ElevatorImageAlpha.color.a >= 1)
        {
            Elevator_Black_Alpha = 1;
            SceneManager.LoadScene("END");
        }
    }
}
