/*
 * Reacts once playerMovement.INIsDONE turns true. From then on, each frame it hides the exit light
 * and exit object, closes this animator and points the Cinemachine camera at GUAD. On the first
 * such frame it moves the spawned SPIDER_KLO clone 15 units left of GUAD, flips it, and after 4
 * seconds sets parkManager.TimeToFIN. TurnOnExit and OpenClose are not called in this class.
 */
using Cinemachine;
using System.Collections;
using UnityEngine;

public class Elevator_SERVICES : MonoBehaviour
{
    private CinemachineVirtualCamera CAM;
    public GameObject CAMERA;
   public GameObject  LightER;
   public GameObject  exitER;
    public PlayerMovement playerMovement;
    public GameObject GUAD;
    public GameObject SPIDER_KLO;
    public Transform  SPIDER_KLO_POINT;
    public ParkManager parkManager;
    private bool fliped;
    public  bool closed;
    [Header("Sounds")]
    public AudioSource OpenCloseSound;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    if(playerMovement.INIsDONE == true)
        {
        TurnOFFExit();
        GetComponent<Animator>().SetBool("Close",true);
        CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();
        CAM.LookAt = GUAD.transform;
        CAM.Follow = GUAD.transform;
        if(fliped == false)
        {
        // The spider is found by its clone name, and GameObject.Find returns null if no active
        // object has that name, which would throw on the next line.
        GameObject Spidr = GameObject.Find("SPIDER_KLO(Clone)");
        Spidr.transform.position = new Vector3(GUAD.transform.position.x - 15,Spidr.transform.position.y);
        Spidr.GetComponent<spider_klo>().Flip();
        StartCoroutine(PEREHOD_NEXT_SCENE());
        // fliped limits the move, the flip and the coroutine to one run, while the lines above
        // repeat every frame.
        fliped = true;
        }
        }
    }

      IEnumerator PEREHOD_NEXT_SCENE()
    {
        
        yield return new WaitForSeconds(4);
        parkManager.TimeToFIN = true;
        
    }
    private void TurnOnExit()
    {
        LightER.SetActive(true);
        exitER.SetActive(true);
    }

    private void TurnOFFExit()
    {
       LightER.SetActive(false);
       exitER.SetActive(false);
    }

    private void OpenClose()
    {
        OpenCloseSound.Play();
        closed = true;
    }
}
