/*
 * Sets up an opening shot on scene start: the Cinemachine camera's field of view becomes 98, and
 * one coroutine waits 5 s. It then shows SWAT_STREET, turns METAL_BEAT_SOUND to full volume, hides
 * Command_and_Due and SCREEM_KING and points the camera at CAM_CENTER.
 */
using Cinemachine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FRONT_SCREAM : MonoBehaviour
{
    
    public GameObject CAM_CENTER;
    public GameObject SWAT_STREET;
    public GameObject SCREEM_KING;
    public GameObject Command_and_Due;
    public GameObject METAL_BEAT_SOUND;
    private bool DoIt = true;

    public GameObject CAMERA;
    private CinemachineVirtualCamera CAM;



    // Start is called before the first frame update
    void Start()
    {
        CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();

        CAM.m_Lens.FieldOfView = 98.0f;

        StartCoroutine(CanMoveSlow());

    }

    
    void Update()
    {
        
    }

    IEnumerator CanMoveSlow()
    {
        yield return new WaitForSeconds(5.0f);
        // DoIt starts true and the coroutine is started once per Start, so SWAT_STREET is shown
        // once.
        if (DoIt) { SWAT_STREET.SetActive(true); }
        METAL_BEAT_SOUND.GetComponent<AudioSource>().volume = 1;
        Command_and_Due.SetActive(false);
        CAM.m_Follow = CAM_CENTER.transform;
        DoIt = false;
        SCREEM_KING.SetActive(false);
        
        
    }
}
