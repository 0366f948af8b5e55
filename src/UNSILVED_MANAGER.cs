/*
 * Polls flags on other scene objects each frame and runs three intro steps. When the toilet door's
 * onetime flag is true, it keeps the talk active and shows the hand checker once. When the BAM
 * controller reports SIT, the camera follows MR_OHARA, and once only it enables cop movement and
 * the cop button, blacks the screen, swaps the door for fog and plays the drums. When the demon
 * reports KillisDone, it switches the lights, follows the dead cop, plays SPIDER and clears SIT.
 */
using UnityEngine;
using Cinemachine;

public class UNSILVED_MANAGER : MonoBehaviour
{
    public Toilet_Door toilet_Door;
    public FRESER_TALK_2 fRESER_TALK_2;
    public GameObject BAM_HAND_CHECKER;
    public BAM_CONTROLLER bAM_CONTROLLER;
    public RECEPT_COP_CONTROLLER _COP_CONTROLLER;
    public UNSOLVED_BACK_MUSIC bACK_MUSIC;

    public GameObject CopButton;
    public GameObject BAM;
    public GameObject MR_OHARA;
    bool GoMrOhara = false;
    private CinemachineVirtualCamera CAM;
    public GameObject CAMERA;
    public GameObject Intro_DOOR;
    public GameObject Intro_Fog;
    public H_DEMON h_DEMON;
    bool hipster_kill_ohara;

    public GameObject INTRO_PRE_RED_LIGHT;
    public GameObject INTRO_LAMS;
    public GameObject INTRO_RED_LIGHT;
    public GameObject INTRO_DEAD_COP;
    bool ActivateHand = true;

    // Start is called before the first frame update
    void Start()
    {
       // The virtual camera is fetched once here, and both the SIT branch and the kill branch in
       // Update write its Follow target.
       CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();
    }

    // Update is called once per frame
    void Update()
    {
        if (toilet_Door.onetime == true)
        {
            // This is set again on every frame while the door flag is true; only the hand checker
            // below is guarded to run once.
            fRESER_TALK_2.TALK_IS_ACTIVE = true;
            if (ActivateHand == true)
            {
                BAM_HAND_CHECKER.SetActive(true);
                ActivateHand = false;
            }

        }

        if (bAM_CONTROLLER.SIT == true)
        {
            // Follow is reassigned every frame while SIT holds, so any other target set meanwhile
            // is overwritten.
            CAM.Follow = MR_OHARA.transform;
            if (GoMrOhara == false)
            {
                _COP_CONTROLLER.CanMove = true;
                CopButton.SetActive(true);
                _COP_CONTROLLER.black_screen();
                MR_OHARA.GetComponent<Animator>().SetBool("Show", false);
                Intro_DOOR.SetActive(false);
                Intro_Fog.SetActive(true);
                bACK_MUSIC.OHARA_DRUMS.Play();
                GoMrOhara = true;
            }
        }

        if (h_DEMON.KillisDone == true && hipster_kill_ohara == false)
        {
            INTRO_PRE_RED_LIGHT.SetActive(false);
            INTRO_LAMS.SetActive(true);
            INTRO_RED_LIGHT.SetActive(true);
            CAM.Follow = INTRO_DEAD_COP.transform;
            bACK_MUSIC.SPIDER.Play();
            // Clearing SIT stops the branch above from snapping the camera back to MR_OHARA, so
            // the dead cop stays followed.
            bAM_CONTROLLER.SIT = false;
            hipster_kill_ohara = true;
        }
    }
}
