/*
 * Runs a scripted sequence on scene start. 1.6 s after Start a red light turns on. 1.6 s later the
 * virtual camera follows the player, one object is hidden, the player regains control, and several
 * rooms switch from white to red variants. Scene jumpers are set selectively: the main one is
 * enabled, the corridor and street ones are disabled, and a street-locked message is shown. Start
 * also sets the music's StopFraser flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Cinemachine;

public class PRE_START_ROAR : MonoBehaviour
{

    public GameObject RED_LIGHT;
    public GameObject CAMERA;
    public GameObject Player;
    private CinemachineVirtualCamera CAM;
    public GameObject Freser;
    public BAM_CONTROLLER PlayerDUDE;
    public UNSOLVED_BACK_MUSIC _MUSIC;
    public SCENE_JUMPER _JUMPER;
    public SCENE_JUMPER _CORRIDOR_JUMPER;
    public SCENE_JUMPER _CORRIDOR_JUMPER2;
    public SCENE_JUMPER _STREET_JUMPER;
    
    public GameObject BetterCheck;
    public GameObject DontBack;
    public GameObject StreetIsLocked;
    
    public GameObject red_invest;
    public GameObject white_invest;
    public GameObject red_corridor;
    public GameObject white_corridor;
    public GameObject red_office;
    public GameObject white_office;
    
    public GameObject toilet_red;
    public GameObject toilet_skelet;

    private bool Doit = true;



    void Start()
    {
        
        StartCoroutine(ROAR());
        // The camera component is fetched here, well before ToBAM uses it 3.2 s later.
        CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();
        _MUSIC.StopFraser = true;
    }







    private IEnumerator ROAR()
    {
        yield return new WaitForSeconds(1.6f);
        RED_LIGHT.SetActive(true);
        StartCoroutine(ToBAM());
    }

    private IEnumerator ToBAM()
    {
        yield return new WaitForSeconds(1.6f);
        // Doit is cleared at the end of the block, so the scene switch happens at most once.
        if (Doit == true)
        {
            CAM.Follow = Player.transform;
            Freser.SetActive(false);
            // Clearing TalkF together with setting CanMove hands control back to the player in a
            // non-talking pose.
            PlayerDUDE.GetComponent<Animator>().SetBool("TalkF", false);
            PlayerDUDE.CanMove = true;
            _JUMPER.isActive = true;
            _CORRIDOR_JUMPER.isActive = false;
            _CORRIDOR_JUMPER2.isActive = false;
            BetterCheck.SetActive(true);
            DontBack.SetActive(false);
            red_invest.SetActive(true);
            white_invest.SetActive(false);
            red_corridor.SetActive(true);
            white_corridor.SetActive(false);
            red_office.SetActive(true);
            white_office.SetActive(false);
            _STREET_JUMPER.isActive = false;
            StreetIsLocked.SetActive(true);
            toilet_red.SetActive(false);
            toilet_skelet.SetActive(false);
            Doit = false;
        }
        
    }



}
