/*
 * Moves this object's Rigidbody2D along x to carry the camera away from the player and back. While
 * LetsGo is set, the object runs left at 20, the virtual camera follows ROLLER and player control
 * is locked. While LetsGoBack is set, it runs right at 18. Both flags are public and set from
 * outside, and each one clears itself at its stop point.
 */
using UnityEngine;
using Cinemachine;

public class Cam_Roller : MonoBehaviour
{
    CinemachineVirtualCamera CAM;
    public GameObject CAMERA;
    public bool LetsGo;
    public bool LetsGoBack;
    public GameObject Player;
    public BAM_CONTROLLER playerMovement;
    public GameObject ROLLER;
    public GameObject APoint;
    public GameObject BPoint;

    // Start is called before the first frame update
    void Start()
    {
        // Puts ROLLER at the player's position before any run starts.
        ROLLER.transform.position = Player.transform.position;
        CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();
    }

    // Update is called once per frame
    void Update()
    {
        if (LetsGo == true)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-20, GetComponent<Rigidbody2D>().velocity.y);
            CAM.Follow = ROLLER.transform;
            playerMovement.CanMove = false;
        }

        if (LetsGoBack == true)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(18, GetComponent<Rigidbody2D>().velocity.y);
        }
        
        // The leftward run stops when this object's x passes APoint. The return stops when
        // ROLLER's x passes BPoint. If both flags are set in one frame, the later velocity of 18
        // wins.
        if (LetsGo == true && transform.position.x < APoint.transform.position.x)
        {
            LetsGo = false;
            GetComponent<Rigidbody2D>().velocity = new Vector2(0,0);
        }

        if (LetsGoBack == true && ROLLER.transform.position.x > BPoint.transform.position.x)
        {
            LetsGoBack = false;
            GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            CAM.Follow = Player.transform;
            playerMovement.CanMove = true;

        }

        
    }
}
