/*
 * Each test builds one level manager together with the partner scripts it reads, then drives it by
 * setting a partner's flag or sending an animation event. After advancing simulated time, it
 * checks what the manager switched: objects, camera target, sounds, spawned enemies and the active
 * scene. Partners whose own behaviour is not under test come from Idle<T>(), and the test writes
 * their flags directly. Each step depends on the flags left by the one before, so the order of
 * steps is the sequence under test.
 */
using System;
using System.Reflection;
using Cinemachine;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Each level manager runs its sequence from the flags its partners set.</summary>
public class LevelSequenceTests : World
{
    [Fact]
    public void CarParkRunsTheGuardQuestTheBlackoutTheRespawnResetAndLeavesForFatJoe()
    {
        // Starting from the parking scene gives the final scene change a known origin.
        Load("PARKING");
        PlayerMovement dude = Hero<PlayerMovement>("DUDE", 0);
        var respawn = Part<RESPAWN_PLAYER>(dude.gameObject);
        respawn.Player = dude;
        respawn.playerHealth = dude.BulletStates;
        respawn.Elevator_Black = Black().gameObject;
        Zone("respowner", 0, 1, 2, "Respawn");
        var park = Part<ParkManager>("ParkManager");
        park.Player = dude.gameObject;
        park.PlayerMoves = dude;
        park.rESPAWN = respawn;
        park.Elevator_Black = respawn.Elevator_Black;
        var cam = Cam();
        park.CAMERA = cam.gameObject;
        park.Checker = Part<PlayerCheck>("PlayerCheck");
        park.gTalk1 = Idle<guard_talk>();
        park.gTalk2 = Idle<guard_talk_2>();
        park.gTalk3 = Idle<Guard_talk_3>();
        park.gMoves = Idle<Guard_moves>();
        park.guardAttaker = Idle<deadGuardAttaker>();
        park.back_Music_And_Sounds_Parking = Idle<Back_music_And_Sounds_Parking>();
        park.TakePowerSupportOBJ.AddComponent<Animator>();
        park.TakePowerSupport = Part<FullPowerSupport>(park.TakePowerSupportOBJ);
        park.TakePowerSupport.Player = dude.gameObject;
        park.TakePowerSupport.PlayerMove = dude;
        // One door object serves four fields, so any of those doors' flags can be read through
        // El_P3.
        park.El_P3 = park.BloodDoors = park.Basement_Doors = park.ServerElevator = Part<ElevatorDoors>("Doors");
        park.Server_Elevator = Part<ElevatorDoors>("Server_Elevator");
        park.guard_Checker_ending_scrpt = Part<guard_checker>("guard_checker");
        park.playerHeadManager1 = park.playerHeadManager2 = Part<PlayerHeadManager>("Heads");
        park.iNSTANSHIATER_Enemy_Elevator = Part<iNSTANSHIATER_enemy_elevator>(Zone("Spawner1", 5, 1, 2));
        park.iNSTANSHIATER_Enemy_Elevator2 = Part<iNSTANSHIATER_enemy_elevator>("Spawner2");
        park.iNSTANSHIATER_Enemy_Elevator3 = Part<iNSTANSHIATER_enemy_elevator>(Zone("Spawner3", 10, 1, 2));
        park.INSTANSIATER.SetActive(false);
        park.Guard_KLO.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
        park.Guard_KLO.AddComponent<Animator>();
        park.RED_DOOR.AddComponent<BoxCollider2D>();
        park.RED_DOOR.AddComponent<Animator>();
        park.Player_POS.transform.position = new Vector3(0.3f, 0);
        park.SPIDER_KLO = Prefab("SPIDER_KLO");
        Add<spider_klo>(park.SPIDER_KLO);
        var lift = Part<Elevator_SERVICES>("Elevator_SERVICES");
        lift.gameObject.AddComponent<Animator>();
        lift.CAMERA = cam.gameObject;
        lift.playerMovement = dude;
        lift.parkManager = park;
        // The manager finds these by tag: the tagged sound is expected to be turned down, and the
        // clone destroyed on respawn.
        var emptyEnemy = new GameObject("EMPTY") { tag = "EMPTY_ENEMY" }.AddComponent<AudioSource>();
        var enemyClone = new GameObject("ENEMY") { tag = "ENEMYCLONE" };

        Host.Frame();
        // With the server elevator not yet arrived and the first talk ended, only the second step
        // may open: El_P3 switches on and the second talk stays closed.
        park.Server_Elevator.ElevatorArrived = false;
        park.gTalk1.EndTalk = true;
        Host.Frame();
        Assert.False(park.gTalk2.EndTalk);
        Assert.True(park.El_P3.ElevatorIsON);
        Assert.False(park.TakeChecker.activeSelf);
        park.TakePowerSupportOBJ.SendMessage("take"); // the supply's animation event: taken a second later
        Host.Run(1f);
        Host.Frame();
        Assert.True(park.gTalk2.EndTalk);
        Assert.False(park.gTalk3.EndTalk);
        Assert.True(park.guard_Check_Fin.activeSelf);

        // The blackout turns off the global light and places the player at x 0.3, the Player_POS
        // point.
        park.gMoves.light_off = true;
        Host.Frame();
        Assert.False(park.Glob_Light.activeSelf);
        Assert.Equal(0.3f, dude.transform.position.x, 0.001f);
        // About two seconds later the guard is skewered. His body turns dynamic, the red door
        // loses its collider, the take checker opens and the horror music goes silent.
        Host.Run(2.1f);
        Assert.True(park.GUARD_SHISKABOBED);
        Assert.Equal(RigidbodyType2D.Dynamic, park.Guard_KLO.GetComponent<Rigidbody2D>().bodyType);
        Assert.False(park.RED_DOOR.GetComponent<BoxCollider2D>().enabled);
        Assert.True(park.TakeChecker.activeSelf);
        Assert.Equal(0f, park.back_Music_And_Sounds_Parking.Basement_Horror_Music.volume);
        Assert.True(emptyEnemy.volume < 0.6f);

        // 100 damage kills the player. After 2.1 s the enemy clone is gone (Unity's == treats a
        // destroyed object as null) and the spawner is on; one second later the player is back.
        dude.BulletStates.TakeDamage(100);
        Host.Run(2.1f);
        Assert.True(dude.isDead);
        Assert.True(enemyClone == null);
        Assert.True(park.INSTANSIATER.activeSelf);
        Host.Run(1f);
        Assert.False(dude.isDead);
        // Walking into the first spawner's zone at x 5 after the respawn finds the supply reset
        // and the enemy sound at 0.4.
        dude.transform.position = new Vector3(5, 0);
        Host.Run(0.1f);
        Assert.False(park.TakePowerSupport.Taken);
        Assert.Equal(0.4f, emptyEnemy.volume, 0.001f);

        // At x 10 the camera still follows the player. InDONE hands it to the lift guard, and 9 s
        // later the next scene is loaded.
        dude.transform.position = new Vector3(10, 0);
        Host.Run(0.1f);
        Assert.Same(dude.transform, cam.Follow);
        dude.SendMessage("InDONE");
        Host.Frame();
        Assert.Same(lift.GUAD.transform, cam.Follow);
        Host.Run(9f);
        Assert.Equal("Intro_FAT_JOE", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void HouseDoorsSwapRoomsLightsBreakAndEnemiesSpawnAndResetOnRespawn()
    {
        PlayerMovement dude = Hero<PlayerMovement>("DUDE", 0);
        // The player carries the gun so the lamp shots below count.
        dude.PickUPGun = true;
        Zone("EnterZone_Next", 0, 1, 2);
        var house = Part<LightsClicker>("LightsClicker");
        house.Player = house.playerMovement = dude;
        house.Warior = Idle<WoodDisapired>();
        house.rESPAWN = Idle<RESPAWN_PLAYER>();
        house.BrLight = Part<ShootChecker>(Zone("Lamp1", 20, 1, 2));
        house.BrLight2 = Part<ShootChecker>(Zone("Lamp2", 30, 1, 2));
        house.iNSTANSHIATER_Enemy_Elevator_SCR = Part<iNSTANSHIATER_enemy_elevator>("Spawner1");
        house.NSTANSHIATER_Enemy_Elevator_SCR2 = Part<iNSTANSHIATER_enemy_elevator>("Spawner2");
        house.Prislujnik2 = Prefab("Prislujnik2", "ENEMY");
        house.Prislujnik2SHOOTGUN = Prefab("Prislujnik2SHOOTGUN", "ENEMY");
        house.INSTANSIATER.SetActive(false);
        house.redlight.SetActive(false);

        Host.Run(0.1f);
        // The press at the door stops the player. InDONE then swaps him into room two at y -5.5
        // facing left and spawns one enemy.
        Press();
        Assert.False(dude.CanMove);
        dude.SendMessage("InDONE");
        Host.Frame();
        Assert.True(house.ShtrausROOM2.activeSelf);
        Assert.Equal(-5.5f, dude.transform.position.y, 0.001f);
        Assert.False(dude.FacingRight);
        Assert.Single(GameObject.FindGameObjectsWithTag("ENEMY"));

        // A trigger body named like a fired bullet, placed on the first lamp at x 20, breaks that
        // lamp within a frame.
        var shot = Body("Bullet(Clone)", 20, 0.2f, 0.2f, trigger: true);
        Host.Frame();
        Assert.False(house.Light_1.activeSelf);
        Assert.True(house.Light_2.activeSelf);
        // Moving it to the second lamp at x 30 turns the red light on between 2.4 and 2.6 s later.
        shot.transform.position = new Vector3(30, 0);
        Host.Run(2.4f);
        Assert.False(house.redlight.activeSelf);
        Host.Run(0.2f);
        Assert.True(house.redlight.activeSelf);

        // The respawn flags clear every enemy and re-arm the spawner. The next player entry spawns
        // the two enemy prefabs and turns the spawner off.
        house.rESPAWN.respowned = house.rESPAWN.resetENEMYS = true;
        Host.Frame();
        Assert.Empty(GameObject.FindGameObjectsWithTag("ENEMY"));
        Assert.True(house.INSTANSIATER.activeSelf);
        house.rESPAWN.resetENEMYS = false;
        house.iNSTANSHIATER_Enemy_Elevator_SCR.playerishere = true;
        Host.Frame();
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("ENEMY").Length);
        Assert.False(house.INSTANSIATER.activeSelf);
    }

    [Fact]
    public void LibraryCardWakesTheElevatorTheBrotherRisesAndFadesAndTheKeyOpensTheExit()
    {
        PlayerMovement dude = Hero<PlayerMovement>("DUDE", 0);
        DialogManager talks = Part<DialogManager>("DialogManager");
        var library = Part<LibraryManager>("LibraryManager");
        library.elevatorDoorsFirstFlour = Part<ElevatorDoors>("Elevator");
        library.CARD = Part<TakeAndDesapear>(Zone("CARD", 0, 1, 2));
        library.CARD.gameObject.AddComponent<SpriteRenderer>();
        library.CARD.Player = dude.gameObject;
        library.CARD.PlayerMove = dude;
        library.dUDE_CHECK = Zone("DUDE_CHECK", 0, 1, 2);
        library.dUDE_CHECK.SetActive(false);
        library.dUDE_CHECK_Script = Part<DUDE_CHECK>(library.dUDE_CHECK);
        library.dUDE_CHECK_Script.dialog = Line("Brother!");
        library.dUDE_CHECK_Script.dialogManager = talks;
        library.dUDE_CHECK_Script.Player = dude.gameObject;
        library.dUDE_CHECK_Script.playerMovement = dude;
        library.SecondBro_HHHr = Part<SecondBro_HHHr>("SecondBro");
        library.professor_ = Idle<Professor_Talk>();
        library.EXIT = Idle<RoomDOORS>();

        Host.Run(0.1f);
        // Taking the card wakes the elevator within 2.1 s. Half a second later the brother rises
        // with his sound and his line shows.
        Press();
        Host.Run(2.1f);
        Assert.True(library.elevatorDoorsFirstFlour.ElevatorIsON);
        Host.Run(0.5f);
        Assert.True(library.SecondBro_HHHr.RiseBrother);
        Assert.True(library.HHrBroSound.isPlaying);
        Assert.Equal("Brother!", talks.DialogText.text);

        // Ending the talk makes the brother fade, with his amount driven below zero.
        Press();
        Host.Run(0.5f);
        Assert.True(library.dUDE_CHECK_Script.talkIsEnded);
        Assert.True(library.SecondBro_HHHr.DisapearBrother);
        Assert.True(library.SecondBro_HHHr.BrotherAmount < 0);

        // The professor's key alone opens the exit and hides its take checker.
        library.professor_.KeyIsTaken = true;
        Host.Frame();
        Assert.True(library.EXIT.ElevatorIsON);
        Assert.False(library.TakeCheck_EXIT.activeSelf);
    }

    [Fact]
    public void UnsolvedCaseOpensTheTalkSeatsOharaAndTurnsRedOnceTheDemonHasKilled()
    {
        var cam = Cam();
        var music = Part<UNSOLVED_BACK_MUSIC>("Music");
        var demon = Part<H_DEMON>(Body("H_DEMON", 5, 1, 2).gameObject);
        demon.bACK_MUSIC = music;
        var unsolved = Part<UNSILVED_MANAGER>("UNSILVED_MANAGER");
        unsolved.CAMERA = cam.gameObject;
        unsolved.toilet_Door = Idle<Toilet_Door>();
        unsolved.fRESER_TALK_2 = Idle<FRESER_TALK_2>();
        unsolved.bAM_CONTROLLER = Idle<BAM_CONTROLLER>();
        unsolved._COP_CONTROLLER = Idle<RECEPT_COP_CONTROLLER>();
        unsolved.bACK_MUSIC = music;
        unsolved.h_DEMON = demon;
        unsolved.MR_OHARA.AddComponent<Animator>();
        unsolved.BAM_HAND_CHECKER.SetActive(false);

        Host.Frame();
        // The toilet door event opens the second talk and shows the hand checker.
        unsolved.toilet_Door.onetime = true;
        Host.Frame();
        Assert.True(unsolved.fRESER_TALK_2.TALK_IS_ACTIVE);
        Assert.True(unsolved.BAM_HAND_CHECKER.activeSelf);

        // Once the detective sits, the camera moves to Mr Ohara, the cop may move and the drums
        // start.
        unsolved.bAM_CONTROLLER.SIT = true;
        Host.Frame();
        Assert.Same(unsolved.MR_OHARA.transform, cam.Follow);
        Assert.True(unsolved._COP_CONTROLLER.CanMove);
        Assert.True(music.OHARA_DRUMS.isPlaying);

        // The demon's Jumped and Light_Out events, given 3.1 s, end the intro. The camera moves to
        // the dead cop, the detective stands, and the music switches from drums to the spider
        // track.
        demon.SendMessage("Jumped");
        demon.SendMessage("Light_Out");
        Host.Run(3.1f);
        Assert.False(unsolved.INTRO_PRE_RED_LIGHT.activeSelf);
        Assert.Same(unsolved.INTRO_DEAD_COP.transform, cam.Follow);
        Assert.False(unsolved.bAM_CONTROLLER.SIT);
        Assert.True(music.SPIDER.isPlaying);
        Assert.False(music.OHARA_DRUMS.isPlaying);
    }

    [Fact]
    public void StreetExitsToTheNextSceneOnceTheChineseDudesTalkHasEnded()
    {
        PlayerMovement dude = Hero<PlayerMovement>("DUDE", 0);
        DialogManager talks = Part<DialogManager>("DialogManager");
        var china = Part<China_Dude_TALK>(Zone("China_Dude", 3, 1, 2));
        china.dialog = Line("Go home.");
        china.dialogManager = talks;
        china.Player = dude.gameObject;
        china.playerMovement = dude;
        var exit = Part<Exit_Scene>("Exit_Scene");
        exit.Elevator_Black = Black().gameObject;
        exit.PlayerDUDE = dude.gameObject;
        exit.Player = dude;
        exit.NextScene = "SCENE_2";
        var street = Part<Street_Manager>("Street_Manager");
        street.exit_Scene = exit;
        street.china_Dude_TALK = china;

        Host.Frame();
        // Stepping into the talker's zone at x 3 shows his line within 0.2 s, while the exit stays
        // closed.
        dude.transform.position = new Vector3(3, 0);
        Host.Run(0.2f);
        Assert.Equal("Go home.", talks.DialogText.text);
        Assert.False(exit.EXIT_ON);
        // Ending the talk opens the exit at once; the next scene loads between 0.9 and 1.2 s
        // later.
        Press();
        Assert.True(exit.EXIT_ON);
        Host.Run(0.9f);
        Assert.NotEqual("SCENE_2", SceneManager.GetActiveScene().name);
        Host.Run(0.3f);
        Assert.Equal("SCENE_2", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void StreetOutStopsTheShootingAfterNineSecondsAndOpensTheTalkThreeLater()
    {
        var street = Part<STREET_OUT>("STREET_OUT");
        street.TUREL_1 = Part<TUREL_SHOOT>("TUREL_1");
        street.TUREL_2 = Part<TUREL_SHOOT>("TUREL_2");
        // FireRate is set so that both turrets fire during the run.
        street.TUREL_1.FireRate = street.TUREL_2.FireRate = 1;
        street.sWAT = Part<SWAT_SECOND_FIRE>("SWAT");
        street.sWAT.gameObject.AddComponent<Animator>();
        street.TUREL_1.SHOOT = street.TUREL_2.SHOOT = street.sWAT.SHOOT = true;
        street._STREET_TALK = Idle<SWAT_STREET_TALK>();
        AudioSource beat = street.BEAT_1.AddComponent<AudioSource>();
        street.BEAT_2.AddComponent<AudioSource>();
        street.GUITAR_RIFF.SetActive(false);
        street.BUTTON.SetActive(false);

        // Nothing changes before 9 s. By 9.1 s all shooting and its sound and particles have
        // stopped, the beat is muted and the guitar riff is on.
        Host.Run(8.9f);
        Assert.False(street.GUITAR_RIFF.activeSelf);
        Host.Run(0.2f);
        Assert.False(street.TUREL_1.SHOOT || street.TUREL_2.SHOOT || street.sWAT.SHOOT);
        Assert.False(street.TUREL_1.ShootingSound.isPlaying);
        Assert.False(street.KLO_PARTIKLES.isPlaying);
        Assert.Equal(0f, beat.volume);
        Assert.True(street.GUITAR_RIFF.activeSelf);
        // Three seconds after that, the street talk marks the player present and shows its button.
        Host.Run(3f);
        Assert.True(street._STREET_TALK.PlayerIsHere);
        Assert.True(street.BUTTON.activeSelf);
    }

    [Fact]
    public void RedJumpSwapsTheDetectivesLayerAndScaleOnceEachWay()
    {
        BAM_CONTROLLER bam = Hero<BAM_CONTROLLER>("BAM_0", 0);
        bam.enabled = false; // its walk is tested elsewhere: here it holds what the sequences set
        var jump = Part<RED_JUMP_MANAGER>("RED_JUMP_MANAGER");
        jump.Player = bam.gameObject;
        jump.ground.SetActive(false);
        jump.IN_JUMPER = Idle<SCENE_JUMPER>();
        jump.IN_JUMPER.isActive = true;
        var door = jump.OUT_JUMPER = Part<SCENE_JUMPER>("RED_DOOR");
        door.isActive = door.PlayerIsHere = true;
        door.Elevator_Black = Black().gameObject;
        door.PlayerDUDE = bam.gameObject;
        door.Player = bam;
        door.Other_Jumper_Scr = Idle<SCENE_JUMPER>();
        door.OTher_Jumper = door.Other_Jumper_Scr.gameObject;
        Part<BAM_RED_CHECK>(Zone("BAM_RED_CHECK", 0, 1, 2))._MANAGER = jump;

        // With the detective already inside the check zone, both flags are set within 0.1 s.
        Host.Run(0.1f);
        Assert.True(jump.doit && jump.doit2);
        // The press at the red door moves him within 1.2 s to the "Sliz" layer at scale 0.8 and
        // shows the ground.
        Press();
        Host.Run(1.2f);
        SpriteRenderer look = bam.GetComponent<SpriteRenderer>();
        Assert.Equal("Sliz", look.sortingLayerName);
        Assert.Equal(0.8f, bam.transform.localScale.x);
        Assert.True(jump.ground.activeSelf);

        // A fully black fade on the way in swaps back within one frame: "Player" layer, scale 1,
        // ground hidden, and the in-jumper disarmed.
        jump.IN_JUMPER.Elevator_Black_Alpha = 1;
        Host.Frame();
        Assert.Equal("Player", look.sortingLayerName);
        Assert.Equal(1f, bam.transform.localScale.x);
        Assert.False(jump.ground.activeSelf);
        Assert.False(jump.IN_JUMPER.isActive);
    }

    [Fact]
    public void MonsterCheckerShootsBothMonstersInTurnAndDropsTheLastOneAfterTheTalk()
    {
        BAM_CONTROLLER bam = Hero<BAM_CONTROLLER>("BAM_0", -10);
        bam.enabled = false; // its walk is tested elsewhere: here it holds what the sequences set
        var check = Part<Monster_Checker>(Zone("Monster_Checker", 0, 1, 2));
        check._CONTROLLER = bam;
        check.BAM = bam.gameObject;
        check.bACKER = Idle<BACKER>();
        check.aCKER_TALKER = Idle<BACKER_TALKER>();
        check.PlMonster_2 = Body("BLACK_MONSTER_2", 3, 1, 2, trigger: true).gameObject;
        check.PlMonster_2.AddComponent<Animator>();
        check.mONSTER_2 = Part<BLACK_MONSTER_2>(check.PlMonster_2);
        check.PlMonster_1 = Body("BLACK_MONSTER_1", -3, 1, 2, trigger: true).gameObject;
        check.PlMonster_1.AddComponent<Animator>();
        check.mONSTER_1 = Part<BLACK_MONSTER_1>(check.PlMonster_1);
        check.mONSTER_1.Speed = check.mONSTER_2.Speed = 2;
        check.PlMonster_1.SetActive(false);
        check.MONSTER_FALLL.SetActive(false);

        Host.Frame();
        // The checker freezes the detective as kinematic on its first frame.
        Assert.Equal(RigidbodyType2D.Kinematic, bam.GetComponent<Rigidbody2D>().bodyType);
        // Times are cumulative. The backer shoots and the first monster appears by 1.1 s. Both
        // stop by 3.3 s with the second monster dying, the pistol fires by 4.8 s, and by 6.8 s the
        // pistol stops and the first monster dies.
        Host.Run(1.1f);
        Assert.True(check.bACKER.SHOOT);
        Assert.True(check.PlMonster_1.activeSelf);
        Host.Run(2.2f);
        Assert.False(check.bACKER.SHOOT);
        Assert.True(check.PlMonster_2.GetComponent<Animator>().GetBool("Die"));
        Host.Run(1.5f);
        Assert.True(check.bACKER.SHOOT_Pistol);
        Host.Run(2f);
        Assert.False(check.bACKER.SHOOT_Pistol);
        Assert.True(check.PlMonster_1.GetComponent<Animator>().GetBool("Die"));

        // The last monster does not fall until the backer's talk ends, and then falls within 1.1
        // s.
        Host.Run(1f);
        Assert.False(check.MONSTER_FALLL.activeSelf);
        check.aCKER_TALKER.TalkIsEND = true;
        Host.Run(1.1f);
        Assert.True(check.MONSTER_FALLL.activeSelf);
    }

    /// <summary>
    /// A bare virtual camera; the managers only set its Follow target.
    /// </summary>
    static CinemachineVirtualCamera Cam() => new GameObject("CM vcam").AddComponent<CinemachineVirtualCamera>();
}
