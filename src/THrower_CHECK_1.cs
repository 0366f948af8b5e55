/*
 * The first time a Finish-tagged collider enters this trigger, it activates SWAT_JUMP and points
 * the virtual camera at CAM_POSITION; LetsGo blocks later entries.
 */
using UnityEngine;
using Cinemachine;
public class THrower_CHECK_1 : MonoBehaviour {
    private CinemachineVirtualCamera CAM;
    private bool LetsGo;
    public GameObject CAMERA;

    public GameObject CAM_POSITION;
    public GameObject SWAT_JUMP;

    void Start() {
        CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();
    }

    // Update is called once per frame
    void Update()
    {
       
    }
    private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.CompareTag("Finish") && LetsGo == false)
        {
            SWAT_JUMP.SetActive(true);
            CAM.Follow = CAM_POSITION.transform;
            LetsGo = true;
        }
    }
}
