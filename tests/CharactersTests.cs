// The other playable characters. Most walk with the horizontal axis and turn by a 180
// degree y turn; DUDE_V_2 (+ DUDE_HAND_V_2) caps its speed and jumps; MoveTEST + Hand_Test turn
// the player towards the mouse; RECEPT_COP_CONTROLLER waits to be freed and shoots.
using System;
using System.Linq;
using Cinemachine;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test runs as a sequence: inputs are set, time is advanced with Host.Run or Host.Frame, and
/// the asserts read the state the earlier steps left behind, so the order of the steps matters.
/// </summary>
public class CharactersTests : World
{
    [Fact]
    public void EachCharacterWalksWithTheAxisAndTurnsAsItsCodeSays()
    {
        FRESER_CONTROLLER inToilet = Character<FRESER_CONTROLLER>();
        inToilet.inTOILET = true;
        WALKER_CONTR_2 walker2 = Character<WALKER_CONTR_2>();
        walker2.CAMERA = new GameObject("CM", typeof(CinemachineVirtualCamera));
        // Each character, its y turn after walking left, then right, and its animator's "Direction"
        // while walking left. Those whose flag works the other way face left unturned.
        var rows = new (MonoBehaviour who, float left, float right, float direction)[]
        {
            (Character<WALKER_CONTROLLER>(), 180, 0, 0),
            (Character<MASKED_GIRL_CONTROLLER>(), 180, 0, 0),
            (Character<BUISNESS_DUDE>(), 0, 180, 0),
            (Character<QUEEN_CONTROLLER>(), 0, 180, 0),
            (Character<MASKED_BOY_CONTROLLER>(), 0, 180, 0),
            (Character<FRESER_CONTROLLER>(), 180, 0, -1),
            (inToilet, 0, 0, -1),
            (walker2, 0, 0, 1),
        };

        // Half a second to the left must carry every character past x = -0.5, so each moves faster
        // than 1 unit per second on average.
        Input.SetAxis("Horizontal", -1);
        Host.Run(0.5f);
        foreach (var row in rows)
        {
            Assert.True(row.who.transform.position.x < -0.5f, row.who.name);
            Assert.True(Math.Abs(row.left - row.who.transform.eulerAngles.y) < 1, row.who.name);
            // Compared exactly: both FRESER_CONTROLLER rows expect -1, walker2 expects 1 while
            // walking left, and the others stay at 0.
            Assert.Equal(row.direction, row.who.GetComponent<Animator>().GetFloat("Direction"));
        }
        Input.SetAxis("Horizontal", 1);
        Host.Run(1f);
        foreach (var row in rows)
        {
            // Checked by velocity, since each starts this second from the negative x it reached
            // walking left.
            Assert.True(row.who.GetComponent<Rigidbody2D>().velocity.x > 1f, row.who.name);
            Assert.True(Math.Abs(row.right - row.who.transform.eulerAngles.y) < 1, row.who.name);
        }
    }

