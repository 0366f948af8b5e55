/*
 * Fades a full-screen black image in, switches the view to FRESER with red lighting, then fades it
 * out again. DoIt, set by the final talk, starts the fade-in only while isActive is true. Each
 * frame Elevator_Black_ON raises alpha until it reaches 1. At that point the Cinemachine camera
 * follows FRESER, both white lights turn off and both red ones turn on. StartFromOtherFlour then
 * hands over to Elevator_Black_OFF, which lowers alpha until it reaches 0.
 */
using Cinemachine;
using UnityEngine;
using UnityEngine.UI;

public class FROM_BAM_TO_FRESER : MonoBehaviour
{
    private CinemachineVirtualCamera CAM;
    public GameObject CAMERA;

    public bool DoIt;
    public bool isActive;

    public GameObject Elevator_Black;
    public Image ElevatorImageAlpha;
    /// <summary>
    /// Used as a 0/1 phase marker, not as the image's actual alpha.
    /// </summary>
    public int Elevator_Black_Alpha;
    public GameObject PlayerDUDE;

    public BAM_CONTROLLER Player;
    public GameObject FRESER;

    public GameObject White_Light, Red_Light;
    public GameObject Toilet_White_Light, Toilet_Red_Light;

    public bool StartJump;
    public bool StartFromOtherFlour;

    void Start()
    {
        Elevator_Black_Alpha = 0;
        CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();
    }

    // Update is called once per frame
    void Update()
    {
        if(DoIt && !StartJump && isActive)
        {
            StartJump = true;
            DoIt = false;
        }

        if(StartJump)
        { Elevator_Black_ON(); }

        if(StartFromOtherFlour)
        {
            Elevator_Black_Alpha = 1;
            Elevator_Black_OFF();
        }
    }

    private void Elevator_Black_ON()
    {

        if (Elevator_Black_Alpha == 0) { Player.CanMove = false; }
        PlayerDUDE.GetComponent<Animator>().SetBool("TalkF", true);

        ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();

        // Alpha rises by 0.9 per second from wherever it currently is, so a fade from 0 takes
        // about 1.1 s; at 60 fps each frame adds about 0.015.
        ElevatorImageAlpha.color = new Color(ElevatorImageAlpha.color.r, ElevatorImageAlpha.color.g, ElevatorImageAlpha.color.b, ElevatorImageAlpha.color.a + 0.9f * Time.deltaTime);

        if (ElevatorImageAlpha.color.a >= 1)
        {
            Elevator_Black_Alpha = 1;
            StartFromOtherFlour = true;
            CAM.Follow = FRESER.transform;
            White_Light.SetActive(false);
            Red_Light.SetActive(true);
            Toilet_White_Light.SetActive(false);
            Toilet_Red_Light.SetActive(true);
            StartJump = false; }
    }

    private void Elevator_Black_OFF()
    {

        if (Elevator_Black_Alpha == 1)
        {  ElevatorImageAlpha = Elevator_Black.GetComponent<Image>(); }

        ElevatorImageAlpha.color = new Color(ElevatorImageAlpha.color.r, ElevatorImageAlpha.color.g, ElevatorImageAlpha.color.b, ElevatorImageAlpha.color.a - 0.9f * Time.deltaTime);

        if (ElevatorImageAlpha.color.a <= 0)
        {
            Elevator_Black_Alpha = 0; StartFromOtherFlour = false;
        }
    }
}
