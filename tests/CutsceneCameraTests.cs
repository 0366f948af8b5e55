/*
 * Checks the cutscene camera scripts against a Cinemachine virtual camera. Each test wires a
 * script's public fields to the camera, bodies and scene objects, then runs the host for set
 * seconds. It then reads the lens field of view or orthographic size, the camera's Follow target,
 * the moving bodies' positions and velocities, and which objects are active or destroyed. Timings
 * are picked so that a zoom or roll has surely finished, or surely not yet reached its next stage,
 * and bounds allow one step of overshoot. Vcam makes the camera, and Zoomer pairs it with a zoomer
 * whose CAMERA field it fills.
 */
using Cinemachine;
using UnityEngine;
using Xunit;

/// <summary>The cutscene cameras' zooms, rolls and cuts.</summary>
public class CutsceneCameraTests : World
{
    [Fact]
    public void TheRollerCarriesTheCameraToItsPointWhenThePlayerWalksInAndStartsTheRollScene()
    {
        var cam = Vcam();
        // The player starts at -5, outside the roller's zone at 0, so the first half second leaves
        // the roller where it is.
        Rigidbody2D player = Body("STAZHER", -5, tag: "Player");
        var stazher = Add<STAZHER_CONTROLLER>(player.gameObject);
        stazher.rb = player;
        stazher.Animator = player.gameObject.AddComponent<Animator>();
        stazher.CanMove = true;
        cam.Follow = player.transform;
        var scene = Hidden("Roll_SCENE");
        // Gravity is off, so the roller moves only by the velocity the script gives it.
        Rigidbody2D body = Zone("CAMROLLER", 0).AddComponent<Rigidbody2D>();
        body.gravityScale = 0;
        var roller = Add<CAMROLLER>(body.gameObject);
        roller.CAMERA = cam.gameObject;
        roller.ROLLER = body.gameObject;
        roller.Player = player.gameObject;
        roller.playerMovement = stazher;
        roller.APoint = At("APoint", 10);
        roller.Roll_SCENE = scene;
        Host.Run(0.5f);
        Assert.Equal(0f, body.position.x);

        // Once the player is inside, the roller moves right at 5 units a second, takes the
        // camera's Follow and freezes the player in his TalkGUN pose.
        player.position = Vector2.zero;
        Host.Run(1f);
        Assert.Equal(5f, body.velocity.x);
        Assert.Same(body.transform, cam.Follow);
        Assert.False(stazher.CanMove);
        Assert.True(player.GetComponent<Animator>().GetBool("TalkGUN"));

        // From 0 to the point at 10 at 5 a second takes 2 s, so by 2.5 s it has stopped; a 0.02 s
        // physics step moves it 0.1, which the 10.2 bound leaves room for.
        Host.Run(1.5f);
        Assert.True(scene.activeSelf);
        Assert.Equal(Vector2.zero, body.velocity);
        Assert.InRange(body.position.x, 10f, 10.2f);

        // Walking into it again where it stopped does not start a second roll.
        player.position = body.position;
        Host.Run(0.5f);
        Assert.Equal(Vector2.zero, body.velocity);
    }

    [Fact]
    public void ZoomersTakeTheLensToTheirLimitAndStopThere()
    {
        var narrow = Zoomer<CamZOOMER>();            // sets 60, narrows by 0.02 to 54
        var widen = Zoomer<HOUSE_CAM_ZOOMER>();      // widens the scene's 60 by 0.1 to 111
        var shrink = Zoomer<investigation_Manager>(); // sets size 8, shrinks by 0.001 to 5
        // The slowest limit, 8 down to 5 at 0.001 a frame, takes 3000 frames; the others need 300
        // and 510, so 55 s covers all three.
        Host.Run(55f);
        // A value may land one step past its limit, so each range is one step wide: 54 less 0.02,
        // 111 plus 0.1, 5 less 0.001.
        Assert.InRange(narrow.m_Lens.FieldOfView, 54f - 0.02f, 54f);
        Assert.InRange(widen.m_Lens.FieldOfView, 111f, 111.1f);
        Assert.InRange(shrink.m_Lens.OrthographicSize, 5f - 0.001f, 5f);

        // A further second changes nothing, because each zoomer stops once it has reached its
        // limit.
        float narrowed = narrow.m_Lens.FieldOfView, widened = widen.m_Lens.FieldOfView, shrunk = shrink.m_Lens.OrthographicSize;
        Host.Run(1f);
        Assert.Equal(narrowed, narrow.m_Lens.FieldOfView);
        Assert.Equal(widened, widen.m_Lens.FieldOfView);
        Assert.Equal(shrunk, shrink.m_Lens.OrthographicSize);
    }

