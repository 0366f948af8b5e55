/*
 * Checks scene exits and timed intros by building each one from plain objects, running the
 * simulated host and reading the active scene name, fade alphas, music volumes and which objects
 * are active. Build wires one exit into a "LEVEL" scene and returns the action that starts it.
 * BulletHole wires a two-line talk whose end hands off to FINNER_UNIVERSAL. The intro tests run
 * fixed timers and assert just before and just after each expected moment.
 */
using System;
using Cinemachine;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The exits that fade out and load their scene, and the timed intros.</summary>
public class SceneFlowTests : World
{
    [Fact]
    public void TheBulletHoleTalkEndsInABlackScreenAndTheNextScene()
    {
        Load("HOLE");
        BULLET_HOLE_TALK talk = BulletHole(out Rigidbody2D player, out FINNER_UNIVERSAL finner);
        Image black = finner.Elevator_Black.GetComponent<Image>();
        AudioSource music = finner.Horror_Music.GetComponent<AudioSource>();
        Host.Frame();
        player.position = Vector2.zero;
        Host.Frame();
        Assert.True(talk.BUTTON.activeSelf);

        // The first E opens the talk on its first speaker. Two more presses go past the second
        // line and end the conversation.
        Press();
        Assert.True(talk.dialogManager.Panel.activeSelf);
        Assert.Equal("COP", talk.dialogManager.NameText.text);
        Assert.False(talk.playerMovement.CanMove);
        Press();
        Press();
        Assert.True(talk.dialogManager.EndConversation);
        Assert.False(finner.sceneisend);

        // While the 0.3 s wait and the fade are still running, the scene has not changed yet.
        Host.Run(2.2f); // 0.3 s wait, then black at 0.5 a second
        Assert.True(finner.sceneisend);
        Assert.Equal("HOLE", SceneManager.GetActiveScene().name);
        Host.Run(0.4f);
        Assert.Equal("SCREAMER_RUN", SceneManager.GetActiveScene().name);
        Assert.True(black.color.a >= 1f);
        Assert.InRange(music.volume, 0.2f, 0.35f); // 0.35 a second
    }

    [Fact]
    public void LeavingDuringTheWaitAfterTheTalkKeepsTheScene()
    {
        Load("HOLE");
        BULLET_HOLE_TALK talk = BulletHole(out Rigidbody2D player, out FINNER_UNIVERSAL finner);
        Host.Frame();
        player.position = Vector2.zero;
        Host.Frame();
        Press();
        Press();
        Press();
        // Leaving the zone during the wait that follows the talk means the fade never starts and
        // the prompt stays hidden.
        player.position = new Vector2(-5, 0);
        Host.Run(3f);
        Assert.False(finner.sceneisend);
        Assert.False(talk.BUTTON.activeSelf);
        Assert.Equal("HOLE", SceneManager.GetActiveScene().name);
    }

    /// <summary>Each exit's way of starting; its fade; the scene it loads and when.</summary>
    [Theory]
    [InlineData(nameof(FINNER), "SCREAMER_JUMP_RUN", 5f)]     // the player walks in; 2 s black, 3 s wait
    [InlineData(nameof(ENDER), "WakeUp", 2.1f)]              // E in its zone; 2 s black, 0.1 s wait
    [InlineData(nameof(Exit_Scene), "HOME", 1.15f)]          // Street_Manager after the talk; black at 0.9 a second
    [InlineData(nameof(Lab_Intro_Manager), "Library", 1.45f)] // DUDE comes; black at 0.7 a second
    [InlineData(nameof(SWAT_RESPAWN), "SWAT_2", 6f)]          // by itself: 2 s, 2 s black, 2 s
    [InlineData(nameof(PEREHOD), "ElevatorAction", 6.15f)]     // the taxi waits 4.5 s then drives 32 units at 20
    public void EachExitLoadsItsSceneAtItsTime(string exit, string scene, float seconds)
    {
        Load("LEVEL");
        Image black = Black();
        var music = Add<AudioSource>("Back_Music");
        Action start = Build(exit, black, music);
        // The two seconds before start let every component run its Start and any opening fade
        // first.
        Host.Run(2f);
        start();
        // The load must land between seconds - 0.1 and seconds + 0.1 after start. For FINNER, that
        // means still LEVEL at 4.9 s and SCREAMER_JUMP_RUN by 5.1 s.
        Host.Run(seconds - 0.1f);
        Assert.Equal("LEVEL", SceneManager.GetActiveScene().name);
        Host.Run(0.2f);
        Assert.Equal(scene, SceneManager.GetActiveScene().name);
        // The taxi exit is checked only for its timing: 4.5 + 32 / 20 = 6.1 s.
        if (exit == nameof(PEREHOD)) return;
        Assert.True(black.color.a >= 1f);
        // Every fading exit has faded the music below 0.6 of its starting volume of 1.
        Assert.True(music.volume < 0.6f);
    }

