/*
 * Drives PlayerMovement through a small built scene: a ground strip on the Ground layer, a DUDE
 * made by Dude with its prompt, respawn and health parts, and trigger zones made by Zone. Each
 * test moves the simulated host on by frames or seconds and sets virtual axes, buttons and keys.
 * It also sends the animation-event messages (PickedUP, InDONE, OutDONE, BeenShoot, StopPickUP)
 * that an animator would raise. The assertions read the controller's public flags, its rigidbody
 * and colliders, and the objects it switches on and off, so renaming those fields or messages
 * changes what these tests see.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The main player (DUDE): walk, ground, hiding, zones, the gun, damage, death and respawn.</summary>
public class PlayerTests : World
{
    [Fact]
    public void FallsOntoTheGroundThenWalksAtTheCappedSpeedAndTurnsWithTheInput()
    {
        Ground();
        PlayerMovement dude = Dude(0, 3);
        Host.Frame();
        // The ground box is centred at -1.5 and is 1 high, so its top is at -1. The 2-high body
        // rests with its centre at y 0, so a dude started at y 3 is still in the air after one
        // frame.
        Assert.False(dude.onGround);

        Host.Run(1.5f);
        Assert.True(dude.onGround);
        Assert.Equal(0f, dude.transform.position.y, 1);
        Assert.Equal(0f, dude.transform.position.x, 3);

        // The cap (MaxSpeed 7) is set in FixedUpdate before the step adds that step's force.
        Input.SetAxis("Horizontal", 1);
        Host.Run(1f);
        // The range is 7 to 7 + 1.3 = 8.3: the cap holds the speed at 7, and the last step's push
        // may add up to 1.3 on top of it.
        Assert.InRange(dude.rb.velocity.x, 7f, 7f + 65 * 0.02f);
        Assert.True(dude.FacingRight);

        Input.SetAxis("Horizontal", -1);
        Host.Run(1f);
        Assert.InRange(dude.rb.velocity.x, -7f - 65 * 0.02f, -7f);
        Assert.False(dude.FacingRight);
        // Facing left is shown by turning the transform 180 degrees about y, and the walk stays on
        // the ground at y 0.
        Assert.Equal(180f, dude.transform.eulerAngles.y, 1);
        Assert.Equal(0f, dude.transform.position.y, 1);
    }

    [Fact]
    public void HidesInAHiddingZoneWithEAndComesOutWithEAgain()
    {
        Ground();
        PlayerMovement dude = Dude();
        Zone("Locker", 4.3f, 1, 2, "Hidding_Zone");
        Host.Run(0.1f);
        // At x 0 the dude is well away from the hiding zone at 4.3, so the prompt is still hidden.
        Assert.False(dude.E_BUT.activeSelf);

        dude.transform.position = new Vector3(4, 0, 0);
        Host.Run(0.1f);
        Assert.True(dude.inHiddingZone);
        Assert.True(dude.E_BUT.activeSelf);
        // The prompt is asserted at the point (2.5, 2), which is neither the dude's x of 4 nor the
        // zone's x of 4.3.
        Assert.Equal(2.5f, dude.E_BUT.transform.position.x, 2);
        Assert.Equal(2f, dude.E_BUT.transform.position.y, 1);

        Press();
        Assert.True(dude.isHidding);
        Assert.False(dude.CanMove);
        // Hiding snaps the dude to the zone's x, makes the body kinematic, turns the box collider
        // off and drops the sorting order from 7 to 4.
        Assert.Equal(4.3f, dude.transform.position.x, 3);
        Assert.Equal(RigidbodyType2D.Kinematic, dude.rb.bodyType);
        Assert.False(dude.GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(4, dude.GetComponent<SpriteRenderer>().sortingOrder);
        Input.SetAxis("Horizontal", 1);
        Host.Run(0.5f);
        // While hidden, CanMove is false, so half a second of right input leaves x at 4.3.
        Assert.Equal(4.3f, dude.transform.position.x, 3);
        Input.SetAxis("Horizontal", 0);

        // Aiming from hiding (with the gun) opens the body to hits until Fire2 is let go.
        dude.SendMessage("PickedUP");
        Input.SetButton("Fire2", true);
        Host.Frame();
        Assert.True(dude.GetComponent<BoxCollider2D>().enabled);
        Assert.True(dude.Animator.GetBool("HiddingGUN"));
        Input.SetButton("Fire2", false);
        Host.Frame();
        // Letting Fire2 go turns the box collider off again, and the animator is back on
        // isHidding.
        Assert.False(dude.GetComponent<BoxCollider2D>().enabled);
        Assert.True(dude.Animator.GetBool("isHidding"));

        Press();
        Assert.False(dude.isHidding);
        Assert.True(dude.CanMove);
        Assert.Equal(RigidbodyType2D.Dynamic, dude.rb.bodyType);
        Assert.True(dude.GetComponent<CircleCollider2D>().enabled);
        // Leaving the hiding spot does not leave the zone, so the flag and the prompt stay on. The
        // sorting order returns to the 7 set in Dude.
        Assert.True(dude.inHiddingZone);
        Assert.True(dude.E_BUT.activeSelf);
        Assert.Equal(7, dude.GetComponent<SpriteRenderer>().sortingOrder);
    }

    [Fact]
    public void ZoneFlagsAndThePromptFollowTheTriggersEnteredAndLeft()
    {
        Ground();
        PlayerMovement dude = Dude();
        Host.Frame();
        // Each tuple holds the object's name, its tag and the PlayerMovement field expected to be
        // true while the dude is inside. Pairs such as TalkZone and Barman check that a zone
        // raises the same flag whether it is matched by its name or by its tag.
        var zones = new[]
        {
            ("EnterZone", "Untagged", "WeinEnterZone"), ("EnterZone_Next", "Untagged", "WeinEnterZone_Next"),
            ("EnterZone_Third", "Untagged", "WeinEnterZone_Third"), ("EnterZone_Forth", "Untagged", "WeinEnterZone_Forth"),
            ("EnterZone_Fifth", "Untagged", "WeinEnterZone_Fifth"), ("EnterZone_Six", "Untagged", "WeinEnterZone_Six"),
            ("EnterZone_Seventh", "Untagged", "WeinEnterZone_Seventh"), ("ElevatorCheck", "Untagged", "inElevator"),
            ("TalkZone", "Untagged", "WeTalking"), ("Barman", "TalkZone", "WeTalking"), ("Girl", "TalkZoneF", "WeTalkingF"),
            ("Lift", "ELEVATORDOORS", "WeinElevator"), ("GUN_Take", "Untagged", "NeedTakeGUN"),
        };
        foreach (var (name, tag, flag) in zones)
        {
            GameObject zone = Zone(name, 0, 1, 2, tag);
            Host.Run(0.05f);
            // Field reads the flag by its name, and the zone name is passed as the message, so a
            // failure names the zone that broke.
            Assert.True((bool)Field(dude, flag), name);
            Assert.True(dude.E_BUT.activeSelf, name);
            // The zone is moved to x 10 rather than destroyed, so the trigger-exit path is what
            // clears the flag and hides the prompt.
            zone.transform.position = new Vector3(10, 0, 0);
            Host.Run(0.05f);
            Assert.False((bool)Field(dude, flag), name);
            Assert.False(dude.E_BUT.activeSelf, name);
        }
    }

    [Fact]
    public void EAtADoorHoldsThePlayerUntilTheDoorAnimationLetsGo()
    {
        Ground();
        PlayerMovement dude = Dude();
        Zone("EnterZone", 0, 1, 2);
        Host.Run(0.1f);
        Press();
        Assert.True(dude.Animator.GetBool("isIN"));
        // E at a door swaps WeinEnterZone for WeiWeEnteringEnterZone and hides the prompt. Input
        // is then ignored, so x stays at 0 through half a second of right input.
        Assert.True(dude.WeiWeEnteringEnterZone);
        Assert.False(dude.WeinEnterZone);
        Assert.False(dude.E_BUT.activeSelf);
        Input.SetAxis("Horizontal", 1);
        Host.Run(0.5f);
        Assert.Equal(0f, dude.transform.position.x, 3);

        // InDONE and OutDONE play the door animation's events. One frame after OutDONE, both
        // inDOOR and OUTisDONE are clear and the dude walks again.
        dude.SendMessage("InDONE");
        Assert.True(dude.inDOOR);
        dude.SendMessage("OutDONE");
        Host.Frame();
        Assert.False(dude.inDOOR);
        Assert.False(dude.OUTisDONE);
        Host.Run(0.5f);
        Assert.True(dude.transform.position.x > 1f);
    }

    [Fact]
    public void WalkingIntoTheExitTakesTheDudeInAndHoldsItsBody()
    {
        Ground();
        PlayerMovement dude = Dude();
        Exit exit = Add<Exit>(Zone("Exit", 3, 1, 2));
        exit.Player = dude.gameObject;
        exit.playerMovement = dude;
        Input.SetAxis("Horizontal", 1);
        // Walking right for 1.5 s carries the dude into the Exit zone at x 3.
        Host.Run(1.5f);

        Assert.True(exit.isExit);
        Assert.True(dude.Animator.GetBool("isIN"));
        Assert.Equal(RigidbodyType2D.Static, dude.rb.bodyType);
        Assert.False(dude.GetComponent<BoxCollider2D>().enabled);
        Assert.False(dude.CanMove);
        float x = dude.transform.position.x;
        // The held position lies between 1.5 and 3, and the equality check after another half
        // second shows that the static body and CanMove false keep it there.
        Assert.InRange(x, 1.5f, 3f);
        Host.Run(0.5f);
        Assert.Equal(x, dude.transform.position.x);
    }

    [Fact]
    public void PicksUpTheGunWithEAndDrawsItWithFire2()
    {
        Ground();
        PlayerMovement dude = Dude();
        GUN_PickUP pickup = Add<GUN_PickUP>(Zone("GUN_Take", 0, 1, 2));
        pickup.Player = dude;
        Host.Run(0.1f);
        // Before the pickup, holding Fire2 does not bring out GUN_BOY.
        Input.SetButton("Fire2", true);
        Host.Frame();
        Assert.False(dude.GUN_BOY.activeSelf);
        Input.SetButton("Fire2", false);
        Host.Frame();

        // E in the GUN_Take zone freezes the dude and hides the prompt, and the PickUP animation
        // starts within 0.3 s.
        Press();
        Assert.False(dude.CanMove);
        Assert.False(dude.E_BUT.activeSelf);
        Host.Run(0.3f);
        Assert.True(dude.Animator.GetBool("PickUP"));
        dude.SendMessage("PickedUP");
        dude.SendMessage("StopPickUP");
        Host.Frame();
        // This uses Unity's overloaded equality, which is true for a destroyed component, so the
        // pickup is gone once StopPickUP frees the dude.
        Assert.True(pickup == null);
        Assert.True(dude.CanMove);

        Input.SetButton("Fire2", true);
        Host.Frame();
        Assert.True(dude.GUN_BOY.activeSelf);
        Assert.False(dude.GetComponent<SpriteRenderer>().enabled);
        // Drawing the gun hides the dude's own sprite, cuts MoveSpeed from 85 to 50 and mutes the
        // footsteps. Putting it away undoes all of that.
        Assert.Equal(50f, dude.MoveSpeed);
        Assert.True(dude.Step.mute);
        Input.SetButton("Fire2", false);
        Host.Frame();
        Assert.False(dude.GUN_BOY.activeSelf);
        Assert.True(dude.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(85f, dude.MoveSpeed);
    }

    [Fact]
    public void ControlAndFire2LetGoDuringATalkStopTheRunAndPutTheGunAwayWhenItEnds()
    {
        Ground();
        PlayerMovement dude = Dude();
        TakeChecker taker = Add<TakeChecker>(Zone("TakeChecker", 0, 2, 2));
        taker.dialog = Line("A key.");
        taker.dialogManager = Dialogs();
        taker.Player = dude.gameObject;
        taker.playerMovement = dude;
        // Sending PickedUP directly gives the dude the gun without the pickup zone.
        dude.SendMessage("PickedUP");
        Host.Run(0.1f);
        Input.SetKey(KeyCode.LeftControl, true);
        Host.Frame();
        Input.SetButton("Fire2", true);
        Host.Frame();
        Assert.True(dude.isRUN && dude.GUN_BOY.activeSelf);

        Press();
        Assert.False(dude.CanMove);
        Input.SetKey(KeyCode.LeftControl, false); // let go while the talk holds the player
        Input.SetButton("Fire2", false);
        Host.Frame();
        // The second E ends the one-line talk. Within 0.4 s the controls that were let go during
        // the talk are applied: the run ends, the speed is back at 85 and the gun is put away.
        Press();
        Host.Run(0.4f);
        Assert.True(dude.CanMove);
        Assert.False(dude.isRUN);
        Assert.Equal(85f, dude.MoveSpeed);
        Assert.False(dude.GUN_BOY.activeSelf);
        Assert.True(dude.GetComponent<SpriteRenderer>().enabled);
        Assert.False(dude.Step.mute);
    }

    [Fact]
    public void TheDrawnGunFiresBulletHeroWithFire1AlongTheFacingAlsoAfterATurn()
    {
        Ground();
        PlayerMovement dude = Dude();
        Gun(dude);
        // One target stands 8 units ahead and one 8 units behind, so the first shot can only reach
        // the one ahead.
        Enemy1 ahead = Add<Enemy1>(Target("Guard", 8));
        ahead.AnimatorEnemy = ahead.gameObject.AddComponent<Animator>();
        ahead.HurtedSound = ahead.gameObject.AddComponent<AudioSource>();
        Enemy_Universe behind = Add<Enemy_Universe>(Target("Boss", -8));
        behind.Health = 100;
        behind.PlayerMaterial = new Material();
        behind.HurtedSound = behind.gameObject.AddComponent<AudioSource>();
        Host.Frame();
        dude.SendMessage("PickedUP");
        Input.SetButton("Fire2", true);
        Host.Frame();
        Press("Fire3");
        Press("Fire1");
        Host.Run(0.5f);
        Assert.Equal(70, ahead.Health);
        Assert.True(ahead.AnimatorEnemy.GetBool("beenShoot"));
        // No bullet_hero is left in the scene, so the bullet is removed when it hits.
        Assert.Empty(Object.FindObjectsOfType<bullet_hero>());

        Input.SetAxis("Horizontal", -1);
        Host.Run(0.05f);
        Input.SetAxis("Horizontal", 0);
        Assert.False(dude.FacingRight);
        Press("Fire1");
        Host.Run(0.6f);
        // Behind's health was set to 100 and ends at 70, so one hit takes 30. Ahead stays at 70,
        // which shows the second shot went left with the turned fire points.
        Assert.Equal(70, behind.Health);
        Assert.Equal(70, ahead.Health);
        // Instantiate names each copy "Splash(Clone)", so two copies mean one splash per shot.
        Assert.Equal(2, Object.FindObjectsOfType<Transform>().Count(t => t.name == "Splash(Clone)"));
    }

    [Fact]
    public void DiesOfItsWoundsAndRevivesAtTheCheckpointBehindTheFade()
    {
        Ground();
        PlayerMovement dude = Dude();
        PlayerHealth health = dude.BulletStates;
        RESPAWN_PLAYER respawn = dude.GetComponent<RESPAWN_PLAYER>();
        Image black = respawn.Elevator_Black.GetComponent<Image>();
        // The Respawn-tagged zone at x 0 records the checkpoint. The dude then moves to x 6, so
        // the revive can be seen to bring it back to 0.
        Zone("respowner", 0, 1, 2, "Respawn");
        Host.Run(0.1f);
        Assert.True(respawn.respowned);
        dude.transform.position = new Vector3(6, 0, 0);
        Host.Run(0.1f);

        // The first 55 leaves 45, and the BeenShoot message clears BeenShooted. A second 55 brings
        // the health below zero and starts the pistol death.
        health.TakeDamage(55);
        Assert.Equal(45, health.Health);
        Assert.True(health.BeenShooted);
        dude.SendMessage("BeenShoot");
        Assert.False(health.BeenShooted);
        health.TakeDamage(55);
        Assert.False(health.CharacterisLiveB);
        Assert.True(dude.Animator.GetBool("Death_Pistol"));
        Host.Frame();
        Assert.True(dude.isDead);
        Assert.False(dude.CanMove);

        // At 2.3 s the dude is still dead and the enemy reset is set. By 2.6 s it is back at x 0
        // with 100 health. After 1.5 s more the fade alpha has reached 0 and both AWaiken and
        // resetENEMYS are clear.
        Host.Run(2.3f);
        Assert.True(dude.isDead);
        Assert.True(respawn.resetENEMYS);
        Host.Run(0.3f);
        Assert.False(dude.isDead);
        Assert.True(dude.CanMove);
        Assert.Equal(100, health.Health);
        Assert.Equal(0f, dude.transform.position.x, 2);
        Assert.False(respawn.DEADLIGTH.activeSelf);
        Host.Run(1.5f);
        Assert.True(black.color.a <= 0f);
        Assert.False(respawn.AWaiken);
        Assert.False(respawn.resetENEMYS);
    }

    [Fact]
    public void DyingBeforeAnyCheckpointLoadsTheNextScene()
    {
        // No Respawn zone is ever entered here, so death falls back to the "Cell" scene set in
        // Dude. The load happens between 2.4 and 2.7 s, the same window as a revive.
        Load("Street");
        Ground();
        PlayerMovement dude = Dude();
        Host.Frame();
        dude.BulletStates.TakeDamage(120);
        Host.Run(2.4f);
        Assert.Equal("Street", SceneManager.GetActiveScene().name);
        Host.Run(0.3f);
        Assert.Equal("Cell", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TheSwitcherSwapsThePlayerForTheGunBoyWhileFire2IsHeld()
    {
        var player = new GameObject("Player");
        player.transform.position = new Vector3(2, 0, 0);
        var gunBoy = new GameObject("GUN_BOY");
        gunBoy.SetActive(false);
        Dudes_switcher switcher = Add<Dudes_switcher>("Switcher");
        switcher.Player = player;
        switcher.GUN_BOY = gunBoy;
        Host.Frame();
        Input.SetButton("Fire2", true);
        Host.Frame();
        Assert.True(gunBoy.activeSelf);
        Assert.False(player.activeSelf);
        // GUN_BOY is placed 0.15 above the player. On release, the player takes GUN_BOY's x of 5
        // and drops back those 0.15 to y 0.
        Assert.Equal(0.15f, gunBoy.transform.position.y, 3);
        gunBoy.transform.position = new Vector3(5, 0.15f, 0);
        Input.SetButton("Fire2", false);
        Host.Frame();
        Assert.False(gunBoy.activeSelf);
        Assert.True(player.activeSelf);
        Assert.Equal(5f, player.transform.position.x);
        Assert.Equal(0f, player.transform.position.y, 3);
    }

    // ---- the scene: a ground, the DUDE with its parts, trigger zones ----

    static void Ground()
    {
        // Centred at -1.5 and 1 high, so the ground's top is at y -1. It is 60 wide, which covers
        // every x the tests use.
        var ground = new GameObject("Ground") { layer = LayerMask.NameToLayer("Ground") };
        ground.transform.position = new Vector3(0, -1.5f, 0);
        ground.AddComponent<BoxCollider2D>().size = new Vector2(60, 1);
    }

    static GameObject Target(string name, float x)
    {
        var target = new GameObject(name);
        target.transform.position = new Vector3(x, 0, 0);
        target.AddComponent<BoxCollider2D>().size = new Vector2(1, 2);
        return target;
    }

    /// <summary>The gun boy's Weapon with its fire points ahead at chest height, and its bullet_hero prefab.</summary>
    static Weapon Gun(PlayerMovement dude)
    {
        var prefabs = new GameObject("Prefabs");
        // The templates sit under an inactive parent so they do not run themselves. A copy made by
        // Instantiate has no parent and is active.
        prefabs.SetActive(false);
        var bullet = new GameObject("bullet_hero");
        bullet.transform.SetParent(prefabs.transform);
        var hero = bullet.AddComponent<bullet_hero>();
        hero.rb = bullet.AddComponent<Rigidbody2D>();
        // A kinematic bullet body ignores gravity.
        hero.rb.isKinematic = true;
        var box = bullet.AddComponent<BoxCollider2D>();
        box.isTrigger = true;
        box.size = new Vector2(0.3f, 0.1f);
        var splash = new GameObject("Splash");
        splash.transform.SetParent(prefabs.transform);

        Weapon weapon = Add<Weapon>(dude.GUN_BOY);
        weapon.Player = dude;
        weapon.Animator = dude.GUN_BOY.AddComponent<Animator>();
        weapon.Bullet = bullet;
        weapon.SplashShoot = splash;
        weapon.FirePoint = new GameObject("FirePoint").transform;
        weapon.FirePoint_Defailt = new GameObject("FirePoint_Defailt").transform;
        foreach (var point in new[] { weapon.FirePoint, weapon.FirePoint_Defailt })
        {
            point.SetParent(dude.GUN_BOY.transform, false);
            // Both fire points sit 1.2 ahead and 0.5 up in GUN_BOY's local space, so they turn
            // with it when the dude faces left.
            point.localPosition = new Vector3(1.2f, 0.5f, 0);
        }
        return weapon;
    }

    /// <summary>The DUDE as the level holds it: a 1 by 2 body with its feet circle, on the Player layer.</summary>
    static PlayerMovement Dude(float x = 0, float y = 0)
    {
        PlayerMovement move = Hero<PlayerMovement>("DUDE", x, y);
        GameObject go = move.gameObject;
        go.layer = LayerMask.NameToLayer("Player");
        move.rb.gravityScale = 1;
        // 7 is the sorting order that coming out of hiding must restore.
        go.GetComponent<SpriteRenderer>().sortingOrder = 7;
        move.groundLayer = LayerMask.GetMask("Ground");
        var prompt = Add<E_BUTTON>("E_BUT");
        prompt.Player = move;
        move.E_BUT = prompt.gameObject;
        var respawn = Add<RESPAWN_PLAYER>(go);
        respawn.Player = move;
        respawn.playerHealth = move.BulletStates;
        // "Cell" is the scene loaded when the dude dies before reaching any checkpoint.
        respawn.NextScene = "Cell";
        respawn.Elevator_Black = Black().gameObject;
        respawn.DEADLIGTH = new GameObject("DEADLIGTH");
        return move;
    }
}
