/*
 * On the first Player-tagged entry into its trigger, it switches scene objects: Thrower_Gunner and
 * Reader_Scene are turned on, and Staxher and REader are turned off. It narrows the Cinemachine
 * camera's field of view by 40 and makes the camera follow CAM_POSITION.
 */
using UnityEngine;
using Cinemachine;

public class STAZHER_CHECK : MonoBehaviour
{
    CinemachineVirtualCamera CAM;
    public GameObject CAMERA;
    bool LetsGo=false;
    public GameObject CAM_POSITION;
    public GameObject Thrower_Gunner;
    public GameObject Staxher;
    public GameObject Reader_Scene;
    public GameObject REader;

    void Start()
    {
      CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();    
    }

    void Update()
    {
   
    }

    private void OnTriggerEnter2D(Collider2D TalkInfo)
    {

        if (TalkInfo.CompareTag("Player")&& !LetsGo)
        {
            Thrower_Gunner.SetActive(true) ;
            Staxher.SetActive(false);
            REader.SetActive(false);
            Reader_Scene.SetActive(true);
            // The subtraction is relative, for example 60 becomes 20. A second run would narrow it
            // again, so LetsGo limits this to one run.
            CAM.m_Lens.FieldOfView -= 40;
            CAM.Follow = CAM_POSITION.transform;
            LetsGo=true;
        }

    }




}
