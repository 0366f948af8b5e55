/*
 * Starts its conversation by itself on the first frame, because PlayerIsHere defaults to true and
 * no key is needed; later E presses advance it. When the dialog ends, a coroutine 0.3 s later
 * sends the object running left, widens the camera's field of view once by 10, starts the chase
 * music and mutes MAIN_MUSIC. Touching an ENEMY-tagged trigger stops it, shows Back_Screen and
 * Thrower_Counter, makes the camera follow that counter and destroys this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Cinemachine;


public class THROWER_TALK : MonoBehaviour
{
    private CinemachineVirtualCamera CAM;
    private bool GOCAM = true;
    public GameObject CAMERA;
    public Dialog dialog;
    public DialogManager dialogManager;
    public bool onetime;
    public GameObject BUTTON;
    public Rigidbody2D rb;
    public GameObject Thrower_Counter;
    public GameObject Back_Screen;
    public int speed;
    private bool GO;
    public GameObject Thrower_GO_Music;
    public GameObject MAIN_MUSIC;
    public bool PlayerIsHere = true;
    void Start()
    { 
        CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();
    }

    void Update()
    {
        // Set every frame, so while GO holds, the leftward speed overrides other horizontal
        // changes; the vertical speed is kept.
        if (GO == true)
        {
            rb.velocity = new Vector2(-1 * speed, rb.velocity.y);
        }
        if (PlayerIsHere == true && onetime == false)
        {
            dialogManager.EndConversation = false;
            DialogTrigger();
            onetime = true;
        }
        else if (Input.GetKeyDown(KeyCode.E) && PlayerIsHere == true && onetime == true)
        {
            FindObjectOfType<DialogManager>().DisplayNextSentence();
        }

        // onetime is never reset, so after the end a new ThrowerGo starts every frame. GOCAM
        // limits the field-of-view change to the first one, and the other steps just repeat the
        // same settings.
        if (dialogManager.EndConversation == true && PlayerIsHere == true && onetime == true)
        {       
            StartCoroutine(ThrowerGo());          
        }
    }
    public void DialogTrigger()
    {
        FindObjectOfType<DialogManager>().StartDialog(dialog);
    }

    private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.CompareTag("ENEMY"))
        {
            GO = false;
            rb.velocity = new Vector2(0, 0);
            Back_Screen.SetActive(true);
            Thrower_Counter.SetActive(true);
            // Destroy removes the object at the end of the frame, so the camera handoff here still
            // runs first.
            CAM.Follow = Thrower_Counter.transform;
            Destroy(gameObject);
        }      
    }

    private IEnumerator ThrowerGo()
    {
        yield return new WaitForSeconds(0.3f);
        if (dialogManager.EndConversation == true && PlayerIsHere == true)
        {
            GO = true;
            if (GOCAM == true)
            {
                // For example, a field of view of 60 becomes 70.
                CAM.m_Lens.FieldOfView = CAM.m_Lens.FieldOfView +10;
              
                GOCAM = false;
            }
            GetComponent<Animator>().SetBool("GO", true);
            Thrower_GO_Music.SetActive(true);
            MAIN_MUSIC.GetComponent<AudioSource>().volume = 0;
            BUTTON.SetActive(false);
        }
    }
}
