/*
 * Runs the scripted parking level from Update. Each frame it polls flags set by other components
 * (trigger checks, guard dialogue, the power support pickup, elevator doors, the respawn state)
 * and reacts by switching scene objects, lights, particles, audio and animator parameters. Three
 * respawn blocks each pair a respawn flag with an instantiator object. A reset destroys the
 * "ENEMYCLONE" objects and re-enables the instantiator, and the player's next arrival at that
 * instantiator's elevator trigger runs the matching EnterRESPAWN method. Delayed steps run as
 * coroutines, and once TimeToFIN is set a black image fades in before the next scene loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Cinemachine;

public class ParkManager : MonoBehaviour
{
    /// <summary>
    /// Fetched only in EnterRESPAWN3, which points its LookAt and Follow back at the player.
    /// </summary>
    private CinemachineVirtualCamera CAM;
    public GameObject CAMERA;

    public ParticleSystem TerryBLOODFront;
    public ParticleSystem TerryBLODBack;
    public ParticleSystem REDElevatorParticle;
    public GameObject Player;
    public GameObject RED_BLINKING_LIGHT;
    public GameObject ParkMONSTER;
    public PlayerMovement PlayerMoves;
    public Transform Player_Blood_StrarPoint;
    public GameObject DEAD_LIGHT;

    public PlayerCheck Checker;
    public guard_talk gTalk1;
    public guard_talk_2 gTalk2;
    public Guard_talk_3 gTalk3;
    public Guard_moves gMoves;
    public FullPowerSupport TakePowerSupport;
    public ElevatorDoors El_P3, ServerElevator;
    public GameObject guard_Check_Fin;
    /// <summary>
    /// Latch that lets guard_Check_Fin be enabled once after the power support is taken;
    /// EnterRESPAWN1 clears it so the object can appear again.
    /// </summary>
    private bool showCheck_Guard;
    public ParticleSystem RED_FLOR_FOG;
    public ParticleSystem RED_WALL_FOG;

    public GameObject Red_Light;
    public GameObject Green_Lights;
    public GameObject Guard_KLO;
    public GameObject Dr_KLO;
    public GameObject Glob_Light;
    public GameObject Player_POS;
    public GameObject Guard_POS;
    public GameObject BloodElevLight;
    public GameObject NearElevLight;

    public GameObject RED_DOOR;
    public GameObject red_Door_LIGHT;
    public GameObject red_Door_LIGHT_KLO;

    /// <summary>
    /// Set by Read_light once the guard is impaled; after that, the HeadQUest blocks that depend on
    /// it no longer overwrite the gTalk flags.
    /// </summary>
    public bool GUARD_SHISKABOBED;

    public spider_klo spider_Klo;
    public Back_music_And_Sounds_Parking back_Music_And_Sounds_Parking;
    public GameObject TakeChecker, TakeChecker2;
    public bool TimeToFIN;
    public GameObject Talk_Zone_p4;

    public GameObject Elevator_Black;
    public Image ElevatorImageAlpha;
    /// <summary>
    /// Used as a marker: while it is 0 the Image is fetched again each frame, and it becomes 1 when
    /// the fade reaches full opacity.
    /// </summary>
    public int Elevator_Black_Alpha;

    /// <summary>
    /// Set when the lights go out and not cleared in this class, so from then on the horror music
    /// loses 0.5 volume per second each frame.
    /// </summary>
    bool FadeOUTMusic;

    public ElevatorDoors BloodDoors;

    [Header("Sounds")]
    public AudioSource ParkMONSTERSound;

    void Start()
    {
        
        Elevator_Black_Alpha = 0;
        Blooded = false;
    }

    /// <summary>
    /// Volume drops by 0.2 per second regardless of frame rate; at 60 fps each call subtracts about
    /// 0.0033.
    /// </summary>
    void FadeAudio(Enemy2 enemy2)
    {
        enemy2.GUARDSound.volume -= 0.2f * Time.deltaTime;
    }

    void FadeAudioHEAD(EnemyHead enemyHead)
    {
        enemyHead.HeadSound.volume -= 0.2f * Time.deltaTime;
    }

    void FadeAudioMusic(Back_music_And_Sounds_Parking backMusic)
    {
        backMusic.Basement_Horror_Music.volume -= 0.5f * Time.deltaTime;
    }
    [Header("HORRORSOUND")]
    public ElevatorDoors Server_Elevator;
    
    void Update()
    {
        #region FirstRespawn

        // INSTANSIATER is re-enabled inside the loop, so it only comes back when at least one
        // clone was found and destroyed.
        if (rESPAWN.respowned == true && rESPAWN.resetENEMYS == true)
        {
            GameObject[] enemyclones = GameObject.FindGameObjectsWithTag("ENEMYCLONE");
            foreach (GameObject enemyklone in enemyclones)
            {
                Destroy(enemyklone);
                INSTANSIATER.SetActive(true);
            }
        }

        // Clearing playerishere and deactivating INSTANSIATER in the same block makes
        // EnterRESPAWN1 run once per arrival instead of every frame.
        if (INSTANSIATER.activeInHierarchy && iNSTANSHIATER_Enemy_Elevator.playerishere)
        {
            EnterRESPAWN1();
            iNSTANSHIATER_Enemy_Elevator.playerishere = false;
            INSTANSIATER.SetActive(false);
        }
        #endregion

        #region SecondRespawn

        if (rESPAWN.respowned2 == true && rESPAWN.resetENEMYS == true)
        {
            GameObject[] enemyclones = GameObject.FindGameObjectsWithTag("ENEMYCLONE");
            foreach (GameObject enemyklone in enemyclones)
            {
                Destroy(enemyklone);
                INSTANSIATER2.SetActive(true);
            }
        }

        if (INSTANSIATER2.activeInHierarchy && iNSTANSHIATER_Enemy_Elevator2.playerishere)
        {
            EnterRESPAWN2();
            iNSTANSHIATER_Enemy_Elevator2.playerishere = false;
            INSTANSIATER2.SetActive(false);
        }
        #endregion

        #region ThirdRespawn

        if (rESPAWN.respowned3 == true && rESPAWN.resetENEMYS == true)
        {
            GameObject[] enemyclones = GameObject.FindGameObjectsWithTag("ENEMYCLONE");
            foreach (GameObject enemyklone in enemyclones)
            {
                Destroy(enemyklone);
                // SPIDER refers to the prefab again until EnterRESPAWN3 replaces it with the newly
                // spawned spider.
                SPIDER = SPIDER_KLO;
                INSTANSIATER3.SetActive(true);
                spiderishere = true;
            }
        }

        if (INSTANSIATER3.activeInHierarchy && iNSTANSHIATER_Enemy_Elevator3.playerishere)
        {
            EnterRESPAWN3();
            iNSTANSHIATER_Enemy_Elevator3.playerishere = false;
            INSTANSIATER3.SetActive(false);
        }
        #endregion

        // Until the blood-elevator doors report arrival, the violin track fades by 0.3 per second;
        // nothing in this class raises it again.
        if (!BloodDoors.ElevatorArrived)
        {
            back_Music_And_Sounds_Parking.Basement_Horror_Music_SKRIPKA.volume -= 0.3f * Time.deltaTime;
            
        }

        // Sources on "EMPTY_ENEMY" objects fade at 0.2 per second while the server elevator is
        // away and snap back to 0.4 once it has arrived. EnterRESPAWN1 sets that arrival.
        if (!Server_Elevator.ElevatorArrived)
        {
            GameObject[] enemyclones = GameObject.FindGameObjectsWithTag("EMPTY_ENEMY");
            foreach (GameObject enemyklone in enemyclones)
            {
                enemyklone.GetComponent<AudioSource>().volume -= 0.2f * Time.deltaTime;
            }
        }
        else if (Server_Elevator.ElevatorArrived)
        {
            GameObject[] enemyclones = GameObject.FindGameObjectsWithTag("EMPTY_ENEMY");
            foreach (GameObject enemyklone in enemyclones)
            {
                enemyklone.GetComponent<AudioSource>().volume = 0.4f;
            }
        }

        if (FadeOUTMusic)
        {
            FadeAudioMusic(back_Music_And_Sounds_Parking);
        }

        // Blood trap. The Blooded latch stops the particles and the BloodedClear coroutine from
        // restarting every frame while PlayerChecked stays true. The player is locked at once, and
        // the cleanup follows 2.5 s later.
        if (Checker.PlayerChecked == true && Blooded == false)
        {
            TerryBLOODFront.Play();
            TerryBLODBack.Play();
            ParkMONSTER.SetActive(true);
            REDElevatorParticle.Play();
            RED_BLINKING_LIGHT.SetActive(true);
            PlayerMoves.CanMove = false;
            PlayerMoves.isDead = true;
            Player.GetComponent<Animator>().SetBool("inBLOOD", true);
            Blooded = true;
            ParkMONSTERSound.Play();
            StartCoroutine(BloodedClear());
        }

        // Turns on for any death that sets isDead, including the trap and the shooting enemy; it
        // is not turned off here.
        if (PlayerMoves.isDead)
        {
            DEAD_LIGHT.SetActive(true);
        }

        #region HeadQUest

        // Before the guard is impaled, this step and the next two keep the dialogue chain in step
        // every frame. Finishing the first talk powers the P3 elevator, taking the power support
        // closes talk 2 and opens talk 3, and endTalk3 closes talk 3.
        if (gTalk1.EndTalk == true && GUARD_SHISKABOBED == false)
        {
            gTalk2.EndTalk = false;
            El_P3.ElevatorIsON = true;
            TakeChecker.SetActive(false);
        }

        if (TakePowerSupport.Taken == true && GUARD_SHISKABOBED == false)
        {
            gTalk2.EndTalk = true;
            gTalk3.EndTalk = false;
            
        }

        if (gMoves.endTalk3 == true && GUARD_SHISKABOBED == false)
        {
            gTalk3.EndTalk = true;
        }

        // Unlike the blocks above, this does not depend on GUARD_SHISKABOBED.
        if(TakePowerSupport.Taken == true && showCheck_Guard == false)
        {
            guard_Check_Fin.SetActive(true);
            showCheck_Guard = true;
        }
        
        #endregion

        // light_off is consumed by resetting it here, so the teleport and Read_light happen once
        // per raise. The player and guard move to the x of their marker objects and keep their own
        // y.
        if (gMoves.light_off == true)
        {
            Glob_Light.SetActive(false);
            Green_Lights.SetActive(false);
            NearElevLight.SetActive(false);
            Player.transform.position = new Vector2(Player_POS.transform.position.x, Player.transform.position.y);
            Guard_KLO.transform.position = new Vector2(Guard_POS.transform.position.x, Guard_KLO.transform.position.y);
            StartCoroutine(Read_light());
            gMoves.light_off = false;
            FadeOUTMusic = true;
        }

        #region NextScene
        // Alpha rises by 0.4 per second, so a fade from 0 takes 2.5 s to reach 1;
        // PEREHOD_NEXT_SCENE then waits another 2 s.
        if (TimeToFIN == true)
        {
            if (Elevator_Black_Alpha == 0)
            {
                ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();
            }

            ElevatorImageAlpha.color = new Color(ElevatorImageAlpha.color.r, ElevatorImageAlpha.color.g, ElevatorImageAlpha.color.b, ElevatorImageAlpha.color.a + 0.4f * Time.deltaTime);

            if (ElevatorImageAlpha.color.a >= 1)
            {

                Elevator_Black_Alpha = 1;
                StartCoroutine(PEREHOD_NEXT_SCENE());
            }
        }
        #endregion
    }

    /// <summary>
    /// Two seconds after the lights go out, switches the level to its red state. It opens the red
    /// door and removes its collider, makes the guard's body dynamic with the NaShtyr animation,
    /// and marks him impaled. It also arms the second respawn stage and switches the P3 elevator
    /// off.
    /// </summary>
    IEnumerator Read_light()
    {
        yield return new WaitForSeconds(2f);
        back_Music_And_Sounds_Parking.Basement_Horror_Music_SKRIPKA.Play();
        red_Door_LIGHT.SetActive(true);
        red_Door_LIGHT_KLO.SetActive(true);
        BloodElevLight.SetActive(true);
        TakeChecker2.SetActive(false);
        RED_FLOR_FOG.Play();
        RED_WALL_FOG.Play();
        Red_Light.SetActive(true);
        NearElevLight.SetActive(true);
        Green_Lights.SetActive(true);
        Guard_KLO.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        Guard_KLO.GetComponent<Animator>().SetBool("NaShtyr", true);
        Dr_KLO.SetActive(true);
        BloodElevLight.SetActive(true);
        RED_DOOR.GetComponent<BoxCollider2D>().enabled = false;
        RED_DOOR.GetComponent<Animator>().SetBool("Opened", true);
        GUARD_SHISKABOBED = true;
        Respowner2.SetActive(true);
        INSTANSIATER2.SetActive(true);
        El_P3.ElevatorIsON = false;
        TakeChecker.SetActive(true);
        Talk_Zone_p4.SetActive(false);
    }

    /// <summary>
    /// Rebuilds the first stage after a respawn. It re-arms the power support pickup and clears the
    /// trigger latches on the guard checker and both head managers so they fire again. It spawns a
    /// fresh grate and marks the server elevator arrived, which makes Update restore the
    /// "EMPTY_ENEMY" volumes to 0.4.
    /// </summary>
    public void EnterRESPAWN1()
    {
        GameObject[] enemyclones = GameObject.FindGameObjectsWithTag("ENEMYCLONE");
        foreach (GameObject enemyklone in enemyclones)
        {
            Destroy(enemyklone);
        }
        guardAttaker.letsDOit = true;
        TakePowerSupport.Taken = false;
        TakePowerSupport.PlayerisHere = false;
        TakePowerSupportOBJ.GetComponent<Animator>().SetBool("Taken", false);
        TakePowerSupportOBJ.GetComponent<Animator>().SetBool("Open", false);
        guard_Checker_ending_scrpt.playerishere = false;
        playerHeadManager1.playerishere = false;
        playerHeadManager2.playerishere = false;
        Instantiate(Server_RESHETKA, RESHETKA_POINT.position, RESHETKA_POINT.rotation);
        Mover1.SetActive(false);
        Mover2.SetActive(false);
        Flipper2.SetActive(false);
        guard_Check_Fin.SetActive(false);
        showCheck_Guard = false;
        Server_Elevator.ElevatorArrived = true;
    }

    /// <summary>
    /// The 2.5 s delay here and the 3.5 s delay in KLO_DEAD_MOVE2 spawn the two dead guards one
    /// second apart.
    /// </summary>
    IEnumerator KLO_DEAD_MOVE()
    {
        yield return new WaitForSeconds(2.5f);
        Instantiate(KLO_DEAD_GUARD, DEAD_G_POINT_1.position, DEAD_G_POINT_1.rotation);
    }

    IEnumerator KLO_DEAD_MOVE2()
    {
        yield return new WaitForSeconds(3.5f);
        Instantiate(KLO_DEAD_GUARD2, DEAD_G_POINT_2.position, DEAD_G_POINT_2.rotation); 
    }

    /// <summary>
    /// Rebuilds the second stage: removes leftover clones and schedules both dead-guard spawns.
    /// </summary>
    public void EnterRESPAWN2()
    {
        GameObject[] enemyclones = GameObject.FindGameObjectsWithTag("ENEMYCLONE");
        foreach (GameObject enemyklone in enemyclones)
        {
            Destroy(enemyklone);
        }
        StartCoroutine(KLO_DEAD_MOVE());
        StartCoroutine(KLO_DEAD_MOVE2());
    }

    [Header("FirstRespawn")]
    public deadGuardAttaker guardAttaker;
    public guard_checker guard_Checker_ending_scrpt;
    public PlayerHeadManager playerHeadManager1, playerHeadManager2;
    public GameObject Server_RESHETKA;
    public Transform RESHETKA_POINT;
    public iNSTANSHIATER_enemy_elevator iNSTANSHIATER_Enemy_Elevator;
    public GameObject INSTANSIATER, Mover1, Mover2, Flipper2;
    public RESPAWN_PLAYER rESPAWN;
    public GameObject TakePowerSupportOBJ;

    [Header("FirstRespawn2")]
    public Transform DEAD_G_POINT_1;
    public Transform DEAD_G_POINT_2;
    public GameObject KLO_DEAD_GUARD, KLO_DEAD_GUARD2;
    public iNSTANSHIATER_enemy_elevator iNSTANSHIATER_Enemy_Elevator2;
    public GameObject INSTANSIATER2, Respowner2;

    [Header("FirstRespawn3")]
    public Transform SPIDER_KLO_POINT;
    public GameObject SPIDER_KLO;
    public iNSTANSHIATER_enemy_elevator iNSTANSHIATER_Enemy_Elevator3;
    public GameObject INSTANSIATER3;
    public ElevatorDoors Basement_Doors;
    GameObject ENEMYCLONES;
    public bool spiderishere;
    public GameObject SPIDER;
    public bool Blooded;

    public Enemy2 DeadGuard1;
    public Enemy2 DeadGuard2;
    public Enemy2 DeadGuard3;

    public EnemyHead deadHeadHit1;
    public EnemyHead deadHeadHit2;
    public EnemyHead deadHeadHit3;

    public GameObject deadHeadHit4;
    public GameObject deadHeadHit5;

    /// <summary>
    /// Rebuilds the third stage. It spawns a new spider and switches the basement doors off. It
    /// points the virtual camera at the player and raises the player's sorting order to 8. It
    /// clears spiderishere, which the reset in Update had set.
    /// </summary>
    public void EnterRESPAWN3()
    {
        GameObject[] enemyclones = GameObject.FindGameObjectsWithTag("ENEMYCLONE");
        foreach (GameObject enemyklone in enemyclones)
        {
            Destroy(enemyklone);
        }
        SPIDER = Instantiate(SPIDER_KLO, SPIDER_KLO_POINT.position, SPIDER_KLO_POINT.rotation);
        Basement_Doors.ElevatorIsON = false;
        CAM = CAMERA.GetComponent<CinemachineVirtualCamera>();
        CAM.LookAt = Player.transform;
        CAM.Follow = Player.transform;
        Player.GetComponent<SpriteRenderer>().sortingOrder = 8;
        spiderishere = false;
    }

    /// <summary>
    /// Ends the blood trap. The front particles get gravity 0.3 so the remaining drops fall, and
    /// the animator swaps inBLOOD for DEATHinBLOOD. Blooded stays true, so the trap does not
    /// restart.
    /// </summary>
    IEnumerator BloodedClear()
    {
        yield return new WaitForSeconds(2.5f);
        TerryBLOODFront.Stop();
        TerryBLOODFront.gravityModifier = 0.3f;
        TerryBLODBack.Stop();
        ParkMONSTER.SetActive(false);
        REDElevatorParticle.Stop();
        RED_BLINKING_LIGHT.SetActive(false);
        Player.GetComponent<Animator>().SetBool("inBLOOD", false);
        Player.GetComponent<Animator>().SetBool("DEATHinBLOOD", true);
        PlayerMoves.isDead = true;
    }

    /// <summary>
    /// The target scene must be included in the build for LoadScene to find it by this name.
    /// </summary>
    IEnumerator PEREHOD_NEXT_SCENE()
    {

        yield return new WaitForSeconds(2f);

        SceneManager.LoadScene("Intro_FAT_JOE");
    }
}
