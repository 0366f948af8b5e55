/*
 * Runs a one-time talk with the player in this trigger and then ends the scene. The first E press
 * freezes the player and starts the dialog, and later presses advance it. Once the conversation is
 * over, EndScene sets sceneisend after 0.3 seconds. From then on, Update fades Elevator_Black in
 * while turning the music down. When the image is fully opaque, SCENE_2 loads in single mode 0.1
 * seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CORR_STREET : MonoBehaviour
{
    public GameObject Back_Music;
    public GameObject Elevator_Black;
    public int Elevator_Black_Alpha;
    public Image ElevatorImageAlpha;
    private bool sceneisend;
    bool sceneisbegin = true;

    public Dialog dialog;
    public DialogManager dialogManager;

    public bool onetime;

    public GameObject BUTTON;

    public GameObject Player;
    public WALKER_CONTROLLER playerMovement;

    public bool PlayerIsHere;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere == true && onetime == false)
        {
            dialogManager.EndConversation = false;
            Player.GetComponent<Animator>().SetBool("Talk", true);

            playerMovement.MoveSpeed = 0;
            playerMovement.CanMove = false;
            DialogTrigger();
            onetime = true;
        }
        else if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere == true && onetime == true)
        {
            FindObjectOfType<DialogManager>().DisplayNextSentence();
        }
        if (dialogManager.EndConversation == true && PlayerIsHere == true && onetime == true)
        {
            // EndScene starts every frame after the end; several running at once is harmless
            // because each one only sets sceneisend.
            StartCoroutine(EndScene());
        }

        if (sceneisend == true)
        {
            Elevator_Black_ON();
            // The volume drops by 0.3 per second. Over the two-second fade from alpha 0, it falls
            // by 0.6.
            Back_Music.GetComponent<AudioSource>().volume = Back_Music.GetComponent<AudioSource>().volume - 0.3f * Time.deltaTime;
        }
    }

    IEnumerator Menu()
    {
        yield return new WaitForSeconds(0.1f);

        SceneManager.LoadScene("SCENE_2", LoadSceneMode.Single);
    }

    void Elevator_Black_ON()
    {
        // The Image is fetched again on every frame while the flag is 0, and the cached one is
        // used once the flag is 1. Alpha rises by 0.5 per second, so going from 0 to 1 takes two
        // seconds.
        if (Elevator_Black_Alpha == 0)
        {
            ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();
        }

        ElevatorImageAlpha.color = new Color(ElevatorImageAlpha.color.r, ElevatorImageAlpha.color.g, ElevatorImageAlpha.color.b, ElevatorImageAlpha.color.a + 0.5f * Time.deltaTime);

        // sceneisend stays true, so after alpha reaches 1 this branch runs on every later frame.
        // Menu is started again each time until the first one's 0.1-second wait loads the scene.
        if (ElevatorImageAlpha.color.a >= 1)
        {
            Elevator_Black_Alpha = 1;
            StartCoroutine(Menu());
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

            if (onetime == false)
            {
                BUTTON.SetActive(true);
            }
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

    IEnumerator EndScene()
    {
        yield return new WaitForSeconds(0.3f);
        if (dialogManager.EndConversation == true & PlayerIsHere == true)
        {
            sceneisend = true;
        }
    }
}