    [Fact]
    public void ZoomZonesZoomOnlyForThePlayerAndTheWideningOneRemovesItself()
    {
        var cam = Vcam();
        // The guard, tagged ENEMY and standing in the wide zone, leaves the lens at 80: only the
        // player triggers a zoom.
        cam.m_Lens.FieldOfView = 80;
        var wide = Add<CAM_100>(Zone("CAM_100", 0));
        wide.CAMERA = cam.gameObject;
        var narrow = Add<CAM_80>(Zone("CAM_80", 20));
        narrow.CAMERA = cam.gameObject;
        Rigidbody2D guard = Body("GUARD", 0, tag: "ENEMY");
        Rigidbody2D player = Body("DUDE", -10, tag: "Player");
        Host.Run(1f);
        Assert.Equal(80f, cam.m_Lens.FieldOfView);

        // With the guard moved off and the player inside, the lens widens from 80 and the CAM_100
        // component destroys itself, which Unity's == null reports.
        guard.position = new Vector2(50, 0);
        player.position = Vector2.zero;
        Host.Run(1.5f);
        Assert.InRange(cam.m_Lens.FieldOfView, 96f, 96.3f);
        Assert.True(wide == null);

        // Entering the CAM_80 zone brings the lens back down to 80 within 1.5 s, and that zone
        // stays.
        player.position = new Vector2(20, 0);
        Host.Run(1.5f);
        Assert.InRange(cam.m_Lens.FieldOfView, 79.7f, 80f);
        Assert.False(narrow == null);
    }

    [Fact]
    public void TheDoorRollerGoesOutToItsPointAndBackThenGivesCameraAndControlBack()
    {
        var cam = Vcam();
        Rigidbody2D player = Body("BAM", 5, tag: "Player");
        player.GetComponent<BoxCollider2D>().isTrigger = true; // the roller passes through the player
        var bam = Add<BAM_CONTROLLER>(player.gameObject);
        bam.enabled = false; // his own controls are tested elsewhere; here only CanMove is read
        bam.CanMove = true;
        cam.Follow = player.transform;
        Rigidbody2D body = Body("CAM_ROLLER", 0);
        var roller = Add<Cam_Roller>(body.gameObject);
        roller.CAMERA = cam.gameObject;
        roller.Player = player.gameObject;
        roller.playerMovement = bam;
        roller.ROLLER = body.gameObject;
        roller.APoint = At("APoint", -10);
        roller.BPoint = At("BPoint", 4);
        var door = Add<Broken_DOOR_SHAKE>("BrokenDoor");
        door.gameObject.AddComponent<Animator>();
        door._Roller = roller;
        door.wOOD = Part<WOOD_KILL_SUP>("WOOD");
        door.wOOD.gameObject.AddComponent<Animator>();
        door.wOOD.gameObject.AddComponent<Rigidbody2D>().gravityScale = 0;
        var pickup = Part<MONSTER_IS_ON>(Zone("MONSTER_IS_ON", 5));
        pickup._SHAKE = door;
        // The roller is made at 0 but stands at the player's 5 after the first frame.
        Host.Frame();
        Assert.Equal(5f, body.position.x);

        Press(); // the pickup breaks the door
        // Within 1.5 s the roller has gone out to APoint at -10 and stopped at most half a unit
        // past it, with LetsGo clear, the camera on the roller and the player frozen.
        Host.Run(1.5f);
        Assert.False(roller.LetsGo);
        Assert.Equal(Vector2.zero, body.velocity);
        Assert.InRange(body.position.x, -10.5f, -10f);
        Assert.Same(body.transform, cam.Follow);
        Assert.False(bam.CanMove);

        door.wOOD.SendMessage("END"); // its animation event; the wood runs 5 s later
        // The 6.5 s cover the 5 s wait and the run back; the roller stops at BPoint 4, up to half
        // a unit past it, then hands Follow and movement back to the player.
        Host.Run(6.5f);
        Assert.Equal(Vector2.zero, body.velocity);
        Assert.InRange(body.position.x, 4f, 4.5f);
        Assert.Same(player.transform, cam.Follow);
        Assert.True(bam.CanMove);
    }