    [Fact]
    public void DudeV2WalksUpToItsCapStandsStillAndJumpsOnlyFromTheGround()
    {
        var ground = new GameObject("Ground") { layer = LayerMask.NameToLayer("Ground") };
        ground.transform.position = new Vector3(0, -1, 0);
        // The ground's centre is at y = -1 and it is 1 high, so its top is at -0.5; with
        // gravityScale 1 the dude falls onto it within the first half second.
        ground.AddComponent<BoxCollider2D>().size = new Vector2(200, 1);
        DUDE_V_2 dude = Character<DUDE_V_2>();
        dude.rb.gravityScale = 1;
        dude.rb.drag = 0;
        dude.gameObject.AddComponent<BoxCollider2D>();
        dude.groundLayer = LayerMask.GetMask("Ground");
        DUDE_HAND_V_2 hand = Add<DUDE_HAND_V_2>(Child("Hand", dude.gameObject));
        hand.DUDECLASS = dude;
        hand.Animator = hand.gameObject.AddComponent<Animator>();

        Host.Run(0.5f);
        Assert.True(dude.onGround);
        Assert.Equal(0f, dude.transform.position.x);
        Assert.False(hand.Animator.GetBool("dudemove"));

        Input.SetAxis("Horizontal", 1);
        Host.Run(1f);
        // The upper bound allows one fixed step of MoveSpeed past MaxSpeed plus 0.01: for example,
        // with MaxSpeed 5, MoveSpeed 10 and a 0.02 s step, the range is 5 to 5.21.
        Assert.InRange(dude.rb.velocity.x, dude.MaxSpeed, dude.MaxSpeed + dude.MoveSpeed * Time.fixedDeltaTime + 0.01f);
        Assert.True(hand.Animator.GetBool("dudemove"));
        Input.SetAxis("Horizontal", -1);
        Host.Run(0.5f);
        Assert.False(dude.FacingRight);
        Assert.Equal(180f, dude.transform.eulerAngles.y, 1f);
        Input.SetAxis("Horizontal", 0);

        Press("Jump");
        Assert.True(dude.rb.velocity.y > 6f);
        Host.Run(0.5f);
        Assert.False(dude.onGround);
        // The first press, on the ground, lifts y velocity above 6 at once; this second press, in
        // the air, must not lift it again, so it stays under 3.
        Press("Jump");
        Assert.True(dude.rb.velocity.y < 3f);

        Press("Fire3");
        Assert.True(dude.TakeGun && hand.TakeGun);
        Assert.True(dude.Animator.GetBool("TakeGun") && hand.Animator.GetBool("TakeGun"));
    }

    [Fact]
    public void TestRigTurnsThePlayerTowardsTheMouseAndWalksItsLegsBackwards()
    {
        // Tagged so Camera.main finds it; at x = y = 0, the stub's screen centre (960, 540) is the
        // world origin, and orthographic size 5 makes one pixel 5/540 world units on both axes.
        new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" }.transform.position = new Vector3(0, 0, -10);
        var player = Add<PlayerMovement>("DUDE");
        player.enabled = false; // only its flags are read here
        MoveTEST moves = Character<MoveTEST>();
        moves.Player = player;
        moves.Body = Child("Body", moves.gameObject);
        moves.Body.AddComponent<Animator>();
        moves.Legs = Child("Legs", moves.gameObject);
        moves.Legs.AddComponent<Animator>();
        Hand_Test hand = Add<Hand_Test>(Child("Hand", moves.gameObject));
        hand.Player = moves.gameObject;
        hand.PlayerMoves = moves;
        hand.ParentMoves = player;
        hand.Head = Child("Head", moves.gameObject);
        hand.Body = moves.Body;
        hand.FirePoint = Child("FirePoint", hand.gameObject, new Vector3(1, 0, 0)).transform;
        hand.Bullet = Prefab("Bullet");
        hand.SplashShoot = Prefab("SplashShoot");
        hand.Animator = hand.gameObject.AddComponent<Animator>();
        hand.FireLight = Child("FireLight", hand.gameObject);
        Sounds(hand);

        // Pixel 400 maps to world x = (400/960 - 1) × 5 × 1920/1080 ≈ -5.19, so the player turns
        // to 180 and the hand's x scale flips to -1.
        Input.mousePosition = new Vector3(400, 540, 0); // left of the hand, at the middle of the screen
        Host.Frame();
        Assert.Equal(180f, moves.transform.eulerAngles.y, 1f);
        Assert.False(moves.FacingRight);
        Assert.Equal(-1f, hand.transform.localScale.x);
        // Aim(30) is about (1219.8, 690), or (2.41, 1.39) in world units, which is still 30
        // degrees from the origin because both axes share one scale.
        Input.mousePosition = Aim(30);
        Host.Frame();
        Assert.Equal(0f, moves.transform.eulerAngles.y, 1f);
        Assert.Equal(30f, hand.Head.transform.eulerAngles.z, 1f);
        Input.mousePosition = Aim(60); // beyond the head's limit: the gun turns, the head does not
        Host.Run(0.05f);
        Assert.Equal(30f, hand.Head.transform.eulerAngles.z, 1f);
        Assert.Equal(60f, hand.FirePoint.eulerAngles.z, 1f);

        Input.SetAxis("Horizontal", 1);
        Host.Run(0.3f);
        Assert.True(moves.transform.position.x > 0.2f);
        Assert.Equal(1f, moves.Legs.GetComponent<Animator>().GetFloat("Direction"));
        Assert.True(moves.Body.GetComponent<Animator>().GetBool("Walk"));
        // The mouse is still at Aim(60) on the right, so the player keeps facing right while
        // moving left, and the legs' Direction goes to -1.
        Input.SetAxis("Horizontal", -1);
        Host.Run(0.3f);
        Assert.True(moves.rb.velocity.x < 0);
        Assert.Equal(-1f, moves.Legs.GetComponent<Animator>().GetFloat("Direction"));

        Input.SetAxis("Horizontal", 0);
        Host.Run(0.1f);
        Press("Fire1");
        // One shot leaves 6, and the clone's z turn follows the hand's rotZ.
        Assert.Equal(6, hand.BulletsNum);
        Assert.Equal(hand.rotZ, GameObject.Find("Bullet(Clone)").transform.eulerAngles.z, 0.5f);

        // The empty magazine starts the reload once; it plays out before the animation refills.
        hand.reloadGUN.clip = Clip(0.5f);
        // Six more shots take the magazine from 6 to 0, which starts the half-second reload sound.
        for (int i = 0; i < 6; i++) Press("Fire1");
        Assert.True(hand.reloadGUN.isPlaying);
        Host.Run(0.5f);
        Assert.Equal(0, hand.BulletsNum);
        Assert.False(hand.reloadGUN.isPlaying);
    }

