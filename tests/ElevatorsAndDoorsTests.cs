/*
 * Checks the components that carry a player between places. Paired elevator doors, jumpers and
 * room doors fade to black and move the player to their partner; other doors, gates and elevators
 * move, zoom the camera or load a scene. The helpers at the end build the parts: Lift, Room and
 * Jumper place a zone at a given x and wire in the shared black Image, the player and the
 * on-switch. Pair or Jumper then cross-links two of them. The player is made at x 0 and the
 * partner sits at x 30, so a finished trip shows as x 30. Fields of types that share names are
 * reached by reflection, so one Theory covers them all.
 */
using System;
using Cinemachine;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ElevatorsAndDoorsTests : World
{
    [Fact]
    public void ElevatorDoorsOpenOnEFadeToBlackMoveThePlayerToThePartnerAndFadeIn()
    {
        Image black = Black();
        PlayerMovement dude = Hero<PlayerMovement>("DUDE", 0);
        Animator anim = dude.GetComponent<Animator>();
        ElevatorDoors a = Lift(0, dude, black), b = Lift(30, dude, black);
        Pair(a, b);
        b.DoorsSound.clip = Clip(1.3f); // longer than the 1.1 s fade-out
        Host.Frame();
        Host.Frame();

        Press(KeyCode.E);
        // 1.1 s after E the player is inside (BoyInElevator) and frozen. The InElevator event then
        // starts the move, and 1.2 s later the player stands at x 30 while b's door sound plays.
        Host.Run(1.1f);
        Assert.True(anim.GetBool("BoyInElevator"));
        Assert.False(dude.CanMove);
        dude.SendMessage("InElevator");
        Host.Run(1.2f);
        Assert.Equal(30f, dude.transform.position.x, 3);
        Assert.True(b.DoorsSound.isPlaying);

        // After 1.3 s more the black Image is transparent and the player is free with sorting
        // order 10. a's left door is back at the -0.5 it was built at, and b is marked
        // ElevatorArrived.
        Host.Run(1.3f);
        Assert.Equal(0f, black.color.a, 2);
        Assert.False(b.DoorsSound.isPlaying); // played once as the fade-out began
        Assert.True(dude.CanMove);
        Assert.Equal(10, dude.GetComponent<SpriteRenderer>().sortingOrder);
        Assert.Equal(-0.5f, a.LeftDoor.transform.position.x, 3);
        Assert.True(b.ElevatorArrived);
    }

    [Fact]
    public void ElevatorDoorsWaitToBeSwitchedOnAndAGateLoadsItsNextScene()
    {
        Load("Library");
        Image black = Black();
        PlayerMovement dude = Hero<PlayerMovement>("DUDE", 0);
        ElevatorDoors a = Lift(0, dude, black), b = Lift(30, dude, black);
        Pair(a, b);
        // With a switched off, E does nothing: half a second later a's left door still sits at
        // -0.5.
        a.ElevatorIsON = false;
        // The gate is set on the partner b, yet a trip started at a ends with Street active.
        // Library is loaded first so that change can be seen.
        b.NextSceneGates = true;
        b.NextScene = "Street";
        Host.Frame();
        Host.Frame();

        Press(KeyCode.E);
        Host.Run(0.5f);
        Assert.Equal(-0.5f, a.LeftDoor.transform.position.x, 3);

        a.ElevatorIsON = true;
        Press(KeyCode.E);
        Host.Run(1.1f);
        dude.SendMessage("InElevator");
        Host.Run(1.2f);
        Assert.Equal("Street", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ElevatorRisesToItsStopPointAndTheBellRingsOnce()
    {
        PlayerMovement dude = Hero<PlayerMovement>("DUDE", 0);
        // The 4-by-4 ElevatorCheck zone around x 0 holds the player. The lift is kinematic, so
        // gravity does not move it on its way to the StopPoint at y 1.
        Zone("ElevatorCheck", 0, 4, 4);
        var lift = new GameObject("Elevator");
        var rb = lift.AddComponent<Rigidbody2D>();
        rb.bodyType = RigidbodyType2D.Kinematic;
        var action = Add<ElevatorAction>(lift);
        action.ElevatorRb = rb;
        action.Player = dude;
        action.StopPoint = At("StopPoint", 0, 1);
        action.ElevatorClose = Hidden("ElevatorClose");
        action.ElevatorLeftClose = Hidden("ElevatorLeftClose");
        action.ElevatorIndicator = new GameObject("Indicator");
        Animator indicator = action.ElevatorIndicator.AddComponent<Animator>();
        action.ElevatorZaslon = new GameObject("Zaslon");
        action.ElevatorSound = lift.AddComponent<AudioSource>();

        var music = Add<Elevator_BACK_MUSIC>("Music");
        music.Back_Music = music.gameObject.AddComponent<AudioSource>();
        music.Back_Music_BAD = music.gameObject.AddComponent<AudioSource>();
        music.Bell_Elevator = music.gameObject.AddComponent<AudioSource>();
        // With a 1 s bell clip, the last check can tell one ring from a replay: 1.5 s after the
        // stop, the bell must have ended.
        music.Bell_Elevator.clip = Clip(1f);
        music.elevatorAction = action;
        music.elevatAction_Prisl_Check = Add<ElevatAction_Prisl_Check>("PrislCheck");
        music.emillio = Idle<Emillio>();
        music.elevatorDoors = Idle<ElevatorDoors>();
        Host.Frame();
        Host.Frame();

        Press(KeyCode.E);
        // 0.8 s after E the lift is still moving, with ElevatorLeftClose shown, the indicator
        // running and no bell yet.
        Host.Run(0.8f);
        Assert.True(action.ElevatorLeftClose.activeSelf);
        Assert.True(indicator.GetBool("ElevatorMove"));
        Assert.False(music.Bell_Elevator.isPlaying);

        // By 1.3 s the lift has stopped within 0.05 above the StopPoint with zero velocity. It has
        // also hidden its closing parts, muted its own sound and started the bell.
        Host.Run(0.5f);
        Assert.InRange(lift.transform.position.y, 1f, 1.05f);
        Assert.Equal(Vector2.zero, rb.velocity);
        Assert.False(action.ElevatorLeftClose.activeSelf);
        Assert.False(action.ElevatorZaslon.activeSelf);
        Assert.False(indicator.GetBool("ElevatorMove"));
        Assert.True(action.ElevatorSound.mute);
        Assert.True(music.Bell_Elevator.isPlaying);
        Host.Run(1.5f);
        Assert.False(music.Bell_Elevator.isPlaying);
    }

    [Fact]
    public void ServiceElevatorClosesTurnsTheCameraAndMovesAndFlipsTheSpiderOnce()
    {
        PlayerMovement dude = Hero<PlayerMovement>("DUDE", 0);
        var spiderPrefab = new GameObject("SPIDER_KLO");
        // The template sits under the object from Hidden, and the clone is made at (3, 2); the
        // checks below show the service elevator acts on the clone.
        spiderPrefab.transform.SetParent(Hidden("Prefabs").transform);
        Add<spider_klo>(spiderPrefab);
        GameObject spider = UnityEngine.Object.Instantiate(spiderPrefab, new Vector3(3, 2), Quaternion.identity);

        var services = Add<Elevator_SERVICES>("ServiceElevator");
        Animator anim = services.gameObject.AddComponent<Animator>();
        services.playerMovement = dude;
        services.CAMERA = new GameObject("CM");
        var cam = services.CAMERA.AddComponent<CinemachineVirtualCamera>();
        services.LightER = new GameObject("LightER");
        services.exitER = new GameObject("exitER");
        services.GUAD = At("GUAD", 40, 0);
        services.parkManager = Idle<ParkManager>();
        services.OpenCloseSound = services.gameObject.AddComponent<AudioSource>();
        Host.Frame();
        Host.Run(0.5f);
        Assert.True(services.LightER.activeSelf);

        // InDONE goes to the player's object. One frame later the service elevator has closed and
        // hidden LightER and exitER. It has also turned the camera to follow and look at GUAD, and
        // moved the spider from (3, 2) to (25, 2) facing left.
        dude.SendMessage("InDONE");
        Host.Frame();
        Assert.False(services.LightER.activeSelf);
        Assert.False(services.exitER.activeSelf);
        Assert.True(anim.GetBool("Close"));
        Assert.Same(services.GUAD.transform, cam.Follow);
        Assert.Same(services.GUAD.transform, cam.LookAt);
        Assert.Equal(new Vector3(25, 2), spider.transform.position);
        Assert.True(spider.transform.right.x < -0.99f);
        services.gameObject.SendMessage("OpenClose");
        Assert.True(services.closed);

        // Moving the spider to x 30 by hand shows it is not moved or turned again. TimeToFIN is
        // set after about four seconds (false at 3.8 s, true at 4.1 s), and the spider is still at
        // 30 facing left.
        spider.transform.position = new Vector3(30, 2);
        Host.Run(3.8f);
        Assert.False(services.parkManager.TimeToFIN);
        Host.Run(0.3f);
        Assert.True(services.parkManager.TimeToFIN);
        Assert.Equal(30f, spider.transform.position.x);
        Assert.True(spider.transform.right.x < -0.99f);
    }

    [Theory]
    [InlineData(typeof(ELEVATOR_JUMPER), "Talk")]
    [InlineData(typeof(SCENE_JUMPER), "TalkF")]
    [InlineData(typeof(SWAT_JUMPER), "Talk")]
    [InlineData(typeof(BUISNESS_JUMPER), "Talk")]
    [InlineData(typeof(FRESER_JUMPER), "Idle")]
    public void EachJumperPairFreezesItsPlayerAndMovesItToThePartnerUnderAFade(Type type, string pose)
    {
        Image black = Black();
        // FRESER_JUMPER knows its player by this name, the others by the "Player" tag.
        MonoBehaviour player = Hero(type.GetField("Player").FieldType, "FRESER", 0);
        Animator anim = player.GetComponent<Animator>();
        // a at x 0 and b at x 30 are paired by Jumper, which also gives both the same black Image.
        MonoBehaviour a = Jumper(type, 0, player, black), b = Jumper(type, 30, player, black);
        Host.Frame();
        Host.Frame();
        Assert.True(Get<GameObject>(a, "BUTTON").activeSelf);

        Press(KeyCode.E);
        // Half a second after E the player is frozen in its pose, and by 1.2 s it is at the
        // partner. By 2.4 s the fade is over, the pose is cleared, the player is free and
        // StartJump is false again.
        Host.Run(0.5f);
        Assert.False(Get<bool>(player, "CanMove"));
        Assert.True(anim.GetBool(pose));
        Host.Run(0.7f);
        Assert.Equal(30f, player.transform.position.x, 3);

        Host.Run(1.2f);
        Assert.Equal(0f, black.color.a, 2);
        Assert.True(Get<bool>(player, "CanMove"));
        Assert.False(anim.GetBool(pose));
        Assert.False(Get<bool>(a, "StartJump"));

        player.transform.position = Vector3.zero; // back to the first jumper, which takes E again
        Host.Run(0.05f);
        // The second E starts a new trip, so the first jumper is ready again after a full trip.
        Press(KeyCode.E);
        Host.Run(1.3f);
        Assert.Equal(30f, player.transform.position.x, 3);
    }

    [Fact]
    public void ADontMoveJumperKeepsThePlayerFrozenIgnoresEWhileDarkAndSetsItsSkeletons()
    {
        Image black = Black();
        BAM_CONTROLLER bam = Hero<BAM_CONTROLLER>("BAM", 0);
        var a = (SCENE_JUMPER)Jumper(typeof(SCENE_JUMPER), 0, bam, black);
        var b = (SCENE_JUMPER)Jumper(typeof(SCENE_JUMPER), 30, bam, black);
        // DontMove is set on the arrival jumper b. Its skeleton objects are put in the opposite
        // state to the one it leaves them in, so the swap can be seen.
        b.DontMove = true;
        b.SKELETS_f1.SetActive(true);
        b.SKELETS_a1.SetActive(false);
        Host.Frame();
        Host.Frame();

        Press(KeyCode.E);
        Host.Run(1.3f);
        Assert.Equal(30f, bam.transform.position.x, 3);
        Assert.True(b.PlayerIsHere);
        // This E comes while the screen is still fading in and is ignored: 1.2 s later the player
        // is still at 30. The fade has finished, but b's DontMove keeps the player frozen.
        Press(KeyCode.E);
        Host.Run(1.2f);
        Assert.Equal(30f, bam.transform.position.x, 3);
        Assert.Equal(0f, black.color.a, 2);
        Assert.False(bam.CanMove);
        Assert.True(b.SKELETS_a1.activeSelf && b.SKELETS_a2.activeSelf);
        Assert.False(b.SKELETS_f1.activeSelf || b.SKELETS_f2.activeSelf);
    }

    [Fact]
    public void FreserJumperTurnsThePlayerRightPlaysItsMusicAndWantsANewEntryToJumpBack()
    {
        Image black = Black();
        FRESER_CONTROLLER freser = Hero<FRESER_CONTROLLER>("FRESER", 0);
        // The player is flipped before the jump, and the jump leaves it facing right.
        freser.Flip();
        var a = (FRESER_JUMPER)Jumper(typeof(FRESER_JUMPER), 0, freser, black);
        var b = (FRESER_JUMPER)Jumper(typeof(FRESER_JUMPER), 30, freser, black);
        var music = Add<UNSOLVED_BACK_MUSIC>("Music");
        music.ToiletFRASERHORROR = music.gameObject.AddComponent<AudioSource>();
        // Both jumpers share one music component, so the ToiletFRASERHORROR check holds whichever
        // side plays it.
        a._MUSIC = b._MUSIC = music;
        Host.Frame();
        Host.Frame();

        Press(KeyCode.E);
        Host.Run(1.3f);
        Assert.Equal(30f, freser.transform.position.x, 3);
        Assert.True(freser.FacingRight);
        Assert.True(music.ToiletFRASERHORROR.isPlaying);
        // Once settled, the player is inTOILET and b does not count it as present, so an E pressed
        // straight away does nothing.
        Host.Run(1.2f);
        Assert.True(freser.inTOILET);
        Assert.False(b.PlayerIsHere);

        Press(KeyCode.E);
        Host.Run(1.3f);
        Assert.Equal(30f, freser.transform.position.x, 3);
        // Walking out to x 10 and back to 30 gives b the new entry it waits for; only then does E
        // take the player back to 0.
        freser.transform.position = new Vector3(10, 0);
        Host.Run(0.05f);
        freser.transform.position = new Vector3(30, 0);
        Host.Run(0.05f);
        Press(KeyCode.E);
        Host.Run(1.3f);
        Assert.Equal(0f, freser.transform.position.x, 3);
        Assert.False(freser.inTOILET); // back in the corridor: its animation, and turning again
        Assert.True(freser.GetComponent<Animator>().GetBool("Corridor"));
        // With inTOILET cleared, a leftward axis turns the player left again within 0.1 s.
        Input.SetAxis("Horizontal", -1);
        Host.Run(0.1f);
        Assert.False(freser.FacingRight);
    }

    [Fact]
    public void RoomDoorsWalkThePlayerInFadeToThePartnerAndWalkItOutThere()
    {
        Image black = Black();
        PlayerMovement dude = Hero<PlayerMovement>("DUDE", 0);
        Animator anim = dude.GetComponent<Animator>();
        RoomDOORS a = Room(0, dude, black), b = Room(30, dude, black);
        (a.OtherElevator, a.OTherDOORS) = (b, b.gameObject);
        (b.OtherElevator, b.OTherDOORS) = (a, a.gameObject);
        // TRACH is set only on a; after the trip b has it too, along with ElevatorIsON.
        a.TRACH = true;
        Host.Frame();
        Host.Frame();

        Press(KeyCode.E);
        // A room door reacts within one frame: isIN is set and the player is frozen.
        Host.Frame();
        Assert.True(anim.GetBool("isIN"));
        Assert.False(dude.CanMove);
        Host.Run(1.2f);
        Assert.Equal(30f, dude.transform.position.x, 3);
        // Room doors use two player events. After InDONE the fade finishes within 1.2 s and isOUT
        // is set. After OutDONE the player is freed within a second, still at x 30.
        dude.SendMessage("InDONE");
        Host.Run(1.2f);
        Assert.Equal(0f, black.color.a, 2);
        Assert.True(anim.GetBool("isOUT"));
        Assert.False(dude.inDOOR);
        Assert.True(b.ElevatorIsON && b.TRACH);

        dude.SendMessage("OutDONE");
        Host.Run(1f);
        Assert.True(dude.CanMove);
        Assert.False(anim.GetBool("isOUT"));
        Assert.Equal(30f, dude.transform.position.x, 3);
    }

    [Fact]
    public void TheShopDoorsOpenOnEDuringTheTalkTheShopTalkRunsOnceAndTheDoorsClose()
    {
        PlayerMovement dude = Hero<PlayerMovement>("DUDE", 0);
        // The talk zone is 2 by 2 around x 0. The doors start at x -1 and 1 and open to marks at
        // -2 and 2.
        Zone("TalkZone", 0, 2, 2);
        DialogManager talk = Dialogs();
        var shop = Add<DialogSystem>("Shop");
        var left = Add<LeftDoor24>(At("LeftDoor", -1, 0));
        var right = Add<RightDoor24>(At("RightDoor", 1, 0));
        left.LEFTDOOR = Door(left.gameObject);
        right.RIGHTDOOR = Door(right.gameObject);
        left.LeftDorPoint = At("LeftPoint", -2, 0);
        right.RightDorPoint = At("RightPoint", 2, 0);
        left.DoorSound = left.gameObject.AddComponent<AudioSource>();
        left.DoorSound2 = left.gameObject.AddComponent<AudioSource>();
        left.dialogManager = right.dialogManager = shop.dialogManager = talk;
        left.Player = right.Player = shop.playerMovement = dude;
        shop.DOORS24 = left;
        shop.dialog = new Dialog { name = new[] { "Seller", "Seller" }, sentences = new[] { "Hello", "Bye" } };
        shop.Prodavec = new GameObject("Prodavec");
        shop.Prodavec.AddComponent<Animator>();
        shop.Player = dude.gameObject;
        Host.Frame();
        Host.Frame();

        Press(KeyCode.E);
        // A second after E both doors are open within 0.05 of their marks, the first sentence
        // shows, and the player is frozen.
        Host.Run(1f);
        Assert.InRange(left.transform.position.x, -2.05f, -2f);
        Assert.InRange(right.transform.position.x, 2f, 2.05f);
        Assert.Equal("Hello", talk.DialogText.text);
        Assert.False(dude.CanMove);
        // Of these two presses, the first shows "Bye" and the second ends the talk.
        Press(KeyCode.E);
        Press(KeyCode.E);
        Assert.True(talk.EndConversation);

        // Within 1.5 s of the end, both doors are back within 0.05 of their starting places, and
        // the player moves again at speed 85.
        Host.Run(1.5f);
        Assert.InRange(left.transform.position.x, -1f, -0.95f);
        Assert.InRange(right.transform.position.x, 0.95f, 1f);
        Assert.True(dude.CanMove);
        Assert.Equal(85f, dude.MoveSpeed);
        // A further E opens neither the talk nor the doors.
        Press(KeyCode.E);
        Host.Run(0.5f);
        Assert.False(talk.Panel.activeSelf);
        Assert.True(dude.CanMove);
        Assert.InRange(left.transform.position.x, -1f, -0.95f);
    }

    [Theory]
    [InlineData(typeof(DOOR_SCENES))]
    [InlineData(typeof(DOOR_SCENES_2))]
    public void ARoomDoorZoomsInOnceShowsTheRoomAndTheRoomReleasesThePlayer(Type type)
    {
        STAZHER_CONTROLLER intern = Hero<STAZHER_CONTROLLER>("STAZHER", 0);
        var door = (MonoBehaviour)Zone("Door", 0, 2, 2).AddComponent(type);
        var cam = new GameObject("CM").AddComponent<CinemachineVirtualCamera>();
        // The lens starts at 132, so both the zoom to 65 and the return to 132 can be measured.
        cam.m_Lens.FieldOfView = 132;
        Set(door, "CAMERA", cam.gameObject);
        Set(door, "Player", intern.gameObject);
        Set(door, "playerMovement", intern);
        Set(door, "BUTTON", Hidden("BUTTON"));
        Set(door, "ROOM", Hidden("ROOM"));
        Set(door, "DOOR", door.gameObject.AddComponent<AudioSource>());
        Set(door, "DOOR_SOUND", Clip(1));
        Host.Frame();
        Host.Frame();
        Assert.True(Get<GameObject>(door, "BUTTON").activeSelf);

        // E freezes the player in its Talk pose and hides the button at once. The room appears
        // only between 10 s and 12 s later, by which time the lens has closed to about 65.
        Press(KeyCode.E);
        Assert.False(intern.CanMove);
        Assert.True(intern.GetComponent<Animator>().GetBool("Talk"));
        Assert.False(Get<GameObject>(door, "BUTTON").activeSelf);
        Host.Run(10f);
        Assert.False(Get<GameObject>(door, "ROOM").activeSelf);
        Host.Run(2f);
        Assert.True(Get<GameObject>(door, "ROOM").activeSelf);
        Assert.InRange(cam.m_Lens.FieldOfView, 64.9f, 65f);

        // After RELEASE_PLayer, E restores the lens and frees the player at MOVESPEED 220. The
        // door component is destroyed, and Unity's == treats a destroyed object as null.
        door.SendMessage("RELEASE_PLayer");
        Press(KeyCode.E);
        Host.Run(1f);
        Assert.Equal(132f, cam.m_Lens.FieldOfView);
        Assert.True(intern.CanMove);
        Assert.Equal(220f, intern.MOVESPEED);
        Assert.True(door == null);
    }

    [Fact]
    public void BloodDoorsOpenOnceOnERaisingTheGuardAndStopAtTheirMark()
    {
        PlayerMovement dude = Hero<PlayerMovement>("DUDE", 0);
        var doors = Add<Blood_Doors>(Zone("BloodDoors", 0, 2, 2));
        // The doors start at -0.5 and 0.5 with only the left end mark set, at 0; after 1.5 s both
        // are found near 0.
        doors.LeftDoor = Door(At("L", -0.5f, 0));
        doors.RightDoor = Door(At("R", 0.5f, 0));
        doors.EndDorPoint_L = At("EndL", 0, 0);
        doors.BloodGuardG = Hidden("BloodGuard");
        doors.BloodGuard = Door(doors.BloodGuardG);
        doors.DoorsSound = doors.gameObject.AddComponent<AudioSource>();
        // The 0.5 s clip has ended long before the second E, so a sound after that press would
        // mean the doors opened again.
        doors.DoorsSound.clip = Clip(0.5f);
        Host.Frame();
        Host.Frame();

        Press(KeyCode.E);
        Assert.True(doors.DoorsSound.isPlaying);
        Host.Run(1.5f);
        Assert.InRange(doors.LeftDoor.transform.position.x, 0f, 0.05f);
        Assert.InRange(doors.RightDoor.transform.position.x, -0.05f, 0f);
        Assert.True(doors.BloodGuardG.activeSelf);
        // The guard, shown on opening, has been pushed up past y 5 by then.
        Assert.True(doors.BloodGuardG.transform.position.y > 5f);
        Press(KeyCode.E);
        Assert.False(doors.DoorsSound.isPlaying);
    }

    [Fact]
    public void ToiletDoorFreezesThePlayerUntilTheZoomItsClipStartsComesBack()
    {
        BAM_CONTROLLER bam = Hero<BAM_CONTROLLER>("BAM", 0);
        var door = Add<Toilet_Door>(Zone("ToiletDoor", 0, 2, 2));
        Animator anim = door.gameObject.AddComponent<Animator>();
        var cam = new GameObject("CM").AddComponent<CinemachineVirtualCamera>();
        door.CAMERA = cam.gameObject;
        door.BUTTON = Hidden("BUTTON");
        door.Player = bam.gameObject;
        door.playerMovement = bam;
        door.DOOR = door.gameObject.AddComponent<AudioSource>();
        Host.Frame();
        Host.Frame();

        // E opens the door and plays DOOR. A second later the player is still frozen and the lens
        // is untouched at 60.
        Press(KeyCode.E);
        Assert.True(anim.GetBool("Open"));
        Assert.True(door.DOOR.isPlaying);
        Host.Run(1f);
        Assert.False(bam.CanMove);
        Assert.Equal(60f, cam.m_Lens.FieldOfView);

        // isOpened and CameraZoom are sent as the door's clip would send them. A second later the
        // lens is near 25; by 1.5 s it is back at 60, the player is free at speed 65, Opened is
        // set and zoomer is cleared.
        door.SendMessage("isOpened");
        door.SendMessage("CameraZoom");
        Host.Run(1f);
        Assert.InRange(cam.m_Lens.FieldOfView, 22f, 28f);
        Assert.False(bam.CanMove);
        Host.Run(0.5f);
        Assert.Equal(60f, cam.m_Lens.FieldOfView);
        Assert.True(bam.CanMove && anim.GetBool("Opened"));
        Assert.Equal(65f, bam.MoveSpeed);
        Assert.False(door.zoomer);
    }

    [Fact]
    public void TheGrayDoorSwingsBetweenItsMarksAndTheGateRisesWithOneSound()
    {
        var gray = Add<door_Gray>(At("door_Gray", 0, 0));
        gray.rb = Door(gray.gameObject);
        gray.StartDorPoint = At("Start", 1, 0);
        gray.EndDorPoint = At("End", -1, 0);
        var gate = Add<RESHETKA_UP>(At("Reshetka", 10, 0));
        gate.rb = Door(gate.gameObject);
        gate.Reshetka = gate.gameObject.AddComponent<AudioSource>();
        gate.Reshetka.clip = Clip(0.5f);
        // min and max start at the door's own x of 0, so they widen only when it moves. The 720
        // frames are 12 s, enough to see it reach both marks within 0.05.
        float min = 0, max = 0;
        for (int i = 0; i < 720; i++)
        {
            Host.Frame();
            min = Math.Min(min, gray.transform.position.x);
            max = Math.Max(max, gray.transform.position.x);
        }
        Assert.InRange(max, 1f, 1.05f);
        Assert.InRange(min, -1.05f, -1f);
        Assert.Equal(0f, gate.transform.position.y);

        // The gate stays at y 0 until GO is set. A second after GO it stands at about y 2, and its
        // 0.5 s clip has ended, so the clip was started once rather than every frame.
        gate.GO = true;
        Host.Run(1f);
        Assert.Equal(2f, gate.transform.position.y, 1);
        Assert.False(gate.Reshetka.isPlaying);
    }

    // ---- the scene's parts ----

    static T Get<T>(object o, string field) => (T)o.GetType().GetField(field).GetValue(o);

    /// <summary>
    /// Like Get, this reaches a public instance field by name; for a type without that field,
    /// GetField returns null and the call throws.
    /// </summary>
    static void Set(object o, string field, object value) => o.GetType().GetField(field).SetValue(o, value);

    /// <summary>
    /// One of a pair of jumpers (each type holds the same fields under the same names), paired with
    /// the one of its type built before it.
    /// </summary>
    static MonoBehaviour Jumper(Type type, float x, MonoBehaviour player, Image black)
    {
        // The jumper's zone is 2 by 2 at x. isActive is switched on, and the black Image, player
        // object and player component go in under the field names every jumper type shares.
        var j = (MonoBehaviour)Zone(type.Name, x, 2, 2).AddComponent(type);
        Set(j, "isActive", true);
        Set(j, "Elevator_Black", black.gameObject);
        Set(j, "PlayerDUDE", player.gameObject);
        Set(j, "Player", player);
        // Every GameObject field still null gets a new, active object named after the field, so
        // BUTTON, the SKELETS objects and the like exist.
        foreach (var f in type.GetFields())
            if (f.FieldType == typeof(GameObject) && f.GetValue(j) == null) f.SetValue(j, new GameObject(f.Name));
        // FRESER_JUMPER also gets a default music component, which the Freser test replaces with
        // its own.
        if (j is FRESER_JUMPER fj) fj._MUSIC = Idle<UNSOLVED_BACK_MUSIC>();
        // FindObjectOfType may return this very jumper, so linking happens only when it finds
        // another. With at most two jumpers of a type per test, that other is the one built first,
        // and the two are linked both ways.
        var other = (MonoBehaviour)UnityEngine.Object.FindObjectOfType(type);
        if (other != null && other != j)
        {
            Set(j, "Other_Jumper_Scr", other);
            Set(j, "OTher_Jumper", other.gameObject);
            Set(other, "Other_Jumper_Scr", j);
            Set(other, "OTher_Jumper", j.gameObject);
        }
        return j;
    }

    static RoomDOORS Room(float x, PlayerMovement dude, Image black)
    {
        RoomDOORS d = Add<RoomDOORS>(Zone("Door" + x, x, 2, 2));
        d.Elevator_Black = black.gameObject;
        d.PlayerDUDE = dude.gameObject;
        d.Player = dude;
        d.ElevatorIsON = true;
        return d;
    }

    static ElevatorDoors Lift(float x, PlayerMovement dude, Image black)
    {
        // The doors stand 0.5 either side of x, and both end marks sit at x itself; DoorsSound has
        // no clip unless a test gives one.
        ElevatorDoors d = Add<ElevatorDoors>(Zone("Lift" + x, x, 2, 2));
        d.LeftDoor = Door(x - 0.5f);
        d.RightDoor = Door(x + 0.5f);
        d.EndDorPoint_L = At("EndL", x, 0);
        d.EndDorPoint_R = At("EndR", x, 0);
        d.Elevator_Black = black.gameObject;
        d.PlayerDUDE = dude.gameObject;
        d.Player = dude;
        d.ElevatorIsON = true;
        d.DoorsSound = d.gameObject.AddComponent<AudioSource>();
        return d;
    }

    static Rigidbody2D Door(float x) => Door(At("Door", x, 0));

    /// <summary>
    /// Kinematic bodies are not pulled by gravity, so doors and gates move only as their scripts
    /// drive them.
    /// </summary>
    static Rigidbody2D Door(GameObject go)
    {
        var rb = go.AddComponent<Rigidbody2D>();
        rb.bodyType = RigidbodyType2D.Kinematic;
        return rb;
    }

    /// <summary>
    /// Cross-links two elevators, so each holds the other as its partner, both as component and as
    /// object.
    /// </summary>
    static void Pair(ElevatorDoors a, ElevatorDoors b)
    {
        (a.OtherElevator, a.OTherDOORS) = (b, b.gameObject);
        (b.OtherElevator, b.OTherDOORS) = (a, a.gameObject);
    }
}
