/*
 * Ends the level through an elevator. With the player in the trigger, pressing E starts a fade of
 * the Elevator_Black image at 0.8 per second, so from alpha 0 it is fully black after about 1.25
 * s. At full black it tells UNSOLVED_BACK_MUSIC to stop two tracks and loads the UNSOLVED_CELL
 * scene 1.5 seconds later.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class ELEVATOR_OUT : MonoBehaviour
{
    public GameObject    Elevator_Black;
    public Image    ElevatorImageAlpha;
    public int      Elevator_Black_Alpha;
    public bool     GoToNextStrage;
    public UNSOLVED_BACK_MUSIC _BACK_MUSIC;
    public bool PlayerIsHere;
    public GameObject BUTTON;
    // Start is called before the first frame update
    void Start()
    {
        Elevator_Black_Alpha = 0;
    }

    // Update is called once per frame
    void Update()
    {
       // GoToNextStrage is never cleared, so the fade runs only once, and leaving the trigger does
       // not cancel it.
       if(Input.GetKeyDown("e") & PlayerIsHere == true && GoToNextStrage == false)
       {GoToNextStrage = true;}

       if(GoToNextStrage == true)
       {Elevator_Black_ON();}
    }
    
        private void Elevator_Black_ON()
    {
        if(Elevator_Black_Alpha == 0)
        {
            // The Image is fetched only while Elevator_Black_Alpha is 0, which means only until
            // full black is reached.
            ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();
        }

        ElevatorImageAlpha.color = new Color(ElevatorImageAlpha.color.r,ElevatorImageAlpha.color.g,ElevatorImageAlpha.color.b,
        ElevatorImageAlpha.color.a + 0.8f * Time.deltaTime);

        // This stays true on every later frame, so a new SceneGo2 coroutine starts each frame
        // until the scene loads, and each one loads the same scene.
        if(ElevatorImageAlpha.color.a >= 1)
        {
            Elevator_Black_Alpha = 1;
           StartCoroutine(SceneGo2());
           _BACK_MUSIC.Detect_Cor_Horror_StopPlay = true;
           _BACK_MUSIC.StopToiletStoner = true;
        }
    }

    IEnumerator SceneGo2()
    {
        yield return new WaitForSeconds(1.5f);
        SceneManager.LoadScene("UNSOLVED_CELL");
      
    }
    private void OnTriggerEnter2D(Collider2D TalkInfo) 
    {
         if(TalkInfo.CompareTag("Player"))
        {
            PlayerIsHere = true;
            BUTTON.SetActive(true);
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
