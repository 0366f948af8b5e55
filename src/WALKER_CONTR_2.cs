/*
 * Moves a walker by setting its Rigidbody2D x velocity from horizontal input while CanMove is
 * true. SitDown stops movement. Sit hides this renderer, shows Walker_BIG, zooms the camera to
 * size 1 on CAM_POINT and mutes Opener. It then starts a chain of coroutines: after 2.5 s it
 * raises the shoes and plays a sound, after 2 more seconds it shows the mouth opener and lets the
 * face mover run, and after 5 more seconds it loads SCENE_BuisnessMAN.
 */
using System.Collections;
using System.Collections.Generic;
using Cinemachine;
using UnityEngine;
using UnityEngine.SceneManagement;

public class WALKER_CONTR_2 : MonoBehaviour
{
    public GameObject CAMERA;
    private CinemachineVirtualCamera CAM;

    public float Speed = 2;
    public Vector2 direction;
    public bool CanMove;
    public Rigidbody2D rb;
    public AudioSource Step;
    public AudioSource Step2;
    public AudioSource SUESOUND;
    public GameObject Walker_BIG;
    public GameObject CAM_POINT;
    bool DoIt = true;
    public SHUES_UP SHUES;
    public GO_TO_FACE TOFACE;
    public GameObject MOUTH_OPENER;
    public GameObject Opener;


    // Start is called before the first frame update
    void Start()
    {
        // CAM must be set here before Sit runs, since Sit changes its lens and Follow target.
        CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();

    }

    // Update is called once per frame
    void Update()
    {

        if (CanMove)
        {
            direction = new Vector2(Input.GetAxisRaw("Horizontal"), 0);
            GetComponent<Animator>().SetFloat("Speed", System.Math.Abs(direction.x));
            // Direction gets the input negated: right (1) sends -1 and left sends 1.
            GetComponent<Animator>().SetFloat("Direction",Input.GetAxisRaw("Horizontal") * (-1));
        }
    }
    void FixedUpdate()
    {
        if (CanMove == true)
        {

            // Only x comes from input (for example 1 × Speed 2 = 2), and y is kept so gravity
            // still acts. While CanMove is false, the last velocity is left untouched.
            GetComponent<Rigidbody2D>().velocity = new Vector2(direction.x * Speed, GetComponent<Rigidbody2D>().velocity.y);


        }
    }

    void SitDown()
    {
        // Turning CanMove off also stops Update from reading input, so Speed and Direction keep
        // their last values.
        CanMove = false;
        GetComponent<Animator>().SetBool("SitDown", false);
    }
void Sit()
    {
        GetComponent<Animator>().SetBool("SitDown", false);
        GetComponent<Animator>().SetBool("Sit", true);
        GetComponent<Renderer>().enabled = false;
        Walker_BIG.SetActive(true);
         CAM.m_Lens.OrthographicSize = 1;
         CAM.Follow = CAM_POINT.transform;
         Opener.GetComponent<AudioSource>().mute =true;
        StartCoroutine(CanMoveSlow());
    }
    void Steping()
    {
        Step.Play();
    }
    void Steping2()
    {
        Step2.Play();
    }

    IEnumerator CanMoveSlow()
    {

        yield return new WaitForSeconds(2.5f);
        SHUES.UP = true;
        // If Sit runs more than once, DoIt lets the sound play only the first time, while SHUES.UP
        // is set each time.
        if (DoIt == true)
        {
            SUESOUND.Play();
            DoIt = false;
        }
        StartCoroutine(CanMoveSlow2());
    }
    IEnumerator CanMoveSlow2()
    {
        yield return new WaitForSeconds(2f);
        MOUTH_OPENER.SetActive(true);
        TOFACE.CanMove = true;
        StartCoroutine(ENDID());

    }

   IEnumerator ENDID()
    {


        yield return new  WaitForSeconds(5f);
        // The scene loads 2.5 + 2 + 5 = 9.5 s after Sit.
        SceneManager.LoadScene("SCENE_BuisnessMAN");
    }
}
