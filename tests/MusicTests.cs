/*
 * Builds each music hub from sources made by Source, then sets its public flags or sends the game
 * events it listens for, and checks play state and volume after timed runs. Fade rates and caps
 * are read from volumes at known times, with a 0.02 tolerance for frame steps. Clip length
 * matters: a short clip lets a test see a source stop on its own, and a source with no clip keeps
 * playing until a script stops it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The music hubs that play or fade a source per flag, and the fade scripts.</summary>
public class MusicTests : World
{
    [Fact]
    public void TheUnsolvedMusicPlaysEachSourceOnceOnItsFlagAndFadesItOnItsStopFlag()
    {
        var music = Add<UNSOLVED_BACK_MUSIC>("UNSOLVED_BACK_MUSIC");
        music.INTRO_SNAP = Source("INTRO_SNAP", 0.5f);
        music.ToiletSTONER = Source("ToiletSTONER", 0.5f);
        music.Detect_Cor_Horror_Music = Source("Detect_Cor_Horror_Music", 0.5f);
        music.Detect_Cor_Horror_Music.volume = 0.2f;
        // All three start flags are set in one frame. The hub clears each flag after acting on it
        // and puts Detect_Cor_Horror_Music back to full volume when it starts.
        music.PlaySnap = music.PlayToiletStoner = music.Detect_Cor_Horror_StartPlay = true;
        Host.Frame();
        Assert.True(music.INTRO_SNAP.isPlaying && music.ToiletSTONER.isPlaying && music.Detect_Cor_Horror_Music.isPlaying);
        Assert.False(music.PlaySnap || music.PlayToiletStoner || music.Detect_Cor_Horror_StartPlay);
        Assert.Equal(1f, music.Detect_Cor_Horror_Music.volume);
        Host.Run(1f); // played once: the clips ended and nothing restarted them
        Assert.False(music.INTRO_SNAP.isPlaying || music.ToiletSTONER.isPlaying || music.Detect_Cor_Horror_Music.isPlaying);

        // Looping keeps the sources playing, so what the checks see comes from the fades and not
        // from clips ending.
        music.INTRO_SNAP.loop = music.ToiletSTONER.loop = music.Detect_Cor_Horror_Music.loop = true;
        music.PlaySnap = music.PlayToiletStoner = music.Detect_Cor_Horror_StartPlay = true;
        Host.Frame();
        music.StopSnap = music.StopToiletStoner = music.Detect_Cor_Horror_StopPlay = true;
        Host.Run(1f);
        Assert.Equal(0.3f, music.INTRO_SNAP.volume, 0.02f);  // 0.7 a second
        Assert.Equal(0.3f, music.ToiletSTONER.volume, 0.02f);
        Assert.Equal(0.6f, music.Detect_Cor_Horror_Music.volume, 0.02f); // 0.4 a second
        // By 3 s every fade has run out: ToiletSTONER reaches 0 at about 1.43 s (1 / 0.7) and
        // Detect_Cor_Horror_Music at 2.5 s (1 / 0.4).
        Host.Run(2f);
        Assert.Equal(0f, music.ToiletSTONER.volume);
        Assert.Equal(0f, music.Detect_Cor_Horror_Music.volume);
        // The snap alone is stopped and given its volume back, so that a later PlaySnap is heard.
        Assert.False(music.StopSnap);
        Assert.False(music.INTRO_SNAP.isPlaying);
        Assert.Equal(1f, music.INTRO_SNAP.volume);
        music.PlaySnap = true;
        Host.Frame();
        Assert.True(music.INTRO_SNAP.isPlaying);
        Assert.Equal(1f, music.INTRO_SNAP.volume);
    }

    [Fact]
    public void TheManholeMusicFadesTheSnapWhenTheClimbUpStartsThenStopsItAndGivesItsVolumeBack()
    {
        var hub = Add<music_Man_Hole2>("music_Man_Hole2");
        hub.INTRO_SNAP = Source("INTRO_SNAP", 0);
        hub.INTRO_SNAP.Play();
        Host.Run(1f);
        Assert.Equal(1f, hub.INTRO_SNAP.volume);

        // Adding UP_AND_UP with the hub wired in is enough to start the INTRO_SNAP fade, which
        // runs from 1 to about 0.3 in a second before the snap is stopped and reset.
        Add<UP_AND_UP>("UP_AND_UP").music_Man_Hole2 = hub; // the climb up starts
        Host.Run(1f);
        Assert.Equal(0.3f, hub.INTRO_SNAP.volume, 0.02f);
        Host.Run(1f);
        Assert.False(hub.INTRO_SNAP.isPlaying);
        Assert.Equal(1f, hub.INTRO_SNAP.volume);
        Assert.False(hub.StopSnap);
    }

    [Fact]
    public void TheElevatorMusicRisesFallsForTheEnemyPlaysTheBadTrackWhenEmillioDiesAndFadesItForTheDoors()
    {
        var back = Add<Elevator_BACK_MUSIC>("Elevator_BACK_MUSIC");
        back.Back_Music = Source("Back_Music", 0);
        back.Back_Music.volume = 0;
        back.Back_Music_BAD = Source("Back_Music_BAD", 0);
        // The PRISL_CHECK zone sits at x = 20, where the ENEMY body is placed later.
        back.elevatAction_Prisl_Check = Add<ElevatAction_Prisl_Check>(Zone("PRISL_CHECK", 20));
        back.emillio = Part<Emillio>("EMILLIO");
        back.elevatorDoors = Idle<ElevatorDoors>(new GameObject("DOORS"));
        back.elevatorAction = Idle<ElevatorAction>(new GameObject("ELEVATOR"));
        Host.Run(3.5f); // 0.1 a second up to 0.3
        Assert.InRange(back.Back_Music.volume, 0.3f, 0.302f);

        back.emillio.SendMessage("EmillioDeath"); // his death animation's event, before any enemy is about
        Host.Frame();
        Assert.True(back.Back_Music_BAD.isPlaying);
        // An ENEMY-tagged body at the zone's x halves the back music, from 0.3 to 0.15 within a
        // second.
        Body("PRISL", 20, tag: "ENEMY");
        Host.Run(1f);
        Assert.Equal(0.15f, back.Back_Music.volume, 0.02f);
        // Elevator_ON is raised for one frame only, so the fade it starts on Back_Music_BAD must
        // carry on after the flag drops, leaving it at 0.7 two seconds later.
        back.elevatorDoors.Elevator_ON = true;
        Host.Frame();
        back.elevatorDoors.Elevator_ON = false;
        Host.Run(2f);
        Assert.Equal(0.7f, back.Back_Music_BAD.volume, 0.02f);
    }

    [Fact]
    public void TheParkingMusicRisesFollowsTheMonsterAndTheElevatorDoorsAndFadesTheGuitarWhenClosed()
    {
        // The dude starts at x = -20, away from both the dead guard's zone and the elevator.
        PlayerMovement dude = Hero<PlayerMovement>("DUDE", -20);
        var parking = Add<Back_music_And_Sounds_Parking>("Back_music_And_Sounds_Parking");
        parking.Basement_Horror_Music = Source("Basement_Horror_Music", 0);
        parking.Basement_Horror_Music.volume = 0;
        parking.Basement_Horror_Music_SKRIPKA = Source("SKRIPKA", 0);
        parking.Basement_Horror_GUITAR = Source("GUITAR", 1.5f); // longer than the doors' 1 s close
        parking.MonsterSound = Source("MonsterSound", 0.5f);
        var head = Add<PlayerHeadManager>(Zone("PlayerHeadManager", -10));
        head.back_Music_And_Sounds_Parking = parking;
        head.DEAD_GUARD = new GameObject("DEAD_GUARD");
        head.DEADPOINT = head.transform;
        var doors = parking.ElevatorBasement = Add<ElevatorDoors>(Zone("ELEVATOR_BASEMENT", 0));
        doors.LeftDoor = Add<Rigidbody2D>("LeftDoor");
        doors.RightDoor = Add<Rigidbody2D>("RightDoor");
        doors.EndDorPoint_L = new GameObject("EndDorPoint_L");
        doors.EndDorPoint_L.transform.position = new Vector3(0.5f, 0, 0);
        doors.Elevator_Black = Black().gameObject;
        doors.OtherElevator = Idle<ElevatorDoors>(new GameObject("ELEVATOR_PARKING"));
        doors.OTherDOORS = doors.OtherElevator.gameObject;
        (doors.PlayerDUDE, doors.Player, doors.ElevatorIsON) = (dude.gameObject, dude, true);
        doors.DoorsSound = doors.gameObject.AddComponent<AudioSource>();
        parking.elevator_SERVICES = Idle<Elevator_SERVICES>(new GameObject("ELEVATOR_SERVICES"));
        parking.elevator_SERVICES.OpenCloseSound = parking.elevator_SERVICES.gameObject.AddComponent<AudioSource>();
        parking.Basement_Horror_Music.Play();
        parking.Basement_Horror_Music_SKRIPKA.Play();
        Host.Run(3.5f); // 0.1 a second up to 0.3
        Assert.InRange(parking.Basement_Horror_Music.volume, 0.3f, 0.302f);
        Assert.False(parking.MonsterSound.isPlaying);

        dude.transform.position = new Vector3(-10, 0, 0); // the dude comes to the dead guard's place
        Host.Run(0.1f);
        Assert.True(parking.MonsterSound.isPlaying);
        Assert.False(parking.MonsterIsAwake);

        dude.transform.position = Vector3.zero; // to the basement elevator
        Host.Run(0.1f);
        Press(); // its doors open for a second, then close for a second
        Host.Run(1.1f);
        // Within 1.1 s of the press, Basement_Horror_Music and SKRIPKA are stopped and the guitar
        // has started.
        Assert.False(parking.Basement_Horror_Music.isPlaying || parking.Basement_Horror_Music_SKRIPKA.isPlaying);
        Assert.True(parking.Basement_Horror_GUITAR.isPlaying);
        parking.elevator_SERVICES.SendMessage("OpenClose"); // the service elevator's closing animation event
        Host.Run(2f);
        // Two seconds after the OpenClose event the guitar is at 0.8, and its 1.5 s clip has
        // ended.
        Assert.Equal(0.8f, parking.Basement_Horror_GUITAR.volume, 0.02f);
        Assert.False(parking.Basement_Horror_GUITAR.isPlaying); // played once as the close began
    }

    [Fact]
    public void FadeScriptsKeepTheVolumeWithinZeroAndOneAndStopRaisingItOnceAtTheirLevel()
    {
        var fadeIn = Add<au>("au");
        fadeIn.Horror_Music = Source("Horror_Music", 0);
        fadeIn.Horror_Music.volume = 0;
        var muter = Add<RED_MUTER>("RED_MUTER");
        muter.Main_MUSIC = Source("Main_MUSIC", 0).gameObject;
        var cell = Add<Back_CELL_MUSIC>("Back_CELL_MUSIC");
        cell.Basement_Horror_Music = Source("Basement_Horror_Music", 0);
        cell.Basement_Horror_Music.volume = 0;
        var opener = Add<OPENER>("OPENER");
        var openerMusic = opener.gameObject.AddComponent<AudioSource>();
        openerMusic.volume = 0;
        opener.Elevator_Black = Black().gameObject;
        // Eight seconds lets every fade-in reach its cap. au stops at about 0.3 and
        // Back_CELL_MUSIC at 0.6, while OPENER's music starts after 1 s at 0.3 a second and
        // reaches 1 at about 4.3 s.
        Host.Run(8f);
        Assert.InRange(fadeIn.Horror_Music.volume, 0.3f, 0.304f);
        // RED_MUTER holds Main_MUSIC at 0 from the start, and it is still 0 in the second part.
        Assert.Equal(0f, muter.Main_MUSIC.GetComponent<AudioSource>().volume);
        Assert.InRange(cell.Basement_Horror_Music.volume, 0.6f, 0.602f);
        Assert.Equal(1f, openerMusic.volume); // 1 s, then 0.3 a second

        // The second part checks direction. sceneisend brings au to 0 within 2 s, while the
        // lowered cell volume and the opener's 0.5 stay as set, so neither script raises a volume
        // again once it has reached its level.
        fadeIn.sceneisend = true;
        cell.Basement_Horror_Music.volume = 0.2f;
        openerMusic.volume = 0.5f;
        Host.Run(2f);
        Assert.Equal(0f, fadeIn.Horror_Music.volume);
        Assert.Equal(0f, muter.Main_MUSIC.GetComponent<AudioSource>().volume);
        Assert.Equal(0.2f, cell.Basement_Horror_Music.volume);
        Assert.Equal(0.5f, openerMusic.volume);
    }

    /// <summary>A source with a clip of that length (0: one that plays until stopped).</summary>
    static AudioSource Source(string name, float seconds)
    {
        var source = Add<AudioSource>(name);
        // A zero or negative length leaves the clip unset.
        if (seconds > 0) source.clip = Clip(seconds);
        return source;
    }
}
