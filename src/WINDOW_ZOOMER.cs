/*
 * Plays a camera zoom on start. The orthographic size is set to 10 and shrinks each frame toward
 * 7. Once it drops below 8, MAOSTER is shown. At 7, the monster is swapped for the black and
 * glitch objects, and 2 s later the main scene is enabled and WINDOW destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Cinemachine;

public class WINDOW_ZOOMER : MonoBehaviour
{

    private CinemachineVirtualCamera CAM;
    public GameObject MAOSTER;
    public GameObject BlackER;
    public GameObject GLITCH;
    public GameObject main_SCENE;
    public GameObject CAMERA;
    public GameObject WINDOW;
    bool DoMonster = true;
    bool DoBlack = true;

    // Start is called before the first frame update
    void Start()
    {
        CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();
        CAM.m_Lens.OrthographicSize = 10;
    }

    // Update is called once per frame
    void Update()
    {
        if (CAM.m_Lens.OrthographicSize > 7)
        {
            // The step is per frame and not scaled by deltaTime, so the 3-unit zoom takes 1000
            // frames, about 17 s at 60 fps.
            CAM.m_Lens.OrthographicSize = CAM.m_Lens.OrthographicSize -0.003f;
        }
        if (CAM.m_Lens.OrthographicSize <8 && DoMonster == true)
        {
            MAOSTER.SetActive(true);
            DoMonster = false;
        }
        // The size stays at or below 7 from here on, so DoBlack keeps FIN from starting more than
        // once.
        if (CAM.m_Lens.OrthographicSize <= 7 && DoBlack == true)
        {
            BlackER.SetActive(true);
            GLITCH.SetActive(true);
            MAOSTER.SetActive(false);
            DoBlack = false;
            StartCoroutine(FIN());
        }
    }
    IEnumerator FIN()
    {
        yield return new WaitForSeconds(2);
        main_SCENE.SetActive(true);
        Destroy(WINDOW);
    }


}
