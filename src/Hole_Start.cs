/*
 * Menu actions: StartGame sets the Cinemachine virtual camera's field of view to 60, activates the
 * pause menu, cave and music objects and hides the intro; Quit exits the application.
 */
using Cinemachine;
using UnityEngine;

public class Hole_Start : MonoBehaviour
{   public GameObject CAMERA;
    CinemachineVirtualCamera CAM;
    public GameObject POUSE_MENU;
    public GameObject INTRO;
    public GameObject CAVE;
    public GameObject MUSIC;

    
    public void StartGame()
    {
       CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();
        CAM.m_Lens.FieldOfView = 60;
        POUSE_MENU.SetActive(true);
        CAVE.SetActive(true);
        MUSIC.SetActive(true);
        INTRO.SetActive(false);
    }

    public void Quit()
    {
        Application.Quit();
    }
}
