/*
 * DAVIS_TIRN switches the player's animator from Talk to TurnAround, sets Play_PIANO on i_DAVIS__,
 * hides Girl, sets the camera's orthographic size to 6.8 and destroys CURRENT_SCENE. CAM must
 * already have been fetched in Start.
 */
using UnityEngine;
using Cinemachine;

public class DEVIL_HAND_TURN_DAVIS : MonoBehaviour
{
    CinemachineVirtualCamera CAM;
    public GameObject CAMERA;
    public GameObject Player;
    public GameObject Girl;
    public GameObject CURRENT_SCENE;
    public I_DAVIS__TALK_2 i_DAVIS__;

    // Start is called before the first frame update
    void Start()
    {
        CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void DAVIS_TIRN()
    {
        Player.GetComponent<Animator>().SetBool("Talk", false);
        Player.GetComponent<Animator>().SetBool("TurnAround", true);
        i_DAVIS__.Play_PIANO = true;
        Girl.SetActive(false);
        CAM.m_Lens.OrthographicSize = 6.8f;
        Destroy(CURRENT_SCENE);
    }
}