    [Fact]
    public void ReceptionCopStaysUntilFreedThenWalksAndShoots()
    {
        RECEPT_COP_CONTROLLER cop = Character<RECEPT_COP_CONTROLLER>();
        cop.Speed = 2;
        cop.FirePoint = Child("FirePoint", cop.gameObject, new Vector3(1, 0, 0)).transform;
        cop.Bullet = Prefab("Bullet");
        cop.SplashShoot = Prefab("SplashShoot");
        Input.SetAxis("Horizontal", 1);
        Host.Run(0.3f);
        // Before CanMove is set, the axis does not move him.
        Assert.Equal(0f, cop.transform.position.x);

        cop.CanMove = true; // as the unsolved case's manager frees him
        Host.Run(0.3f);
        // At Speed 2, 0.3 seconds would carry him 0.6, so the check against 0.3 leaves room for
        // starting up; by now his sprite's sorting order is 12.
        Assert.True(cop.transform.position.x > 0.3f);
        Assert.Equal(12, cop.GetComponent<SpriteRenderer>().sortingOrder);
        Input.SetAxis("Horizontal", 0);
        Press("Fire1"); // 36 frames in: the tap falls on a frame that runs no physics step
        Assert.Equal(1, UnityEngine.Object.FindObjectsOfType<Transform>().Count(t => t.name == "Bullet(Clone)"));

        // StartShoot and StopShoot are sent by name; between them, the axis at 1 must leave x
        // unchanged, and after StopShoot he walks on.
        cop.SendMessage("StartShoot");
        Assert.True(cop.GunShootSound.isPlaying);
        float x = cop.transform.position.x;
        Input.SetAxis("Horizontal", 1);
        Host.Run(0.2f);
        Assert.Equal(x, cop.transform.position.x);
        cop.SendMessage("StopShoot");
        Host.Run(0.2f);
        Assert.True(cop.transform.position.x > x);
    }

    // ---- the scene ----

    /// <summary>The mouse 300 pixels from the middle of the screen at that angle.</summary>
    static Vector3 Aim(float degrees) =>
        new Vector3(960 + 300 * Mathf.Cos(degrees * Mathf.Deg2Rad), 540 + 300 * Mathf.Sin(degrees * Mathf.Deg2Rad), 0);
}
