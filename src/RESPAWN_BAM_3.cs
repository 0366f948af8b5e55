/*
 * Respawns the BAM player at a fixed point for a fight scene. When the player's fade flag becomes
 * 1 while alive, it clears all ENEMY objects and spawns MONSTER again if FUNKYMONSTERALIVE is
 * true. It refills the pistol, and restores gas if BAM_HAVE_GAS is set, and re-arms six monster
 * spawners. During the fade-out, control returns partway through, and the reset is rearmed once
 * the overlay fully clears.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RESPAWN_BAM_3 : MonoBehaviour
{
    public GameObject Elevator_Black;
    public Image ElevatorImageAlpha;
    public int Elevator_Black_Alpha;
    public BAM_CONTROLLER Player;
    public MONSTER_INST_UNIVERSE iNSTANSIATER;

    float PlayerX;
    float PlayerY;
    float PlayerZ;
    bool ResetENEMYS = true;
    public bool FUNKYMONSTERALIVE = true;



    public Transform Inst_Point;
    public Transform Player_Point;
    public GameObject MONSTER;
    public bool BAM_HAVE_GAS;

    public MONSTER_INST_UNIVERSE INST_2,INST_3,INST_4;
    public MONSTER__INST_UNIVERSE_2 INST_2_NO_GAS, INST_3_NO_GAS, INST_4_NO_GAS;

    void Start()
    {
        Elevator_Black_Alpha = 0;
        // The respawn position comes from Player_Point at Start, not from a trigger, so it never
        // changes during play.
        PlayerX = Player_Point.position.x; PlayerY = Player_Point.position.y; PlayerZ = Player_Point.position.z;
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
            Player.CanMove = false;
        }

        ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();
        ElevatorImageAlpha.color = new Color(ElevatorImageAlpha.color.r, ElevatorImageAlpha.color.g, ElevatorImageAlpha.color.b, ElevatorImageAlpha.color.a - 0.9f * Time.deltaTime);

        // Each frame CanMove is first cleared and then set again here once alpha is 0.7 or less.
        // Starting from 1 at 0.9 per second, the player regains control after about 0.33 s, while
        // the screen is still mostly dark.
        if (ElevatorImageAlpha.color.a <= 0.7)
        {
            Player.CanMove = true;
            Player.isShooting = true;
            Player.isAiming = false;
        }
        if (ElevatorImageAlpha.color.a <= 0f)
        {
            Elevator_Black_Alpha = 0;
            Player.Elevator_Black_Alpha = 0;
            ResetENEMYS = true;
        }
    }

    public void EnterRESPAWN()
    {
        foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("ENEMY"))
            Destroy(enemy);

        // The monster comes back only while this flag is true.
        if (FUNKYMONSTERALIVE)
        {
            Instantiate(MONSTER, Inst_Point.position, Inst_Point.rotation);
            
        }
        Player.transform.position = new Vector3(PlayerX, PlayerY, 0f);

        if (!Player.FacingRight)
        {
            Player.Flip();
        }

        Player.isShooting = true;
        Player.isAiming = false;
        // Refills the magazine to 7 on every respawn, whatever was left.
        Player.BulletsNum = 7;
        if (BAM_HAVE_GAS)
        {
            // With gas, the tank is refilled to 160 and the idle gas sound plays while the aiming
            // sound is stopped.
            Player.GAS_IS_ON = true; Player.GASNum = 160; Player.isShooting = true;
            Player.GAS_IDLE.Play(); Player.GAS_AIM.Stop();
        }
        Player.Animator.SetBool("Dead", false);
        Player.Animator.SetBool("Reload", false);
        Player.Animator.SetBool("Aiming", false);
        Player.Animator.SetBool("TalkF", false);

        
        // Setting Doit on all six spawners, three with gas and three without, lets them spawn
        // again after the respawn.
        INST_2.Doit = true;
        INST_3.Doit = true;
        INST_4.Doit = true;
        INST_2_NO_GAS.Doit = true;
        INST_3_NO_GAS.Doit = true;
        INST_4_NO_GAS.Doit = true;
    }
}
