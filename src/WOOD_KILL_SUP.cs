/*
 * Stages a kill and chase scene. Start plays the bloody sound and hides SUP and LIGHT, and each
 * break method plays one sound. END reveals the killed cop, spawns a black screen and starts a
 * chain of coroutines. After 2.5 s the LOOK_AT_ME animation starts; 2.5 s later the RUN animation
 * begins, the run sounds play and the body is sent right at 16. Touching a trigger named
 * TEXT_IS_ON ends the chase: it hides the player and UI, shows FIN_TEXT, moves the camera after 2
 * s, and after 12 s sets fIN.LetsDoIt and hides the text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Cinemachine;

public class WOOD_KILL_SUP : MonoBehaviour
{
    public GameObject SCENE_CENTER_COP;
    public FIN_SCENE fIN;

    private CinemachineVirtualCamera CAM;
    public GameObject CAMERA;

    public AudioSource FIRST;
    public AudioSource SECOND;
    public AudioSource THIRD;

    public GameObject SUP;
    public GameObject LIGHT;
    public GameObject RED_BLINK_LIGHT;
    public GameObject SUP_COP_KILLED;
    public GameObject BLACK_SCREEN;
    public GameObject BLACK_SCREEN_BLOOD;
    public GameObject PARTITIONS;

    public AudioSource BLOODY_SOUND;
    public AudioSource LOOK_SOUND;
    public AudioSource RUN_SOUND;
    public AudioSource FIN_SOUND;


    public AudioSource RUN_CRASH;
    public AudioSource RUN_ROAR;
    public bool WoodRUN;
    public GameObject PLAYER;
    

    public GameObject FIN_TEXT;
    public GameObject _ALL_UI;



    // Start is called before the first frame update
    void Start()
    {
        // CAM is cached here for ACTION_5, which moves it at the end of the chase.
        CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();

        BLOODY_SOUND.Play();
        SUP.SetActive(false);
        LIGHT.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        

    }


    void firstBreak()
    {
        FIRST.Play();

    }

    void secondBreak()
    {
        SECOND.Play();


    }
    void thirdBreak()
    {
        THIRD.Play();

    }

    void END()
    {
        SUP_COP_KILLED.SetActive(true);
        // A new BLACK_SCREEN copy is instantiated at this object's position and rotation each time
        // END runs.
        Instantiate(BLACK_SCREEN, transform.position, transform.rotation);
        GetComponent<Animator>().SetBool("LOOK",true);
         StartCoroutine(LOOKATME());
        BLOODY_SOUND.Stop();
        BLACK_SCREEN_BLOOD.SetActive(true);
        PARTITIONS.SetActive(false);
        LOOK_SOUND.Play();

    }

    IEnumerator LOOKATME()
    {
        yield return new WaitForSeconds(2.5f);
        BLACK_SCREEN_BLOOD.SetActive(false);
        GetComponent<Animator>().SetBool("LOOK_AT_ME", true);
        StartCoroutine(LetsRUN());
    }
    IEnumerator LetsRUN()
    {
        yield return new WaitForSeconds(2.5f);
        BLACK_SCREEN_BLOOD.SetActive(false);
        GetComponent<Animator>().SetBool("RUN", true);
        RUN_CRASH.Play();
        RUN_SOUND.Play();
        // Velocity is set once, not every frame, so the x speed of 16 lasts only until drag,
        // collisions or other forces change it; y is kept for gravity.
        GetComponent<Rigidbody2D>().velocity = new Vector2(16,GetComponent<Rigidbody2D>().velocity.y);
        WoodRUN = true;
        RUN_ROAR.Play();
        LIGHT.SetActive(true);
    }

    private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        // The match is by GameObject name, so the trigger object must be named exactly TEXT_IS_ON.
        if (TalkInfo.name == "TEXT_IS_ON")
        {

            RUN_SOUND.Stop();
            FIN_SOUND.Play();
            PLAYER.SetActive(false);

            _ALL_UI.SetActive(false);
            FIN_TEXT.SetActive(true);

            // Both coroutines start together, so both delays count from this contact: the camera
            // moves at 2 s and the finish runs at 12 s.
            StartCoroutine(ACTION_5());
            StartCoroutine(ACTION_6());
        }
    }

    IEnumerator ACTION_5()
    {
        yield return new WaitForSeconds(2f);
        CAM.Follow = SCENE_CENTER_COP.transform;
        // FieldOfView changes the view only on a perspective lens.
        CAM.m_Lens.FieldOfView = 20;        
    }

    IEnumerator ACTION_6()
    {
        yield return new WaitForSeconds(12f);
        // The finish is handed to fIN through its LetsDoIt flag, and the ending sound and text are
        // removed at the same time.
        fIN.LetsDoIt = true;
        FIN_SOUND.Stop();
        FIN_TEXT.SetActive(false);
    }

}
