/*
 * Runs the investigation scene. After 5 seconds SceneGo shows the police text and sets StartScene.
 * From then the black screen fades out, and FixedUpdate starts the dialog and advances a sentence
 * every 200 fixed steps. From the first frame the basement music rises to 0.7 volume. When the
 * dialog ends, GoToNextStrage fades the music down and the screen back to black, and the
 * UNSOLVED_CASE scene loads 0.5 seconds after full black.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

using UnityEngine;
using UnityEngine.UI;

public class investigation_TALK : MonoBehaviour
{
    public Dialog dialog;
    public DialogManager dialogManager;
    bool onetime;
    float NextTime;
    public GameObject MySelf;

    bool StartScene;
    public GameObject Elevator_Black;
    public Image ElevatorImageAlpha;

    public int Elevator_Black_Alpha;
    public bool GoToNextStrage;
    public GameObject Police_Text;

    [Header ("Sounds")]
    public AudioSource Basement_Horror_Music;

    bool sceneisbegin = true;
    bool doit = true;

    void Start()
    {
     Elevator_Black_Alpha = 1;    
     onetime = false;
     NextTime = 0f;

     StartCoroutine(SceneGo());
    }

    void Update()
    {
//==============================================AUDIO==============================================
        if(sceneisbegin)
        {
            // At 0.1 per second, music starting from silence reaches 0.7 after about 7 seconds,
            // and sceneisbegin then stops the rise.
            if(Basement_Horror_Music.volume < 0.7)
            {
                Basement_Horror_Music.volume = Basement_Horror_Music.volume + 0.1f * Time.deltaTime;
            }
        }


        if(Basement_Horror_Music.volume >= 0.7)
        {sceneisbegin = false;}

        if(GoToNextStrage)
        {
            // Starts once the dialog has ended and continues every frame until the scene changes.
            Basement_Horror_Music.volume = Basement_Horror_Music.volume - 0.4f * Time.deltaTime;
        }
//==============================================SCREEEN_ALPHA==============================================
      if(Elevator_Black_Alpha == 1 && StartScene &&  doit){Elevator_Black_OFF();}
      // The fade-in runs at 0.8 per second, faster than the 0.6 fade-out, so it goes from clear to
      // black in 1.25 seconds.
      if(Elevator_Black_Alpha == 0 && StartScene && GoToNextStrage){Elevator_Black_ON();}
    }

    void FixedUpdate()
    {
        if(!onetime && StartScene){DialogTrigger(); onetime = true; NextTime = 200;}
        
        NextTime--;
        if(onetime && NextTime < 0  && StartScene){DialogTriggerNext(); NextTime = 200;}

        if(dialogManager.EndConversation)
        {
            GoToNextStrage = true;
        }

    }

    public void DialogTrigger()
    {
        FindObjectOfType<DialogManager>().StartDialog(dialog);
    }
    public void DialogTriggerNext()
    {
        FindObjectOfType<DialogManager>().DisplayNextSentence();
    }

    IEnumerator SceneGo()
    {
    yield return new WaitForSeconds(5f);
    Police_Text.SetActive(true);
    StartScene = true;
    }

    void Elevator_Black_OFF()
    {
      if(Elevator_Black_Alpha == 1) {ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();}
      
            ElevatorImageAlpha.color = new Color (ElevatorImageAlpha.color.r, 
            ElevatorImageAlpha.color.g,  ElevatorImageAlpha.color.b, ElevatorImageAlpha.color.a - 0.6f * Time.deltaTime);

            // doit turns false so the fade-out cannot run again, even after Elevator_Black_Alpha
            // returns to 1.
            if(ElevatorImageAlpha.color.a <= 0){doit = false; Elevator_Black_Alpha = 0; }
    }

    void Elevator_Black_ON()
    {
      if(Elevator_Black_Alpha == 0 && GoToNextStrage) {ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();}
      
            ElevatorImageAlpha.color = new Color (ElevatorImageAlpha.color.r, 
            ElevatorImageAlpha.color.g,  ElevatorImageAlpha.color.b, ElevatorImageAlpha.color.a + 0.8f * Time.deltaTime);

            // Setting Elevator_Black_Alpha to 1 ends Update's fade-in calls, so SceneGo2 starts
            // only once.
            if(ElevatorImageAlpha.color.a >= 1){Elevator_Black_Alpha = 1; StartCoroutine(SceneGo2());}
    }

    IEnumerator SceneGo2()
    {
    yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene("UNSOLVED_CASE", LoadSceneMode.Single);
    }
}
