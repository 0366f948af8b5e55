/*
 * Runs a one-time conversation once the referenced LeftDoor24 reports its door open: it freezes
 * the player, starts the dialog and sets onetime so the start does not repeat. While the dialog is
 * open, E advances it. Once DialogManager sets EndConversation, the talk animations are reset and
 * a coroutine restores movement after 0.3 seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DialogSystem : MonoBehaviour
{
    public LeftDoor24 DOORS24;
    public Dialog dialog;
    public DialogManager dialogManager;
    public bool onetime;
    public GameObject Prodavec;
    public GameObject Player;
    public PlayerMovement playerMovement;
    
    void Start()
    {

    }

    public void DialogTrigger()
    {
        dialogManager.EndConversation = false;
        FindObjectOfType<DialogManager>().StartDialog(dialog);
        playerMovement.CanMove = false; // ограничение перемещения
    }

    private void Update()
    {
        if (DOORS24.DoorIsOpened && !onetime)// обработка первого события
        {
            Prodavec.GetComponent<Animator>().SetBool("talk", true);
            Player.GetComponent<Animator>().SetBool("isRUN", false);
            playerMovement.CanMove = false;
            playerMovement.MoveSpeed = 0;
            DialogTrigger();
            onetime = true;
        }
        if (Input.GetKeyDown(KeyCode.E) && onetime && !dialogManager.EndConversation) // перелистывание текста
        {
            FindObjectOfType<DialogManager>().DisplayNextSentence(); 

        }
        // This fires on every frame after the dialog ends and starts a new coroutine each time;
        // the letsmove flag lets only the first one set MoveSpeed to 85.
        if (dialogManager.EndConversation & !playerMovement.SitingInTaxi && onetime)
        {
            Prodavec.GetComponent<Animator>().SetBool("talk", false);
            Player.GetComponent<Animator>().SetBool("Talk", false);
            StartCoroutine(CanMoveSlow());
        }
    }

    bool letsmove;
    IEnumerator CanMoveSlow()
    {
        yield return new WaitForSeconds(0.3f);
        // Both conditions are checked again after the delay, so movement returns only if the
        // dialog is still over and the door still open.
        if (dialogManager.EndConversation && DOORS24.DoorIsOpened)
        {
            playerMovement.CanMove = true;
            if (!letsmove)
            {
                playerMovement.MoveSpeed = 85;
                letsmove = true;
            }
            // возобновление перемещения характера
        }
    }
}
