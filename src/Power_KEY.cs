/*
 * Lets the player open a container with E while inside its trigger. Entering shows the prompt
 * button. Pressing E sets the Open animator flag, puts the player in the Talk pose and stops
 * BAM_CONTROLLER movement. Taked(), started through take(), waits one second, marks the key as
 * taken, switches the player from Talk to TalkF, hides the prompt, plays the take sound and shows
 * the key both in the scene and in the UI.
 */
using System.Collections;
using UnityEngine;

public class Power_KEY : MonoBehaviour
{
    public BAM_CONTROLLER PlayerMove;
    public GameObject Player;
    public GameObject BUTTON;
    public bool PlayerIsHere;
    public bool Taken;

    [Header("Sounds")]
    public AudioSource OpenCloseSound;
    public AudioSource TakeSound;
    public GameObject KEY_SCENE;
    public GameObject KEY_UI;

    void Start()
    {

    }

    void Update()
    {
        // Taken stays true once Taked() sets it, so E has no effect after the key is picked up.
        if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere && !Taken)
        {
            GetComponent<Animator>().SetBool("Open", true);
            Player.GetComponent<Animator>().SetBool("Talk", true);
            PlayerMove.CanMove = false;
        }
    }

    private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.CompareTag("Player"))
        {
            PlayerIsHere = true;
            BUTTON.SetActive(true);
        }
    }

    private void OnTriggerExit2D(Collider2D TalkInfo)
    {
        if (TalkInfo.CompareTag("Player"))
        {
            PlayerIsHere = false;
            BUTTON.SetActive(false);
        }
    }

    void take()
    {
        StartCoroutine(Taked());
    }

    IEnumerator Taked()
    {
        yield return new WaitForSeconds(1f);
        GetComponent<Animator>().SetBool("Taken", true);
        Player.GetComponent<Animator>().SetBool("Talk", false);
        Player.GetComponent<Animator>().SetBool("TalkF", true);
        Taken = true;
        PlayerIsHere = false;
        BUTTON.SetActive(false);
        TakeSound.Play();
        KEY_SCENE.SetActive(true);
        KEY_UI.SetActive(true);
    }

    void OpenClose()
    {
        OpenCloseSound.Play();
    }
}
