/*
 * Per-frame controller for rooms, lights and enemy spawns. It reads flags set on PlayerMovement,
 * ShootChecker, WoodDisapired and RESPAWN_PLAYER, and writes state back to them. Each door works
 * in two steps: pressing E in a zone starts the entering animation and locks movement; then, once
 * the player reports INIsDONE, the matching EnterNZONE method swaps the active rooms, moves and
 * flips the player, and clears the zone flag. A separate path destroys ENEMY-tagged objects on
 * respawn and uses the two INSTANSIATER objects as armed markers for spawning enemies again at the
 * elevators.
 */
using Cinemachine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LightsClicker : MonoBehaviour
{
    public ParticleSystem P1;
    public ParticleSystem P2;
    public GameObject GlobalLights;
    public GameObject LocalLights;
    public GameObject ShtrausROOM2;
    public GameObject ShtrausROOM3;
    public GameObject CAMERA;
    public GameObject ShtrausROOM;
    public GameObject ShtrausROOMWOOD;
    public GameObject EnterForth;
    public PlayerMovement Player;
    /// <summary>
    /// Fetched from CAMERA only on frames where the player is in the house, so it is unset before
    /// then.
    /// </summary>
    private CinemachineVirtualCamera CAM;
    public PlayerMovement playerMovement;

    public GameObject Enter_SIX;
    public GameObject FlourCheck;
    public GameObject ElevatorLight;
    public WoodDisapired Warior;

    public GameObject SevenEnterZone;
    public GameObject SixEnterZone;
    public GameObject FiveEnterZone;

    public GameObject Prislujnik2;
    public GameObject Prislujnik2SHOOTGUN;
    public Prislignik_Moves_and_Fire PrislujnikMoves;
    public Emillio emillio;
    public GameObject EmillioObj;

    public ShootChecker BrLight;
    public ShootChecker BrLight2;
    public GameObject Light_1;
    public GameObject Light_2;
    public GameObject redlight;

    public Prisl_ShootGUN Prisl_SHOTGUN;

    /// <summary>
    /// Spawn points: point 2 is used on respawn, point 3 by Enter2ZONE, point 4 by Enter3ZONE, and
    /// point 5 for the shotgun variant.
    /// </summary>
    public Transform Prisl_2_Point;
    public Transform Prisl_3_Point;
    public Transform Prisl_4_Point;
    public Transform Prisl_5_Point;

    public GameObject Black_Fonn;
    public GameObject CheckPointer;
    public GameObject CheckPointer2;

    public RESPAWN_PLAYER rESPAWN;

    /// <summary>
    /// Spawner objects whose active state also serves as an armed flag. Update calls the matching
    /// respawn once the player is at that elevator, then deactivates the object.
    /// </summary>
    public GameObject INSTANSIATER;
    public GameObject INSTANSIATER2;
    /// <summary>
    /// Set once the shotgun servant spawns in Enter3ZONE, so later entries without the gun don't
    /// spawn another.
    /// </summary>
    private bool GUNNERINST;

    public iNSTANSHIATER_enemy_elevator iNSTANSHIATER_Enemy_Elevator_SCR;
    public iNSTANSHIATER_enemy_elevator NSTANSHIATER_Enemy_Elevator_SCR2;

    void Start()
    {
        SevenEnterZone.SetActive(false);
        ElevatorLight.SetActive(true);
        GlobalLights.SetActive(true);
        LocalLights.SetActive(false);
        ShtrausROOM.SetActive(false);
        ShtrausROOM2.SetActive(false);
        ShtrausROOM3.SetActive(false);
        Enter_SIX.SetActive(false);
        ShtrausROOMWOOD.SetActive(false);
        FlourCheck.SetActive(false);
    }
    void Update()
    {

        // Reapplied on every frame while inHouse holds: hides the elevator and global lights,
        // narrows the camera to a 45-degree field of view and stops both particle systems.
        if (Player.inHouse == true)
        {
            Black_Fonn.SetActive(true);
            ElevatorLight.SetActive(false);
            GlobalLights.SetActive(false);
            LocalLights.SetActive(true);
            CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();
            CAM.m_Lens.FieldOfView = 45.0f; 
            P1.Stop();
            P2.Stop();
        }
        if (Player.inHouse == false)
        {
            LocalLights.SetActive(false);
        }

        // The first door has no E handler here; it fires as soon as both flags are set.
        if(Player.WeiWeEnteringEnterZone && Player.INIsDONE == true)
        {
            Enter1ZONE();
            Player.INIsDONE = false;
        }

        // E only starts the entering animation and locks movement; the room swap waits for
        // INIsDONE below. Zones three to seven repeat this same pair of checks.
        if (Input.GetKeyDown(KeyCode.E) && Player.WeinEnterZone_Next == true)
        {
            Player.GetComponent<Animator>().SetBool("isIN", true);
            Player.GetComponent<Animator>().SetBool("isOUT", false);
            playerMovement.MovinginDoors = true;
            Player.CanMove = false;
        }

         // Clearing INIsDONE after the call keeps the transition from running again on later
         // frames.
         if(Player.WeinEnterZone_Next == true && Player.INIsDONE == true)
        {
            Enter2ZONE();
            Player.INIsDONE = false;
        }

         if(Input.GetKeyDown(KeyCode.E) && Player.WeinEnterZone_Third == true)
        {
            Player.GetComponent<Animator>().SetBool("isIN", true);
            Player.GetComponent<Animator>().SetBool("isOUT", false);
            playerMovement.MovinginDoors = true;
            Player.CanMove = false;
        }
         if(Player.WeinEnterZone_Third == true && Player.INIsDONE == true)
        {
            Enter3ZONE();
            Player.INIsDONE = false;
        }
         if(Input.GetKeyDown(KeyCode.E) && Player.WeinEnterZone_Forth == true)
        {
            Player.GetComponent<Animator>().SetBool("isIN", true);
            Player.GetComponent<Animator>().SetBool("isOUT", false);
            playerMovement.MovinginDoors = true;
            Player.CanMove = false;
        }
        if(Player.WeinEnterZone_Forth == true && Player.INIsDONE == true)
        {
            Enter4ZONE();
            Player.INIsDONE = false;
        }

         if(Input.GetKeyDown(KeyCode.E) && Player.WeinEnterZone_Fifth == true)
        {
            Player.GetComponent<Animator>().SetBool("isIN", true);
            Player.GetComponent<Animator>().SetBool("isOUT", false);
            playerMovement.MovinginDoors = true;
            Player.CanMove = false;
        }
        if(Player.WeinEnterZone_Fifth == true && Player.INIsDONE == true)
        {
            Enter5ZONE();
            Player.INIsDONE = false;
        }

         if(Input.GetKeyDown(KeyCode.E) && Player.WeinEnterZone_Six == true)
        {
            Player.GetComponent<Animator>().SetBool("isIN", true);
            Player.GetComponent<Animator>().SetBool("isOUT", false);
            playerMovement.MovinginDoors = true;
            Player.CanMove = false;
        }
        if(Player.WeinEnterZone_Six == true && Player.INIsDONE == true)
        {
            Enter6ZONE();
            Player.INIsDONE = false;
        }


         if(Input.GetKeyDown(KeyCode.E) && Player.WeinEnterZone_Seventh == true)
        {
            Player.GetComponent<Animator>().SetBool("isIN", true);
            Player.GetComponent<Animator>().SetBool("isOUT", false);
            playerMovement.MovinginDoors = true;
            Player.CanMove = false;
        }
        if(Player.WeinEnterZone_Seventh == true && Player.INIsDONE == true)
        {
            Enter7ZONE();
            Player.INIsDONE = false;
        }

        // Consumed flag: it is reset first so the exit runs once. The exit shows the sprite that
        // Enter6ZONE hid, flips the player and plays the out animation.
        if(Warior.WariorHadCome)
        {
            Warior.WariorHadCome = false;
            Player.GetComponent<SpriteRenderer>().enabled = true;
            Player.GetComponent<Animator>().SetBool("isIN", false);
            Player.Flip();
            Player.GetComponent<Animator>().SetBool("isOUT", true);
        }

        // Checked every frame, so once the gun is picked up the sixth zone stays off and the
        // seventh stays on.
        if(Player.PickUPGun == true)
        {
            SevenEnterZone.SetActive(true);
            SixEnterZone.SetActive(false);
        }

        if(BrLight.Breacked == true)
        {
            Light_1.SetActive(false);
        }
        if(BrLight2.Breacked == true)
        {
            Light_2.SetActive(false);
        }
        // A new coroutine starts on each frame that both lights stay broken. The first to finish
        // turns the red light on 2.5 s after both broke; later ones only set it again.
        if(BrLight.Breacked == true && BrLight2.Breacked == true)
        {
            StartCoroutine(STurnOnREDLight());
        }

        // Destroys every ENEMY-tagged object. INSTANSIATER is activated inside the loop, so it is
        // armed only when at least one such object existed. The flags aren't cleared here, so this
        // repeats on every frame they stay set.
        if(rESPAWN.respowned == true && rESPAWN.resetENEMYS == true)
        {
            foreach (GameObject ENEMYS in GameObject.FindGameObjectsWithTag("ENEMY"))
            {

                Destroy(ENEMYS);
                INSTANSIATER.SetActive(true);
            }
        }
         // Fires once when the player reaches the first elevator, then disarms by clearing
         // playerishere and deactivating INSTANSIATER.
         if(INSTANSIATER.activeInHierarchy == true && iNSTANSHIATER_Enemy_Elevator_SCR.playerishere == true)
        {
            EnterRESPAWN();
            iNSTANSHIATER_Enemy_Elevator_SCR.playerishere = false;
            INSTANSIATER.SetActive(false);
        }

        if(rESPAWN.respowned2 == true && rESPAWN.resetENEMYS == true)
        {
            foreach (GameObject ENEMYS in GameObject.FindGameObjectsWithTag("ENEMY"))
            {

                Destroy(ENEMYS);
                INSTANSIATER2.SetActive(true);
            }
        }
         // Same arm-and-fire pattern for the second elevator, but it calls EnterRESPAWN2.
         if(INSTANSIATER2.activeInHierarchy == true && NSTANSHIATER_Enemy_Elevator_SCR2.playerishere == true)
        {
            EnterRESPAWN2();
            NSTANSHIATER_Enemy_Elevator_SCR2.playerishere = false;
            INSTANSIATER2.SetActive(false);
        }

    }

    /// <summary>
    /// The 2.5 s wait delays the red light until after both lights have gone dark.
    /// </summary>
    IEnumerator STurnOnREDLight()
    {
         yield return new WaitForSeconds(2.5f);
         redlight.SetActive(true);
    }

    IEnumerator Pri_SHOTGUN()
    {
        if (playerMovement.isDead == false)
        {
            yield return new WaitForSeconds(2.5f);
            Prisl_SHOTGUN.TimeToCome = true;

        }
    }

    /// <summary>
    /// Leaves the house without moving the player: shows the first room, restores MoveSpeed to 85
    /// and clears inHouse, which stops the inHouse block in Update.
    /// </summary>
    void Enter1ZONE()
    {
        GlobalLights.SetActive(false);
        LocalLights.SetActive(false);
        ShtrausROOM.SetActive(true);
        Black_Fonn.SetActive(true);
        Player.GetComponent<Animator>().SetBool("isIN", false);
        Player.GetComponent<Animator>().SetBool("isOUT", true);
        Player.GetComponent<Animator>().SetBool("isRUN", false);
        Player.MoveSpeed = 85.0f;
        Player.inHouse = false;
        Player.WeiWeEnteringEnterZone = false;
    }

    void Enter2ZONE()
    {
        GlobalLights.SetActive(false);
        LocalLights.SetActive(false);
        ShtrausROOM2.SetActive(true);
        // Moves the player down 5.5 units while keeping x; Enter3ZONE does the same, and zones
        // four and five move the player up 5.5.
        Player.transform.position = new Vector2(Player.transform.position.x, Player.transform.position.y - 5.5f);
        Player.GetComponent<Animator>().SetBool("isIN", false);
        Player.Flip();
        Player.GetComponent<Animator>().SetBool("isOUT", true);
        Player.GetComponent<Animator>().SetBool("isRUN", false);
        Player.MoveSpeed = 85.0f;
        Player.WeinEnterZone_Next = false;
        Player.E_BUTTON = false;

        // With the gun picked up, a servant spawns at point 3 every time this door is used.
        if(playerMovement.PickUPGun == true)
        {
            Instantiate(Prislujnik2, Prisl_3_Point.position, Prisl_3_Point.rotation);
        }
    }

    void Enter3ZONE()
    {
        GlobalLights.SetActive(false);
        LocalLights.SetActive(false);
        ShtrausROOM2.SetActive(true);
        ShtrausROOM3.SetActive(true);
        
        Player.transform.position = new Vector2(Player.transform.position.x, Player.transform.position.y - 5.5f);
        Player.GetComponent<Animator>().SetBool("isIN", false);
        Player.Flip();
        Player.GetComponent<Animator>().SetBool("isOUT", true);
        Player.GetComponent<Animator>().SetBool("isRUN", false);
        Player.MoveSpeed = 85.0f;
        Player.WeinEnterZone_Third = false;
        Player.E_BUTTON = false;

        // With the gun, a servant spawns at point 4 and the fifth zone is hidden. Without it, the
        // shotgun variant spawns at point 5, but only on the first such entry.
        if(Player.PickUPGun == true)
        {
            Instantiate(Prislujnik2, Prisl_4_Point.position, Prisl_4_Point.rotation);
            FiveEnterZone.SetActive(false);
        }
        if(Player.PickUPGun == false && GUNNERINST == false)
        {
            Instantiate(Prislujnik2SHOOTGUN, Prisl_5_Point.position, Prisl_5_Point.rotation);
            GUNNERINST = true;
        }
        
    }
    void Enter4ZONE()
    {
        GlobalLights.SetActive(false);
        LocalLights.SetActive(false);
        ShtrausROOM.SetActive(true);
        ShtrausROOM2.SetActive(true);
        ShtrausROOM3.SetActive(true);
        // Opens the entrance to the sixth zone once the player comes back up.
        Enter_SIX.SetActive(true);
        Player.transform.position = new Vector2(Player.transform.position.x, Player.transform.position.y + 5.5f);
        Player.GetComponent<Animator>().SetBool("isIN", false);
        Player.Flip();
        Player.GetComponent<Animator>().SetBool("isOUT", true);
        Player.GetComponent<Animator>().SetBool("isRUN", false);
        Player.MoveSpeed = 85.0f;
        Player.WeinEnterZone_Forth = false;
        Player.E_BUTTON = false;
    }

     void Enter5ZONE()
    {
        GlobalLights.SetActive(false);
        LocalLights.SetActive(false);
        ShtrausROOM.SetActive(true);
        ShtrausROOM2.SetActive(true);
        ShtrausROOM3.SetActive(true);
        Player.transform.position = new Vector2(Player.transform.position.x, Player.transform.position.y + 5.5f);
        Player.GetComponent<Animator>().SetBool("isIN", false);
        Player.Flip();
        Player.GetComponent<Animator>().SetBool("isOUT", true);
        Player.GetComponent<Animator>().SetBool("isRUN", false);
        Player.MoveSpeed = 85.0f;
        Player.WeinEnterZone_Fifth = false;
        Player.E_BUTTON = false;
    }

    void Enter6ZONE()
    {
        // Hides the player's sprite instead of flipping and playing the out animation; the
        // WariorHadCome block in Update shows it again.
        Player.GetComponent<SpriteRenderer>().enabled = false;
        GlobalLights.SetActive(false);
        LocalLights.SetActive(false);
        ShtrausROOM.SetActive(false);
        ShtrausROOM2.SetActive(false);
        ShtrausROOM3.SetActive(false);
        ShtrausROOMWOOD.SetActive(true);

        FlourCheck.SetActive(true);
        Player.E_BUTTON = false;
        Player.WeinEnterZone_Six = false;
        Player.WeiWeEnteringEnterZone = false;
        Player.inHouse = false;
        
        Player.GetComponent<Animator>().SetBool("isRUN", false);
        Player.MoveSpeed = 85.0f;
    }

    void Enter7ZONE()
    {
        GlobalLights.SetActive(false);
        LocalLights.SetActive(false);
        ShtrausROOMWOOD.SetActive(false);
        ShtrausROOM.SetActive(true);
        ShtrausROOM2.SetActive(true);
        ShtrausROOM3.SetActive(true);

        FlourCheck.SetActive(true);
        Player.GetComponent<Animator>().SetBool("isIN", false);
        Player.Flip();
        Player.GetComponent<Animator>().SetBool("isOUT", true);
        Player.GetComponent<Animator>().SetBool("isRUN", false);
        Player.MoveSpeed = 85.0f;
        
        Player.E_BUTTON = false;
        Player.WeinEnterZone_Seventh = false;
        Player.WeiWeEnteringEnterZone = false;
        Player.inHouse = false;
        // Returning from the wood room sets the first checkpoint, marks Emillio dead, arms the
        // first spawner and disarms the second. The next elevator respawn therefore goes through
        // EnterRESPAWN.
        CheckPointer.SetActive(true);
        emillio.EmillioisDead = true;

        INSTANSIATER.SetActive(true);
        CheckPointer2.SetActive(false);
        INSTANSIATER2.SetActive(false);
    }

    /// <summary>
    /// Clears both ENEMY and EMPTY_ENEMY objects. Only with the gun picked up does it then spawn a
    /// servant at point 2 and a shotgun servant at point 5; without the gun, nothing is spawned.
    /// </summary>
    public void EnterRESPAWN()
    {
        foreach (GameObject ENEMYS in GameObject.FindGameObjectsWithTag("ENEMY"))
            {

                Destroy(ENEMYS);
            }

        foreach (GameObject ENEMYS in GameObject.FindGameObjectsWithTag("EMPTY_ENEMY"))
       {

                Destroy(ENEMYS);
       }

        
        if(playerMovement.PickUPGun == true)
        {
            Instantiate(Prislujnik2, Prisl_2_Point.position, Prisl_2_Point.rotation);
        }
       if(playerMovement.PickUPGun == true)
        {
            Instantiate(Prislujnik2SHOOTGUN, Prisl_5_Point.position, Prisl_5_Point.rotation);
        }
    }

    /// <summary>
    /// Clears only ENEMY objects, leaving EMPTY_ENEMY ones in place, then sets emillio.LetsKill.
    /// </summary>
    public void EnterRESPAWN2()
    {
        foreach (GameObject ENEMYS in GameObject.FindGameObjectsWithTag("ENEMY"))
            {

                Destroy(ENEMYS);
            }
            emillio.LetsKill = true;

       
    }

}