    [Fact]
    public void TheCentreRollerIsFollowedRightToTheFinishWhileTheLensOpensToEight()
    {
        var cam = Vcam();
        cam.m_Lens.OrthographicSize = 3;
        // The Finish-tagged zone at 4 halts the roller, which stops on meeting it near 3, short of
        // the zone's centre.
        Zone("STOP", 4).tag = "Finish";
        Rigidbody2D body = Body("ROLLER", 0);
        var roll = Add<ROLL_TO_CENTER>(body.gameObject);
        roll.CAMERA = cam.gameObject;
        roll.rb = body;
        roll.ME = body.gameObject;
        // GO starts the roll straight away, and the script clears it when the roller stops.
        roll.GO = true;
        Host.Run(5f);
        Assert.Same(body.transform, cam.Follow);
        Assert.False(roll.GO);
        Assert.Equal(Vector2.zero, body.velocity);
        Assert.InRange(body.position.x, 2.9f, 3.1f);

        // Thirty more seconds let the size open from 3 to 8; it stops at or just over 8.
        Host.Run(30f);
        Assert.InRange(cam.m_Lens.OrthographicSize, 8f, 8.0015f);
    }

    [Fact]
    public void TheWindowZoomShowsTheMonsterThenTheBlackAndGlitchThenTheMainScene()
    {
        var cam = Vcam();
        var window = new GameObject("WINDOW");
        var zoom = Add<WINDOW_ZOOMER>(window);
        zoom.CAMERA = cam.gameObject;
        zoom.WINDOW = window;
        zoom.MAOSTER = Hidden("MONSTER");
        zoom.BlackER = Hidden("BLACK");
        zoom.GLITCH = Hidden("GLITCH");
        zoom.main_SCENE = Hidden("MAIN_SCENE");
        Host.Run(12f); // size 10 falls by 0.003 a frame: below 8 after 667 frames
        // Once the size is past 8 the monster shows, but the black is not up yet.
        Assert.True(zoom.MAOSTER.activeSelf);
        Assert.False(zoom.BlackER.activeSelf);

        Host.Run(5f); // 7 after 1000 frames
        // At 7 the zoom halts within one 0.003 step; the monster goes, the black and glitch come
        // up, and the main scene waits.
        Assert.InRange(cam.m_Lens.OrthographicSize, 7f - 0.003f, 7f);
        Assert.False(zoom.MAOSTER.activeSelf);
        Assert.True(zoom.BlackER.activeSelf && zoom.GLITCH.activeSelf);
        Assert.False(zoom.main_SCENE.activeSelf);

        // Two seconds later the main scene is shown and the WINDOW object has destroyed itself.
        Host.Run(2f);
        Assert.True(zoom.main_SCENE.activeSelf);
        Assert.True(window == null);
    }

