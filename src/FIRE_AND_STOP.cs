/*
 * Two seconds after Start, it widens the camera's field of view to 80 and activates FALL_SCENE;
 * 4.2 seconds later, 6.2 seconds after Start, it destroys its own GameObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Cinemachine;

public class FIRE_AND_STOP : MonoBehaviour
{
    CinemachineVirtualCamera CAM;
    public GameObject CAMERA;
    public GameObject FALL_SCENE;
    private bool LetsGO = true;
    private bool LetsGo2 = true;

    // Start is called before the first frame update
    void Start()
    {
        CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();
        StartCoroutine(CanMoveSlow());
    }

    // Update is called once per frame
    void Update()
    {
    }
     IEnumerator CanMoveSlow()
    {
       yield return new WaitForSeconds(2);
        // LetsGO lets this branch run at most once per component, even if CanMoveSlow is started
        // again.
        if(LetsGO)
        {
            CAM.m_Lens.FieldOfView = 80;
            FALL_SCENE.SetActive(true);
            LetsGO = false;
            StartCoroutine(CanMoveSlow2());
        }  
    }
    IEnumerator CanMoveSlow2()
    {
        yield return new WaitForSeconds(4.2f);
       Destroy(this.gameObject);
    }
}
