/*
 * Runs the final interaction of a scene. Pressing E in the trigger freezes the player in the Talk
 * pose and sets sceneisend. From then on, each frame raises the alpha of the Elevator_Black image
 * by 0.5 per second and lowers the Back_Music volume by 0.3 per second. At full black, WakeUp is
 * loaded 0.1 seconds later.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ENDER : MonoBehaviour
{
    
    public GameObject    Back_Music;
     public GameObject    Elevator_Black;
    public Image    ElevatorImageAlpha;
    public int      Elevator_Black_Alpha;
    private bool sceneisend;
    public GameObject BUTTON;
    public GameObject Player;
    public bool PlayerIsHere;
    public bool onetime;
    public WALKER_CONTROLLER playerMovement;
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
         // onetime stops the press from repeating, and it also keeps the prompt hidden when the
         // player enters again.
         if(Input.GetKeyDown("e") && PlayerIsHere == true && onetime == false)
        {
            sceneisend = true;
            Player.GetComponent<Animator>().SetBool("Talk",true);
            playerMovement.MoveSpeed = 0;
            playerMovement.CanMove = false;
            onetime = true;
        }
        
        if(sceneisend == true)
        {
            Elevator_Black_ON();
            // As an example, a volume of 0.6 reaches 0 in 2 s, the same time the fade takes to go
            // from alpha 0 to 1.
            Back_Music.GetComponent<AudioSource>().volume -= 0.3f * Time.deltaTime;
        }

    }
     private void Elevator_Black_ON()
    {
        if(Elevator_Black_Alpha == 0)
        {
            // GetComponent keeps running every frame until the first full black, when
            // Elevator_Black_Alpha becomes 1.
            ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();
        }

        ElevatorImageAlpha.color = new Color(ElevatorImageAlpha.color.r,ElevatorImageAlpha.color.g,ElevatorImageAlpha.color.b,
        ElevatorImageAlpha.color.a + 0.5f * Time.deltaTime);

        // This stays true after full black, so Menu is started again each frame until WakeUp
        // loads.
        if(ElevatorImageAlpha.color.a >= 1)
        {
            Elevator_Black_Alpha = 1;
            StartCoroutine(Menu());
        }

    }

    IEnumerator Menu()
    {
        yield return new WaitForSeconds(0.1f);
        SceneManager.LoadScene("WakeUp");

    }
    private void OnTriggerEnter2D(Collider2D TalkInfo) 
    {
         if(TalkInfo.CompareTag("Player"))
        {
            PlayerIsHere = true;
            if(onetime == false)
            {BUTTON.SetActive(true);}
        }
    }

     private void OnTriggerExit2D(Collider2D TalkInfo) 
    {
         if(TalkInfo.CompareTag("Player")) 
        {
            PlayerIsHere = false;
            BUTTON.SetActive(false);
        }
    }
}
