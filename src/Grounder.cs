/*
 * When a collider tagged "BloodRope" enters this trigger, it spawns a blood splash at the player's
 * position and flags the player's movement as blooded by the rope. It also points the virtual
 * camera's LookAt and Follow at the new splash, so the camera tracks the splash instead of the
 * player. Each entry spawns another splash and retargets the camera to the newest one.
 */
using Cinemachine;
using UnityEngine;

public class Grounder : MonoBehaviour
{
    private CinemachineVirtualCamera CAM;
    public GameObject CAMERA;
    private GameObject Blood_Splash;
    public GameObject b_splash;
    public GameObject Player;
    public PlayerMovement playerMovement;
    // Start is called before the first frame update
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {
      
    }

    private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.CompareTag("BloodRope"))
        {
            Blood_Splash=Instantiate(b_splash, Player.transform.position, Player.transform.rotation);
            playerMovement.BloodedByRope=true;
            CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();
            CAM.LookAt = Blood_Splash.transform;
            CAM.Follow = Blood_Splash.transform;
        }
    }
}
