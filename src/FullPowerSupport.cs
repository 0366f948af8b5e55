/*
 * Lets the player take an item a single time. Pressing E inside the trigger opens the box and
 * freezes the player in the Talk pose. After a one-second wait, Taked marks the item Taken,
 * releases the player and plays TakeSound. From then on, Taken blocks both the E press and the
 * entry prompt.
 */
using Cinemachine;
using System.Collections;
using UnityEngine;


public class FullPowerSupport : MonoBehaviour
{
    public PlayerMovement PlayerMove;
    public GameObject Player;
    public bool PlayerisHere;
    public bool Taken;

    [Header("Sounds")]
    public AudioSource OpenCloseSound;
    public AudioSource TakeSound;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if ( Input.GetKeyDown(KeyCode.E) && PlayerisHere && !Taken )
        {
            GetComponent<Animator>().SetBool("Open", true);
            Player.GetComponent<Animator>().SetBool("Talk", true);
            Player.GetComponent<Animator>().SetBool("isRUN", false);
            PlayerMove.MoveSpeed = 85f;
            PlayerMove.CanMove = false;


        }
    }

    void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.name == "DUDE" && !Taken)
        {
            PlayerisHere = true;
            PlayerMove.E_BUTTON = true;
        }
        
    }

    void OnTriggerExit2D(Collider2D TalkInfo)
    {
       // The exit check ignores Taken, so the prompt is still cleared after the item has been
       // taken.
       if(TalkInfo.name == "DUDE")
        {
            PlayerisHere = false;
            PlayerMove.E_BUTTON = false;
        }

    }


    void take()
    {
        StartCoroutine(Taked());
    }

    IEnumerator Taked()
    {
        // Waits one second of scaled game time before switching the animator to Taken and giving
        // control back to the player.
        yield return new WaitForSeconds(1f);
        GetComponent<Animator>().SetBool("Taken", true);
        Player.GetComponent<Animator>().SetBool("Talk", false);
        PlayerMove.CanMove = true;
        Taken = true;
        PlayerisHere = false;
        PlayerMove.E_BUTTON = false;
        TakeSound.Play();
    }

    void OpenClose()
    {
        OpenCloseSound.Play();
    }
}
