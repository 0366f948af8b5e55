/*
 * Respawns the BAM player behind a black screen. When the player's Elevator_Black_Alpha flag
 * becomes 1 and the player is alive, it destroys every ENEMY-tagged object and spawns a fresh
 * Hipster_DEMON. It then moves the player to the stored respawn point, sitting, hidden and facing
 * right. The black overlay then fades out and keeps the player frozen until it clears, and
 * clearing the flags rearms the reset.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RESPAWN_BAM_1 : MonoBehaviour
{
    public GameObject Elevator_Black;
    public Image ElevatorImageAlpha;
    public int Elevator_Black_Alpha;
    public BAM_CONTROLLER Player;
    public Transform Hipster_Point;
    public GameObject Hipster_DEMON;


    float PlayerX;
    float PlayerY;
    float PlayerZ;
    /// <summary>
    /// Makes the respawn run once per fade. It is set back to true only when the overlay alpha
    /// reaches 0.
    /// </summary>
    bool ResetENEMYS = true;

    void Start()
    {
        
    }

    void Update()
    {


        if (Player.Elevator_Black_Alpha == 1 && !Player.dead && ResetENEMYS)
        {
            EnterRESPAWN();
            ResetENEMYS = false; 
        }

        if (Player.Elevator_Black_Alpha == 1)
        {
            Elevator_Black_Alpha = 1;
            Elevator_Black_OFF();
        }

    }

    void Elevator_Black_OFF()
    {
        if (Elevator_Black_Alpha == 1)
        {
            // Runs on every fading frame, so the player cannot move while the overlay is visible.
            Player.CanMove = false;
        }

        ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();
        // Alpha drops by 0.9 per second; starting from 1, it reaches 0 after about 1.1 s, for
        // example about 67 frames at 60 fps.
        ElevatorImageAlpha.color = new Color(ElevatorImageAlpha.color.r, ElevatorImageAlpha.color.g, ElevatorImageAlpha.color.b, ElevatorImageAlpha.color.a - 0.9f * Time.deltaTime);
        if (ElevatorImageAlpha.color.a <= 0f)
        {
            Elevator_Black_Alpha = 0;
            Player.Elevator_Black_Alpha = 0;
            ResetENEMYS = true;
        }
    }



    void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.CompareTag("Player"))
        {
            // Stores this object's own position, not the player's, so the respawn point is where
            // this trigger sits.
            PlayerX = transform.position.x;
            PlayerY = transform.position.y;
            PlayerZ = transform.position.z;

        }
    }

    public void EnterRESPAWN()
    {
        foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("ENEMY"))
            Destroy(enemy);

        Instantiate(Hipster_DEMON, Hipster_Point.position, Hipster_Point.rotation);

        // The stored Z is not used; the player is placed at depth 0.
        Player.transform.position = new Vector3(PlayerX, PlayerY, 0f);
        // Flip is called only when the player faces left, so the respawn always leaves them facing
        // right.
        if (!Player.FacingRight)
        {
            Player.Flip();
        }
        Player.isHidding = true;
        Player.inHiddingZone = true;
        Player.Animator.SetBool("Crowl", false);
        Player.Animator.SetBool("Crawl_Dead", false);
        Player.Animator.SetBool("Sit_Out", false);
        Player.Animator.SetBool("Sit", true);
    }
}
