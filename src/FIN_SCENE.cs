/*
 * Setting the public LetsDoIt plays a cutscene once per setting: Update sends stop and play flags
 * to the music script, clears LetsDoIt and starts ACTION_1. Each ACTION coroutine waits, changes
 * objects or the camera, then starts the next one. The virtual camera moves between SCENE_CENTER
 * and CAM_CAR by changing its Follow target and field of view.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Cinemachine;
using UnityEngine.SceneManagement;

public class FIN_SCENE : MonoBehaviour
{
    public bool LetsDoIt;
    public UNSOLVED_BACK_MUSIC _MUSIC;
    CinemachineVirtualCamera CAM;
    public GameObject CAMERA;
    public GameObject CASSETE;
    public GameObject SCENE_CENTER;
    public GameObject SIT_COP;
    public GameObject MOONWALK_ONE;
    public GameObject MOONWALK_TWO;
    public GameObject MOONWALK_THREE;
    public GameObject Wood;
    public GameObject POLICE_CAR;
    public GameObject CAM_CAR;
    public GameObject FIN_TEXT;
    // Start is called before the first frame update
    void Start()
    {
        CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();
    }

    // Update is called once per frame
    void Update()
    {
        if(LetsDoIt)
        {
            _MUSIC.PlaySnap = true;
            _MUSIC.Detect_Cor_Horror_StopPlay = true;
            _MUSIC.StopToiletStoner = true;
            _MUSIC.StopStreetSnapper = true;
            StartCoroutine(ACTION_1());
            // Clearing the flag right after starting the chain keeps Update from launching a
            // second copy on the next frame.
            LetsDoIt = false;
        }
    }
    IEnumerator ACTION_1()
    {
        yield return new WaitForSeconds(3);
        CASSETE.SetActive(false);
        StartCoroutine(ACTION_2());
    }
    IEnumerator ACTION_2()
    {
        yield return new WaitForSeconds(2);
        // A field of view of 60 here and 40 in ACTION_4 makes the car shot a closer view.
        CAM.Follow = SCENE_CENTER.transform;
        CAM.m_Lens.FieldOfView = 60;
        StartCoroutine(ACTION_3());
    }
    IEnumerator ACTION_3()
    {
        yield return new WaitForSeconds(2.5f);
        SIT_COP.SetActive(false);
        MOONWALK_ONE.SetActive(true);
        StartCoroutine(ACTION_4());
    }
    IEnumerator ACTION_4()
    {
        yield return new WaitForSeconds(1);
        POLICE_CAR.SetActive(true);
        CAM.Follow = CAM_CAR.transform;
        CAM.m_Lens.FieldOfView = 40;
        StartCoroutine(ACTION_4a());
    }
    IEnumerator ACTION_4a()
    {
        yield return new WaitForSeconds(2);
        CAM.Follow = SCENE_CENTER.transform;
        CAM.m_Lens.FieldOfView = 60;
        POLICE_CAR.SetActive(false);
        MOONWALK_ONE.SetActive(false);
        MOONWALK_TWO.SetActive(true);
        MOONWALK_TWO.GetComponent<Animator>().SetBool("MoonTwo", true);
        StartCoroutine(ACTION_5());
    }
    IEnumerator ACTION_5()
    {
        yield return new WaitForSeconds(2);
        MOONWALK_THREE.SetActive(true);
        MOONWALK_TWO.SetActive(false);
        StartCoroutine(ACTION_6());
    }
    IEnumerator ACTION_6()
    {
       yield return new WaitForSeconds(0.1f);
       Wood.SetActive(true);
       StartCoroutine(ACTION_7());
    }
    IEnumerator ACTION_7()
    {
       // Cumulative times from the trigger: cassette hidden at 3 s, camera to the centre at 5,
       // first moonwalk at 7.5, police car at 8.5, second moonwalk at 10.5, third at 12.5, Wood at
       // 12.6, and FIN_TEXT after this wait at 24.1 s.
       yield return new WaitForSeconds(11.5f);
       FIN_TEXT.SetActive(true);
    }
}
