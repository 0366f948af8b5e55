/*
 * Runs a one-time roll: when the player enters this trigger, this body moves right at 5 units per
 * second with the camera following ROLLER, while the player is held still in a talking pose with
 * the gun lowered. Once this object passes APoint on x, it stops and Roll_SCENE switches on. DoIt
 * then goes false, which stops both the trigger and the stop check from firing again.
 */
using UnityEngine;
using Cinemachine;

public class CAMROLLER : MonoBehaviour
{
    CinemachineVirtualCamera CAM;
    public GameObject CAMERA;
    public GameObject ROLLER;

    public GameObject Player;

    public GameObject APoint;

    public STAZHER_CONTROLLER playerMovement;

    public GameObject Roll_SCENE;

    private bool DoIt = true;
    private bool LetsGo;

    // Start is called before the first frame update
    void Start()
    {
        CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();

    }

    // Update is called once per frame
    void Update()
    {
        if(LetsGo)
        {
            // This runs every frame while LetsGo holds. Only x is forced, so gravity still acts on
            // y.
            GetComponent<Rigidbody2D>().velocity = new Vector2(5, GetComponent<Rigidbody2D>().velocity.y);
            CAM.Follow = ROLLER.transform;

            playerMovement.CanMove = false;
            playerMovement.isAiming = false;
            Player.GetComponent<Animator>().SetBool("Aiming", false);
            Player.GetComponent<Animator>().SetBool("TalkGUN", true);
        }

        if(LetsGo && transform.position.x > APoint.transform.position.x && DoIt)
        {
            LetsGo = false;
            GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            Roll_SCENE.SetActive(true);
            DoIt = false;
        }
    }

    void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.CompareTag("Player") && DoIt)
        {
            LetsGo = true;
        }
    }
}