    [Fact]
    public void TheLabLoadsTheLibraryWhenDudeComesBeforeItsOpeningFadeEnds()
    {
        Load("LEVEL");
        Action start = Build(nameof(Lab_Intro_Manager), Black(), Add<AudioSource>("Back_Music"));
        Host.Run(0.5f);
        // Starting at 0.5 s lands the dude while the lab's black screen is still fading in. The
        // load still comes within 2 s.
        start();
        Host.Run(2f);
        Assert.Equal("Library", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TheTvIntroFadesToBlackAfterItsNewsPlaysTheGoblinOnceAndSwapsInTheScene()
    {
        var tv = Add<TV_TEXT>("TV_TEXT");
        tv.Back_Music = Playing("Back_Music").gameObject;
        tv.Elevator_Black = Black().gameObject;
        tv.dialog = Line("Breaking news.");
        tv.dialogManager = Dialogs();
        tv.BAM = Hidden("BAM");
        tv.BLACK = new GameObject("BLACK");
        tv.Main_Scene = Hidden("Main_Scene");
        tv.TV_ON = new GameObject("TV_ON");
        tv.ONE_SHOOT = Hidden("ONE_SHOOT");
        tv.Goblin = Add<AudioSource>("Goblin");
        tv.Goblin.clip = Clip(0.5f);
        // The steps add up to 3 + 4 + 3 + 2 + 2 = 14 s, so at 13.9 s the Goblin has not started
        // yet.
        Host.Run(13.9f); // 3 s, the line for 4 s, 3 s, black at 0.5 a second, 2 s
        Assert.True(tv.BAM.activeSelf);
        Assert.True(tv.Elevator_Black.GetComponent<Image>().color.a >= 1f);
        Assert.False(tv.Goblin.isPlaying);
        Host.Run(0.2f);
        Assert.True(tv.Goblin.isPlaying);
        Host.Run(0.6f); // its 0.5 s clip played once
        Assert.False(tv.Goblin.isPlaying);

        Host.Run(3f);
        Assert.True(tv.Main_Scene.activeSelf && tv.ONE_SHOOT.activeSelf);
        Assert.False(tv.TV_ON.activeSelf || tv.BLACK.activeSelf);
        // Destroyed objects compare equal to null under Unity's equality, so the TV component has
        // removed itself.
        Assert.True(tv == null);
    }

    [Fact]
    public void TheUnsolvedIntroFadesBackToBlackAtTheCarsStopThenSwapsInTheStreet()
    {
        var bam = new GameObject("BAM");
        var cam = Add<CinemachineVirtualCamera>("CM vcam1");
        cam.m_Lens.FieldOfView = 90;
        var music = Add<UNSOLVED_BACK_MUSIC>("MUSIC");
        music.INTRO_SNAP = Playing("INTRO_SNAP");
        music.STREET_SNAP = Add<AudioSource>("STREET_SNAP");
        var black = Add<Image>("Elevator_Black");
        black.color = Color.black;
        var intro = Add<intriduction>("INTRO");
        intro.Elevator_Black = black.gameObject;
        intro.unsolved_TEXT = Hidden("unsolved_TEXT");
        intro.BAM = bam;
        intro._MUSIC = music;
        intro.CAMERA = cam.gameObject;
        intro.BEATTER = Add<AudioSource>("BEATTER");
        intro.BLACK_PANEL = new GameObject("BLACK_PANEL");
        intro.CAR_DISCO_STREET = Hidden("CAR_DISCO_STREET");
        intro.POLICE_TEXT = Hidden("POLICE_TEXT");
        Rigidbody2D car = Body("CAR", 0);
        car.velocity = new Vector2(2, 0);
        Add<disco_car_checker>(car.gameObject).intriduction = intro;
        intro.CAR = car.gameObject;
        Zone("STREET_LAMP", 5);
        Zone("CAR_Stop_Point", 10);

        Host.Run(4f); // black gone after 1.7 s; the lamp at 2 s starts nothing
        // The intro starts on black and fades it out, and the text stays hidden until the car
        // stops.
        Assert.True(black.color.a <= 0f);
        Assert.False(intro.unsolved_TEXT.activeSelf);

        Host.Run(3f); // the stop at 4.5 s, black again 1.7 s later
        Assert.True(black.color.a >= 1f);
        Assert.True(intro.unsolved_TEXT.activeSelf);

        Host.Run(6f); // 6 s on the black screen
        Assert.True(intro.CAR_DISCO_STREET.activeSelf);
        Assert.False(intro.CAR.activeSelf || intro.BLACK_PANEL.activeSelf);
        Assert.True(intro.BEATTER.isPlaying);
        Assert.Equal(60f, cam.m_Lens.FieldOfView);
        Assert.Same(bam.transform, cam.Follow);
        // The intro music is fading out: it is neither silent nor still at full volume.
        Assert.InRange(music.INTRO_SNAP.volume, 0.01f, 0.99f);
        Assert.False(intro.POLICE_TEXT.activeSelf);

        Host.Run(3f);
        Assert.True(intro.POLICE_TEXT.activeSelf);
        Assert.True(music.STREET_SNAP.isPlaying);
        Assert.False(music.INTRO_SNAP.isPlaying);
    }

    [Fact]
    public void TimedIntrosShowAndHideTheirObjectsAtTheirTimes()
    {
        var word = Add<INTRO_WORD>("INTRO_WORD");
        word.Elevator_Black = Opaque("Black_1");
        word.TEXT_CANVAS = new GameObject("TEXT_CANVAS");
        word.FRONT_READER_SCENE = new GameObject("FRONT_READER_SCENE");
        word.MAIN_SCENE = Hidden("MAIN_SCENE");
        var fade = Add<IntroFADE>("IntroFADE");
        fade.Elevator_Black = Opaque("Black_2");
        var current = new GameObject("CCTV_SCENE");
        var table = Add<CCTV_TABLE>(new GameObject("CCTV"));
        table.transform.SetParent(current.transform);
        table.CURRENT_SCENE = current;
        table.NEXT_SCENE = Hidden("NEXT_SCENE");
        Image black1 = word.Elevator_Black.GetComponent<Image>(), black2 = fade.Elevator_Black.GetComponent<Image>();

        Host.Run(2.9f);
        // Both black images are still fully opaque at 2.9 s. By 5.1 s both have faded out and the
        // CCTV table has swapped NEXT_SCENE in for its own scene.
        Assert.Equal(1f, black1.color.a);
        Assert.Equal(1f, black2.color.a);
        Host.Run(2.2f); // 5.1 s
        Assert.True(black1.color.a <= 0f && black2.color.a <= 0f);
        Assert.True(table.NEXT_SCENE.activeSelf);
        Assert.True(current == null && table == null);
        Assert.True(word.TEXT_CANVAS.activeSelf);
        Host.Run(2f); // 7.1 s
        Assert.False(word.TEXT_CANVAS.activeSelf);
        Assert.False(word.MAIN_SCENE.activeSelf);
        Host.Run(2f); // 9.1 s
        Assert.False(word.FRONT_READER_SCENE.activeSelf);
        Assert.True(word.MAIN_SCENE.activeSelf);
    }

    [Fact]
    public void TheWellOpeningShowsTheHourWithTheRedMusicOnceThenTheWell()
    {
        var hub = Add<music_Man_Hole2>("MUSIC");
        hub.RED_MUSIC = Add<AudioSource>("RED_MUSIC");
        var fade = Add<FADE_OUT>("FADE_OUT");
        fade.Elevator_Black = Opaque("Elevator_Black");
        fade.HOUR_TEXT = Hidden("HOUR_TEXT");
        fade.Kolodec = Hidden("Kolodec");
        fade.CAVE = new GameObject("CAVE");
        fade.UP = new GameObject("UP");
        fade.music_Man_Hole2 = hub;
        Host.Run(9.9f); // 3 s, then 7 s
        Assert.False(fade.HOUR_TEXT.activeSelf);
        Assert.False(hub.RED_MUSIC.isPlaying);
        Host.Run(0.2f);
        // 3 + 7 = 10 s, so the hour text and the red music are off at 9.9 s and on at 10.1 s.
        Assert.True(fade.HOUR_TEXT.activeSelf);
        Assert.True(hub.RED_MUSIC.isPlaying);

        hub.RED_MUSIC.Stop();
        Host.Run(11.8f); // the later timers do not start the music again; the well 12 s on
        Assert.False(hub.RED_MUSIC.isPlaying);
        Assert.False(fade.Kolodec.activeSelf);
        Host.Run(0.3f);
        // The well appears 12 s after the hour, at 22 s: it is missing at 21.9 s and shown at 22.2
        // s.
        Assert.True(fade.Kolodec.activeSelf);
        Assert.False(fade.CAVE.activeSelf || fade.UP.activeSelf);
        Assert.True(fade == null);
    }

    /// <summary>
    /// Wires the named exit and returns the action that starts it. The music starts at full volume
    /// so the fade can be measured.
    /// </summary>
    Action Build(string exit, Image black, AudioSource music)
    {
        music.volume = 1;
        GameObject player = new GameObject("DUDE");
        player.AddComponent<Animator>();
        switch (exit)
        {
            case nameof(FINNER):
                Rigidbody2D stazher = Body("STAZHER", -5, tag: "Player");
                stazher.gameObject.AddComponent<SpriteRenderer>();
                stazher.gameObject.AddComponent<Animator>();
                var finner = Add<FINNER>(Zone("FINNER", 0));
                finner.Elevator_Black = black.gameObject;
                finner.Player = stazher.gameObject;
                // The controller is held idle, so only the start action moves the body into the
                // zone.
                finner.playerMovement = Idle<STAZHER_CONTROLLER>(stazher.gameObject);
                finner.Horror_Music = music.gameObject;
                return () => stazher.position = Vector2.zero;
            case nameof(ENDER):
                Body("WALKER", 0, tag: "Player");
                var ender = Add<ENDER>(Zone("ENDER", 0));
                ender.Elevator_Black = black.gameObject;
                ender.Back_Music = music.gameObject;
                ender.BUTTON = new GameObject("E_BUTTON");
                ender.Player = player;
                ender.playerMovement = Idle<WALKER_CONTROLLER>(player);
                return () => Press();
            case nameof(Exit_Scene):
                var street = Add<Street_Manager>("Street_Manager");
                street.exit_Scene = Add<Exit_Scene>("EXIT");
                street.exit_Scene.Elevator_Black = black.gameObject;
                street.exit_Scene.PlayerDUDE = player;
                street.exit_Scene.Player = Idle<PlayerMovement>(player);
                street.exit_Scene.NextScene = "HOME";
                var back = Add<HOME_Street_Back>("HOME_Street_Back");
                back.exit_Scene = street.exit_Scene;
                back.Horror_Music = music;
                street.china_Dude_TALK = Add<China_Dude_TALK>(Zone("CHINA_DUDE", 0));
                street.china_Dude_TALK.dialog.name = new[] { "CHINA_DUDE" };
                street.china_Dude_TALK.dialog.sentences = new[] { "Go home." };
                street.china_Dude_TALK.dialogManager = Dialogs();
                street.china_Dude_TALK.Player = player;
                street.china_Dude_TALK.playerMovement = street.exit_Scene.Player;
                player.AddComponent<BoxCollider2D>();
                // The player is already inside the China dude's zone and does not fall, so the
                // action's one E ends the talk. Street_Manager then starts the exit.
                player.AddComponent<Rigidbody2D>().gravityScale = 0; // in its zone: the talk opens at once
                return () => Press(); // E after its one line ends the talk
            case nameof(Lab_Intro_Manager):
                // The lab opens on a fully black screen and fades it out.
                black.color = Color.black;
                var lab = Add<Lab_Intro_Manager>(Zone("LAB", 0));
                lab.Elevator_Black = black.gameObject;
                lab.iNTRO_Libray_MUSIC = Add<INTRO_Libray_MUSIC>("INTRO_MUSIC");
                lab.iNTRO_Libray_MUSIC.Horror_Music = music;
                Body("GUARD", 0).GetComponent<BoxCollider2D>().isTrigger = true;
                Rigidbody2D dude = Body("DUDE", -5);
                return () => dude.position = Vector2.zero;
            case nameof(SWAT_RESPAWN):
                return () => // it starts by itself as it wakes
                {
                    // SWAT_RESPAWN starts counting as soon as it is added, so it is created inside
                    // the action to start at 2 s like the others.
                    var respawn = Add<SWAT_RESPAWN>("SWAT_RESPAWN");
                    respawn.Elevator_Black = black.gameObject;
                    respawn.BACK_Music = music.gameObject;
                    respawn.SCENE_TO_LOAD = "SWAT_2";
                };
            default:
                var dudeMovement = Idle<PlayerMovement>(player);
                dudeMovement.Animator = player.GetComponent<Animator>();
                Rigidbody2D taxi = Body("TAXI", 0);
                Add<PEREHOD>(taxi.gameObject).rb = taxi;
                taxi.GetComponent<PEREHOD>().playerMovement = dudeMovement;
                Zone("TaxiExit", 10);
                // At x 20 the player is out of the taxi. The action moves it to x 10, and the test
                // then times the taxi's wait and drive to the TaxiExit at 10.
                player.transform.position = new Vector3(20, 0, 0);
                player.AddComponent<BoxCollider2D>();
                player.AddComponent<Rigidbody2D>().gravityScale = 0;
                return () => player.transform.position = new Vector3(10, 0, 0); // into the taxi
        }
    }

    BULLET_HOLE_TALK BulletHole(out Rigidbody2D player, out FINNER_UNIVERSAL finner)
    {
        var manager = Add<DialogManager>("DialogManager");
        manager.NameText = Add<Text>("Name");
        manager.DialogText = Add<Text>("Text");
        manager.Panel = Hidden("Panel");
        manager.TextWrite = Add<AudioSource>("TextWrite");
        player = Body("STAZHER", -5, tag: "Player");
        var stazher = Add<STAZHER_CONTROLLER>(player.gameObject);
        stazher.rb = player;
        stazher.Animator = player.gameObject.AddComponent<Animator>();
        // The player can move at first, so the talk's hold on it can be checked.
        stazher.CanMove = true;
        finner = Add<FINNER_UNIVERSAL>("FINNER");
        finner.Elevator_Black = Black().gameObject;
        // Clear at first, so the alpha after the talk shows the fade to black.
        finner.Elevator_Black.GetComponent<Image>().color = Color.clear;
        finner.Horror_Music = Playing("Horror_Music").gameObject;
        finner.Player = player.gameObject;
        finner.playerMovement = stazher;
        finner.SCENE_NAME = "SCREAMER_RUN";
        var talk = Add<BULLET_HOLE_TALK>(Zone("BULLET_HOLE", 0));
        talk.dialog.name = new[] { "COP", "STAZHER" };
        talk.dialog.sentences = new[] { "A hole.", "From a bullet." };
        talk.dialogManager = manager;
        talk.BUTTON = Hidden("E_BUTTON");
        talk.Player = player.gameObject;
        talk.playerMovement = stazher;
        talk.finner = finner;
        return talk;
    }

    static AudioSource Playing(string name)
    {
        var source = Add<AudioSource>(name);
        // Looping keeps the source playing until something the test checks stops or fades it.
        source.loop = true;
        source.Play();
        return source;
    }

    static GameObject Opaque(string name)
    {
        var image = Add<Image>(name);
        // Fully opaque black, so the intros' fades can be seen to start from alpha 1.
        image.color = Color.black;
        return image.gameObject;
    }
}
