/*
 * Runs a timed cutscene. Three seconds after Start it opens the dialog, then advances one sentence
 * every 200 fixed steps, showing BAM while the manager's SentCount is at most 2. Once the
 * conversation ends, Emded raises sceneisend three seconds later, and that fades Elevator_Black to
 * opaque. At full alpha, MusicMute fades the background music and plays Goblin; through DestroyMe
 * it then activates Main_Scene and ONE_SHOOT, hides TV_ON and BLACK, and destroys this object.
 * Each stage is started only by the flag or coroutine of the stage before it, so they run in this
 * order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TV_TEXT : MonoBehaviour
{
    public GameObject Back_Music;
    public GameObject Elevator_Black;
    public Image ElevatorImageAlpha;
    public int Elevator_Black_Alpha;



    public Dialog dialog;
    public DialogManager dialogManager;
    private bool onetime;
    private float NextTime;
    public GameObject MySelf;

    public GameObject BAM;
    
    private bool StartScene;
    private bool sceneisend;
    private bool MusicMuter;

    public GameObject BLACK;
    public GameObject Main_Scene;
    public GameObject TV_ON;
    public GameObject ONE_SHOOT;

    public AudioSource Goblin;

    void Start()
    {
        onetime = false;
        NextTime = 00;
        StartCoroutine(SceneGo());
    }
    void FixedUpdate()
    {

        if (!onetime && StartScene){
            
            DialogTrigger();
            onetime = true;
            // The count is in FixedUpdate calls, not seconds: 200 calls is 4 s at the default 0.02
            // s fixed step.
            NextTime = 200;

        }
        NextTime--;
        if (onetime & NextTime < 0 && StartScene){
            DialogTriggerNext();
            if (dialogManager.SentCount <= 2){
                BAM.SetActive(true);
            }
            NextTime = 200;
        }
        if(dialogManager.EndConversation){
            onetime = true;
            StartCoroutine(Emded());
        }
        if (sceneisend){
            Elevator_Black_ON();
        }

        if (MusicMuter){
            // Volume drops 0.3 per second, so from full volume 1 the music reaches 0 in about 3.3
            // s.
            Back_Music.GetComponent<AudioSource>().volume -= 0.3f*Time.deltaTime;
        }
        
    }
    void Elevator_Black_ON(){
          // The Image is fetched only while the fade has not finished, so Elevator_Black's own
          // Image replaces whatever was set in the inspector.
          if (Elevator_Black_Alpha == 0){
            ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();
        }
        // Alpha rises 0.5 per second, so a fully clear image becomes opaque in about 2 s.
        ElevatorImageAlpha.color = new Color(ElevatorImageAlpha.color.r, ElevatorImageAlpha.color.g , ElevatorImageAlpha.color.b, ElevatorImageAlpha.color.a + 0.5f*Time.deltaTime);
        // Elevator_Black_Alpha turns 1 here, so MusicMute starts once.
        if (ElevatorImageAlpha.color.a >= 1 && Elevator_Black_Alpha == 0){
            Elevator_Black_Alpha = 1;
            StartCoroutine(MusicMute());
        }

    }
    public void DialogTrigger(){
        FindObjectOfType<DialogManager>().StartDialog(dialog);
        
    }
    public void DialogTriggerNext(){

        FindObjectOfType<DialogManager>().DisplayNextSentence();
        

    }
    IEnumerator SceneGo(){
        yield return new WaitForSeconds(3f);
        StartScene = true;
    }
    IEnumerator Emded(){
        yield return new WaitForSeconds(3f);
        sceneisend = true;
    }
    IEnumerator MusicMute(){
        yield return new WaitForSeconds(2f);
        MusicMuter = true;
        Goblin.Play();
        StartCoroutine(DestroyMe());

    }
    IEnumerator DestroyMe(){
        yield return new WaitForSeconds(3f);
        
        Main_Scene.SetActive(true);
        TV_ON.SetActive(false);
        BLACK.SetActive(false);
        ONE_SHOOT.SetActive(true);
        Destroy(gameObject);
    }
    
}
