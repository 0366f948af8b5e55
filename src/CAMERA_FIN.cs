using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Cinemachine;

/// <summary>
/// Cutscene end step: widens the virtual camera, hides the player, then removes this object after
/// five seconds.
/// </summary>
public class CAMERA_FIN : MonoBehaviour
{
    public GameObject CAMERA;
    CinemachineVirtualCamera CAM;
    public GameObject PLAYER;

    // Start is called before the first frame update
    void Start()
    {
        CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();

        // Field of view is in degrees; 132 is a very wide shot, and CAM_100 and CAM_80 later ease
        // it toward 96 and 80.
        CAM.m_Lens.FieldOfView = 132;

        StartCoroutine(CanMoveSlow());

        // The player stays inactive; nothing in this script turns it back on.
        PLAYER.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator CanMoveSlow()
    {
        yield return new WaitForSeconds(5);

        Destroy(this.gameObject);
    }
}