    [Fact]
    public void TheOpeningShotSwapsItsObjectsAndRecentresTheCameraAfterFiveSeconds()
    {
        var cam = Vcam();
        var front = Add<FRONT_SCREAM>("FRONT_SCREAM");
        front.CAMERA = cam.gameObject;
        front.CAM_CENTER = new GameObject("CAM_CENTER");
        front.SWAT_STREET = Hidden("SWAT_STREET");
        front.SCREEM_KING = new GameObject("SCREEM_KING");
        front.Command_and_Due = new GameObject("Command_and_Due");
        var beat = Add<AudioSource>("METAL_BEAT_SOUND");
        // The volume starts at 0, so the shot turning it up to 1 can be seen.
        beat.volume = 0;
        front.METAL_BEAT_SOUND = beat.gameObject;
        // Just before five seconds the lens is already 98 but nothing else has changed: the street
        // is hidden and the camera follows nothing.
        Host.Run(4.9f);
        Assert.Equal(98f, cam.m_Lens.FieldOfView);
        Assert.False(front.SWAT_STREET.activeSelf);
        Assert.Null(cam.Follow);

        // Just after five seconds the swap has happened: the street shows, the king and crew are
        // hidden, the beat is at full volume and the camera follows CAM_CENTER.
        Host.Run(0.2f);
        Assert.True(front.SWAT_STREET.activeSelf);
        Assert.False(front.SCREEM_KING.activeSelf || front.Command_and_Due.activeSelf);
        Assert.Equal(1f, beat.volume);
        Assert.Same(front.CAM_CENTER.transform, cam.Follow);
    }

    [Fact]
    public void TheDeadThrowerEventFollowsTheHeadAndWidensTheLensBringingTheGunnerOnce()
    {
        var cam = Vcam();
        var thrower = new GameObject("THROWER");
        var sprite = thrower.AddComponent<SpriteRenderer>();
        var fall = Add<FALL_END>(thrower);
        fall.CAMERA = cam.gameObject;
        fall.THROWER_HEAD = new GameObject("THROWER_HEAD");
        fall.Dead_Thrower = Hidden("Dead_Thrower");
        fall.DEAD_MUSIC = Hidden("DEAD_MUSIC");
        fall.SWAT_GUNNER = Hidden("SWAT_GUNNER");
        fall.Thrower_Shooter = new GameObject("Thrower_Shooter");
        fall.Group_HELL = new GameObject("Group_HELL");
        Host.Frame();

        // Cam_To_Dead arrives as an animation event would send it; one frame later the sprite is
        // hidden, the dead body and music show, the shooter and group are hidden, and the camera
        // follows the head.
        thrower.SendMessage("Cam_To_Dead");
        Host.Frame();
        Assert.False(sprite.enabled);
        Assert.True(fall.Dead_Thrower.activeSelf && fall.DEAD_MUSIC.activeSelf);
        Assert.False(fall.Thrower_Shooter.activeSelf || fall.Group_HELL.activeSelf);
        Assert.Same(fall.THROWER_HEAD.transform, cam.Follow);
        // 15.08 is 15 plus one 0.08 step; going from 15 to 60 takes 562.5 steps, hence the 563
        // frames below.
        Assert.Equal(15.08f, cam.m_Lens.FieldOfView, 0.001f);

        Host.Run(9f); // 0.08 a frame: 60 after 563 frames
        // The gunner appears only once the lens reaches 60, between 9 and 10 s.
        Assert.False(fall.SWAT_GUNNER.activeSelf);
        Host.Run(1f);
        Assert.True(fall.SWAT_GUNNER.activeSelf);

        // The lens keeps widening to 80 and stops within one step of it.
        Host.Run(5f);
        Assert.InRange(cam.m_Lens.FieldOfView, 80f, 80.08f);
        // The gunner is hidden again so that any effect of a second event would show; both lens
        // and gunner stay as they were.
        fall.SWAT_GUNNER.SetActive(false);
        thrower.SendMessage("Cam_To_Dead"); // a second event does nothing
        Host.Run(1f);
        Assert.InRange(cam.m_Lens.FieldOfView, 80f, 80.08f);
        Assert.False(fall.SWAT_GUNNER.activeSelf);
    }

    static CinemachineVirtualCamera Vcam() => Add<CinemachineVirtualCamera>("CM vcam1");

    static CinemachineVirtualCamera Zoomer<T>() where T : MonoBehaviour
    {
        var cam = Vcam();
        // The zoomer types share no type, only a public field named CAMERA, so reflection sets it;
        // for a type without that field GetField returns null and the call throws.
        T zoomer = Add<T>(typeof(T).Name);
        typeof(T).GetField("CAMERA").SetValue(zoomer, cam.gameObject);
        return cam;
    }
}
