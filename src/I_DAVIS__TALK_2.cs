/*
 * Runs a timed sequence on physics steps. A dialog auto-advances every 250 fixed steps; when it
 * ends, END_TALK latches, and three seconds later sceneisend starts fading Elevator_Black to
 * opaque while Back_Music fades out. Once the screen is fully black, AlarmMic waits three seconds,
 * plays the alarm and blinks ALERT_WORDS. Six seconds after that, HELL_ID_HERE hides the alert,
 * black screen and man scene, shows the monitor, sets the camera's orthographic size to 5 and
 * starts the monitor music. Other components steer the audio through Music_CHANGE, Play_HAND and
 * Play_PIANO.
 */
using Cinemachine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class I_DAVIS__TALK_2 : MonoBehaviour
{
    CinemachineVirtualCamera CAM;
    public GameObject CAMERA;
    public GameObject Elevator_Black;
    public UnityEngine.UI.Image ElevatorImageAlpha;

    /// <summary>
    /// Stays 0 until the overlay is fully opaque; while it is 0, Elevator_Black_ON re-reads the
    /// Image component each step.
    /// </summary>
    public int Elevator_Black_Alpha;

    public AudioSource Back_Music;
    public AudioSource Alarm;
    public AudioSource DEVIL_HAND;
    public AudioSource DEVIL_PIANO;
    public AudioSource DEVIL_BYTE;
    public AudioSource mONITOR_music;
    public Dialog dialog;
    public DialogManager dialogManager;
    private bool onetime;
    private float NextTime;
    public float NextTimeAlert;
    bool talkisended;
    private bool sceneisend = false;
    private bool AlertIsOn = false;
    /// <summary>
    /// Elevator_Black_ON starts an AlarmMic on each step once the image is opaque; DoIt lets only
    /// the first one to finish play the alarm.
    /// </summary>
    private bool DoIt = true;
    private bool MusicUnMuter = true;
    public GameObject ALERT_WORDS;

    public GameObject MAN_SCENE;
    public GameObject MONITOR_FROM_HELL;

    public bool Music_CHANGE;

    private bool Do_HAND = true;
    private bool Do_PIANO = true;


    private bool END_TALK;
    public bool Play_HAND;
    public bool Play_PIANO;

   
    // Start is called before the first frame update
    void Start()
    {
        CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();

        Elevator_Black_Alpha = 0;
        onetime = false;
        NextTime = 0f;
        NextTimeAlert= 0f;
        


    }

    void FixedUpdate()
    {

        if (!onetime && !END_TALK)
        {
            // Cleared before each start or advance so a stale true from another dialog is not read
            // as this one ending.
            dialogManager.EndConversation = false;
            DialogTrigger();
            onetime = true;
            NextTime = 250;

        }
        NextTime = NextTime - 1;
        NextTimeAlert = NextTimeAlert - 1;
        if (onetime && !talkisended && !END_TALK && NextTime < 0)
        {
            dialogManager.EndConversation = false;
            DialogTriggerNext();
            NextTime = 250;
        }
        // END_TALK stops re-triggering, and this branch sets it, so MusicUnMute starts once.
        if (dialogManager.EndConversation && !END_TALK)
        {
            onetime = true;
            END_TALK = true;
            StartCoroutine(MusicUnMute());
        }
        

        if (sceneisend)
        {

            Elevator_Black_ON();
            Back_Music.volume = Back_Music.volume - 0.5f * Time.deltaTime;
        }

        // The alert counter cycles from 80 down to 0. Above 40 the words show and below 40 they
        // hide, so at the default 0.02-second step each half lasts about 0.8 seconds; at exactly
        // 40 neither branch changes them.
        if(AlertIsOn && NextTimeAlert < 0)
        {
            NextTimeAlert = 80;
        }

        if (AlertIsOn && NextTimeAlert < 40)
        {
            ALERT_WORDS.SetActive(false);
            
            

        }

        if (AlertIsOn && NextTimeAlert > 40)
        {
            ALERT_WORDS.SetActive(true);
            
        }

        if (Music_CHANGE)
        {
            // Clearing sceneisend halts the fade to black and the music fade-out, so Back_Music
            // rises at 1 per second instead.
            sceneisend = false;
            Back_Music.volume = Back_Music.volume + 1f * Time.deltaTime;
            mONITOR_music.volume = mONITOR_music.volume - 0.5f * Time.deltaTime;
        }


        if (Play_HAND)
        {

            if (Do_HAND)
            {
                DEVIL_HAND.Play();
                Do_HAND = false;
            }
            // A drop of 100 per second is 2 per step at 0.02 seconds, which empties the volume
            // within one step; clearing Music_CHANGE stops the volume rising again.
            Music_CHANGE = false; 
               Back_Music.volume = Back_Music.volume - 100f * Time.deltaTime;
        }

        if (Play_PIANO)
        {
            if (Do_PIANO)
            {
                DEVIL_PIANO.Play();
                DEVIL_BYTE.Play();
                Do_PIANO = false;
            }

            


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

    IEnumerator MusicUnMute()
    {
        yield return new WaitForSeconds(3f);
        sceneisend = true;
    }

    void Elevator_Black_ON()
    {

        if (Elevator_Black_Alpha == 0)
        {

            ElevatorImageAlpha = Elevator_Black.GetComponent<UnityEngine.UI.Image>();

        }
        ElevatorImageAlpha.color = new Color(ElevatorImageAlpha.color.r, ElevatorImageAlpha.color.g, ElevatorImageAlpha.color.b, ElevatorImageAlpha.color.a + 0.5f * Time.deltaTime);
        if (ElevatorImageAlpha.color.a >= 1f)
        {
            Elevator_Black_Alpha = 1;
            StartCoroutine(AlarmMic());
        }

    }

    IEnumerator AlarmMic()
    {

        yield return new WaitForSeconds(3f);

        if (DoIt)
        {
            Alarm.Play();
            AlertIsOn = true;
            NextTimeAlert = 80f;
            DoIt = false;

            StartCoroutine(HELL_ID_HERE());
        }


    }
    IEnumerator HELL_ID_HERE()
    {



        yield return new WaitForSeconds(6f);
        
        AlertIsOn = false;
        CAM.m_Lens.OrthographicSize = 5f;
        ALERT_WORDS.SetActive(false);
        Elevator_Black.SetActive(false);
        MAN_SCENE.SetActive(false);
        MONITOR_FROM_HELL.SetActive(true);
        // Guards the monitor music so it starts once.
        if (MusicUnMuter)
        {
            mONITOR_music.Play();
            MusicUnMuter = false;
        }


    }

    
}
