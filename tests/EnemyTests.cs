/*
 * Runs each enemy script in a simulated scene and checks the positions, animator flags, sounds,
 * health and spawned objects it leaves after set spans of simulated time. Each test builds objects
 * through the World helpers and fills the fields the enemy script reads. It then advances time
 * with Host.Run or Host.Frame and sends animation events with SendMessage, in the order the
 * animations would fire them. Fired shells are counted by tag through Shells(), and every guard
 * monster comes from Monster(), so counts and layouts match across tests. Scene state carries
 * over, so each assertion depends on all earlier steps of its test.
 */
using System;
using System.Reflection;
using Pathfinding;
using UnityEngine;
using Xunit;

/// <summary>The enemies walk, see, shoot, kill and die through their own scripts.</summary>
public class EnemyTests : World
{
    [Fact]
    public void PistolGuardWalksUpShootsThePlayerAndKillsHimInHisHidingSpot()
    {
        // The player stands at x 10 and the guard starts at 0 facing him, so the first run covers
        // both the walk and the first shots.
        PlayerMovement dude = Hero<PlayerMovement>("DUDE", 10);
        // The hiding zone sits on the player's spot, so the later Press() hides him without moving
        // him.
        Zone("Hidding_Zone", 10, 0.6f, 2, "Hidding_Zone");
        var guard = Part<Prislignik_Moves_and_Fire>(Body("PRISLUGA", 0, 1, 2).gameObject);
        guard.rb = guard.GetComponent<Rigidbody2D>();
        guard.gameObject.AddComponent<SpriteRenderer>();
        // Enemy1 here holds the guard's own health, read by the script through BulletStates.
        guard.BulletStates = Add<Enemy1>(guard.gameObject);
        guard.StartPoint = Child("Eyes", guard.gameObject, new Vector3(0.8f, 0));
        guard.FirePoint = Child("Gun", guard.gameObject, new Vector3(1f, 0.5f)).transform;
        // The stop point is placed far to the left so the patrol cannot reach it during this test.
        guard.StopPoint.transform.position = new Vector3(-100, 0);
        guard.GoWalk = true;
        Rigidbody2D bullet = Body("Bullet", 0, 0.2f, 0.2f, trigger: true);
        // The bullet template is parented under a hidden object, so only the clones the guard
        // fires act in the scene.
        bullet.transform.SetParent(Hidden("Prefabs").transform);
        Add<Bullet>(bullet.gameObject).rb = bullet;
        guard.Bullet = bullet.gameObject;

        // After 2 s the guard must have halted between x 2.5 and 4, short of the player, and be
        // firing. The exact health of 45 ties this test to the guard's fire rate and bullet
        // damage.
        Host.Run(2f);
        Assert.InRange(guard.transform.position.x, 2.5f, 4f);
        Assert.Equal(0f, guard.rb.velocity.x);
        Assert.True(guard.SHOOT.isPlaying);
        Assert.Equal(45, dude.BulletStates.Health);

        Press();
        Assert.True(dude.isHidding);
        // StopShoot is the end-of-shot animation event, sent by hand because no animation clip
        // runs here.
        guard.SendMessage("StopShoot");
        Host.Run(4f);
        // Four more seconds only raise the HiddenKill flag; the player stays alive until the kill
        // events arrive.
        Assert.True(guard.Animator.GetBool("HiddenKill"));
        Assert.False(dude.isDead);

        // StartHiddenKill must come before HiddenKill, and one frame has to pass before the death
        // and the blood show.
        guard.SendMessage("StartHiddenKill");
        guard.SendMessage("HiddenKill");
        Host.Frame();
        Assert.True(dude.isDead);
        Assert.True(dude.BloodSHOOT.activeSelf);
    }

    [Fact]
    public void ShotgunGuardFiresTwoVolleysOfThreeThenReloadsForFourSeconds()
    {
        // The player is at x -5, so the eyes point is placed at -0.8 to face him.
        PlayerMovement dude = Hero<PlayerMovement>("DUDE", -5);
        var gun = Part<Prisl_ShootGUN>(Body("SHOTGUNNER", 0, 1, 2).gameObject);
        gun.rb = gun.GetComponent<Rigidbody2D>();
        gun.BulletStates = Add<Enemy1>(gun.gameObject);
        gun.Player = dude;
        gun.StartPoint = Child("Eyes", gun.gameObject, new Vector3(-0.8f, 0));
        gun.Bullet = Prefab("Shell", "Shell");

        // Cumulative times are 1, 3, 5.5, 6.5, 8.5, 11.5 and 12.5 s. Three shells appear before 1
        // s and three more before 3 s, then none until after 5.5 s. That gap gives a reload of
        // about four seconds after each pair of volleys.
        Host.Run(1f);
        Assert.Equal(3, Shells());
        Host.Run(2f);
        Assert.Equal(6, Shells());
        Host.Run(2.5f);
        Assert.Equal(6, Shells());
        Host.Run(1f);
        Assert.Equal(9, Shells());
        Host.Run(2f);
        Assert.Equal(12, Shells());
        Host.Run(3f); // one reload after the fourth volley, not a volley more
        Assert.Equal(12, Shells());
        Host.Run(1f);
        Assert.Equal(15, Shells());
    }

    [Fact]
    public void CornerGuardRaisesItsGunShootsTwiceLowersItAndKillsThePlayerRoundTheCorner()
    {
        // The player is at x -4, beyond the corner gun point at -1.5.
        PlayerMovement dude = Hero<PlayerMovement>("DUDE", -4);
        var ugla = Part<Prisluga_is_ugla>("UGLA");
        var hitBox = ugla.gameObject.AddComponent<BoxCollider2D>();
        ugla.StartPoint = Child("Eyes", ugla.gameObject, new Vector3(-0.6f, 0));
        ugla.FirePointUgol.position = new Vector3(-1.5f, 0);
        ugla.Player = dude;
        ugla.PlayerDUDE = dude.gameObject;
        ugla.Player_Health = dude.BulletStates;
        ugla.Bullet = Prefab("Shell", "Shell");

        // A tenth of a second is enough for the guard to see the player and ask for the raise
        // animation.
        Host.Run(0.1f);
        Assert.True(ugla.IseePlayer);
        Assert.True(ugla.Animator.GetBool("StartPrepare"));

        // Prepared is the event for the raised gun. Within 1.5 s exactly two shots go off and the
        // hit box is exposed; 2.2 s later the hit box is hidden again.
        ugla.SendMessage("Prepared");
        Host.Run(1.5f);
        Assert.Equal(2, Shells());
        Assert.True(hitBox.enabled);
        Host.Run(2.2f);
        Assert.False(hitBox.enabled);
        // After the lowering, the shot counter is back to 0 and the raise is requested again. No
        // extra shell appears, and the player at -4 survives the two shots.
        Host.Run(2f);
        Assert.Equal(0, ugla.shootsCount);
        Assert.True(ugla.Animator.GetBool("StartPrepare"));
        Assert.Equal(2, Shells());
        Assert.False(dude.isDead);

        ugla.SendMessage("Prepared"); // the next raise fires two shots again
        Host.Run(2.5f);
        Assert.Equal(4, Shells());
        Assert.True(hitBox.enabled);

        // Moving the player to x -1, inside the gun point at -1.5, kills him within a single frame
        // rather than through the slower shells.
        dude.transform.position = new Vector3(-1, 0);
        Host.Frame();
        Assert.True(dude.isDead);
        Assert.True(dude.Animator.GetBool("HitShoot"));
    }

    [Fact]
    public void MonsterWalksUpToTheDetectiveAndKillsHimThroughItsAnimationEvents()
    {
        BAM_CONTROLLER bam = Hero<BAM_CONTROLLER>("BAM_0", 0);
        // Unlike the other enemies, the guard monster acts on the detective here, so the test only
        // reads the flags it sets.
        bam.enabled = false; // its walk is tested elsewhere: here it holds what the monsters set
        GUARD_MONSTER monster = Monster(5);

        // At speed 2 the monster at x 5 covers about three units in 1.5 s. That brings its claws
        // zone, offset to -1.5, onto the detective at 0.
        Host.Run(1.5f);
        Animator animator = monster.GetComponent<Animator>();
        Assert.True(animator.GetBool("ATTAK"));
        Assert.False(bam.CanMove);

        // PreDEAD marks the detective dead and sets his Dead flag at once, with no frame in
        // between.
        monster.SendMessage("PreDEAD");
        Assert.True(bam.dead);
        Assert.True(bam.Animator.GetBool("Dead"));
        // After Killed, the monster breathes in place: its x must not change over the next 1.1 s.
        monster.SendMessage("Killed");
        float x = monster.transform.position.x;
        Host.Run(1.1f);
        Assert.True(animator.GetBool("BREATH"));
        Assert.Equal(x, monster.transform.position.x);
    }

    [Fact]
    public void MonsterDiesWhenItsLifeRunsOutUnlessItHasAlreadyAttacked()
    {
        Hero<BAM_CONTROLLER>("BAM_0", 0).enabled = false;
        // The hunter at x 2 reaches the detective within 0.5 s; the far one at 30 never attacks in
        // this test.
        GUARD_MONSTER hunter = Monster(2);
        GUARD_MONSTER far = Monster(30);
        Host.Run(0.5f);
        Assert.True(hunter.GetComponent<Animator>().GetBool("ATTAK"));

        // Three hits of 30 take 90 of the 100 health, so neither monster dies yet. The fourth hit
        // goes past zero and kills only the monster that has not attacked.
        for (int shot = 0; shot < 3; shot++) { far.LIFE.TakeDamage(30); hunter.LIFE.TakeDamage(30); }
        Host.Frame();
        Assert.False(far.GetComponent<Animator>().GetBool("DIE"));
        far.LIFE.TakeDamage(30);
        hunter.LIFE.TakeDamage(30);
        Host.Frame();
        Assert.True(far.GetComponent<Animator>().GetBool("DIE"));
        Assert.False(hunter.GetComponent<Animator>().GetBool("DIE"));

        // The die event, given one second, stops the monster and turns off its collider, eye light
        // and attacker. It also leaves the scream at about 0.7 volume.
        far.SendMessage("die");
        Host.Run(1f);
        Assert.False(far.CanMove);
        Assert.False(far.GetComponent<BoxCollider2D>().enabled);
        Assert.False(far.LIGHT_IN_EYES.activeSelf);
        Assert.False(far.ATTAKEER.activeSelf);
        Assert.Equal(0.7f, far.Scream.volume, 0.02f);
    }

    [Fact]
    public void DeadGuardRisesWhenThePowerIsTakenPatrolsToItsFlipperAndJumpsThePlayer()
    {
        PlayerMovement dude = Hero<PlayerMovement>("DUDE", 1);
        var power = Part<FullPowerSupport>("POWER");
        power.gameObject.AddComponent<Animator>();
        power.Player = dude.gameObject;
        power.PlayerMove = dude;
        var spawner = Part<deadGuardAttaker>("DEAD_GUARD_ATTAKER");
        spawner.FullPowerSupport = power;
        // The guard rises at x 5 and the head is spawned at x -3.
        spawner.DEADGARDPOINT.position = new Vector3(5, 0);
        spawner.DEADHEADPOINT.position = new Vector3(-3, 0);
        spawner.moover = Zone("Mover", 5, 12, 2, "Mover");
        // The mover starts off; the test expects the risen guard to switch it on.
        spawner.moover.SetActive(false);
        // The guard turns about at the flipper, placed at x 11.
        Zone("Flipper", 11, 0.2f, 2, "Flipper");

        GameObject body = Body("DEAD_GUARD", 0, 1, 2, trigger: true).gameObject;
        // Parenting under the hidden object keeps this body as a template; only its "(Clone)"
        // takes part in the scene.
        body.transform.SetParent(Hidden("Prefabs").transform);
        var guard = Part<ResingDEADguard>(body);
        guard.rb = body.GetComponent<Rigidbody2D>();
        guard.StartPoint = Child("Eyes", body, new Vector3(0.5f, 0));
        guard.enemy2 = Part<Enemy2>(body);
        guard.DeadGuardGFX = Child("GFX", body);
        guard.DeadGuardGFX.AddComponent<Animator>();
        var grab = guard.DeadGuardGFX.AddComponent<CircleCollider2D>();
        grab.radius = 0.3f;
        grab.isTrigger = true;
        var gfx = Part<DeadGuardGFX>(guard.DeadGuardGFX);
        gfx.resingDEADguard = guard;
        gfx.enemy2 = guard.enemy2;
        gfx.MainGuard = body;
        spawner.DeadGuard = body;

        // The head uses the "Shell" tag only so that it can be built as a prefab, and its AIPath
        // is aimed at the player.
        GameObject head = Prefab("DEAD_HEAD", "Shell");
        var path = Add<AIPath>(head);
        path.destination = dude.transform.position;
        var face = Part<DeadHeadGFX>(Child("HEAD_GFX", head));
        face.aiPath = path;
        face.MainHead = head;
        spawner.DeadHead = head;

        // Nothing is spawned before the power supply is taken.
        Host.Frame();
        Assert.Null(GameObject.Find("DEAD_GUARD(Clone)"));
        power.SendMessage("take"); // the supply's animation event: the item is taken a second later
        Host.Run(1f);
        Host.Frame();
        var clone = GameObject.Find("DEAD_GUARD(Clone)").GetComponent<ResingDEADguard>();
        Animator look = clone.DeadGuardGFX.GetComponent<Animator>();
        // After 1.4 s the clone stands exactly on the guard point at x 5 with its Stand flag set.
        Host.Run(1.4f);
        Assert.Equal(5f, clone.transform.position.x);
        Assert.True(look.GetBool("Stand"));

        // About 0.3 s later the guard leaves its stand, the mover turns on and the head is spawned
        // with its graphic mirrored to x scale -1.
        Host.Run(0.3f);
        Assert.True(spawner.moover.activeSelf);
        Assert.False(look.GetBool("Stand"));
        Transform headClone = GameObject.Find("DEAD_HEAD(Clone)").transform;
        Assert.Equal(-1f, headClone.Find("HEAD_GFX").localScale.x);

        // After 2 s the guard has turned left at the flipper and jumped the player. The player's
        // body is frozen static.
        Host.Run(2f);
        Assert.False(clone.FacingRight);
        Assert.True(look.GetBool("Jump"));
        Assert.True(dude.isDead);
        Assert.Equal(RigidbodyType2D.Static, dude.rb.bodyType);

        // FinJump ends the jump: the guard switches to eating and stops dead.
        clone.DeadGuardGFX.SendMessage("FinJump");
        Host.Frame();
        Assert.True(look.GetBool("Eat"));
        Assert.Equal(Vector2.zero, clone.rb.velocity);
    }

    [Fact]
    public void EachMonsterSpawnerSpawnsOnceTheFirstWithTheGasOnTheSecondWithItOff()
    {
        BAM_CONTROLLER bam = Hero<BAM_CONTROLLER>("BAM_0", -5);
        bam.enabled = false; // its walk is tested elsewhere: here it holds what the monsters set
        // Both spawners sit at x 0 and share one prefab, so Shells() counts the monsters from
        // either one.
        var spawner = Part<MONSTER_INST_UNIVERSE>(Zone("MONSTER_INST", 0, 2, 2));
        spawner._CONTROLLER = bam;
        spawner.MONSTER = Prefab("Shell", "Shell");
        var noGas = Part<MONSTER__INST_UNIVERSE_2>(Zone("MONSTER_INST_2", 0, 2, 2));
        noGas._CONTROLLER = bam;
        noGas.MONSTER = spawner.MONSTER;

        // Each pass walks the detective into the zones and back out. The expected totals 1, 1, 2,
        // 2 mean one spawn while the gas is off and one more once it is on, with no repeat on a
        // second entry in either state.
        foreach ((bool gas, int shells) in new[] { (false, 1), (false, 1), (true, 2), (true, 2) })
        {
            bam.GAS_IS_ON = gas;
            bam.transform.position = new Vector3(0, 0);
            Host.Run(0.1f);
            bam.transform.position = new Vector3(-5, 0);
            Host.Run(0.1f);
            Assert.Equal(shells, Shells());
        }
    }

    [Fact]
    public void BasementGuardTurnsAboutTheVerticalAxisWhenItFlips()
    {
        var guard = Add<KLO_Basement_Guard>("KLO_GUARD");
        // Flip turns the guard half a turn about the vertical axis: right points to -x while up
        // stays +y, which rules out a roll or a negative scale.
        guard.SendMessage("Flip");
        Assert.Equal(-1f, guard.transform.right.x, 0.001f);
        Assert.Equal(1f, guard.transform.up.y, 0.001f);
        guard.SendMessage("Flip");
        Assert.Equal(1f, guard.transform.right.x, 0.001f);
    }

    [Fact]
    public void RopeCatcherFallsWithItsSoundPlayedThroughOnceAndRisesFromTheGround()
    {
        PlayerMovement dude = Hero<PlayerMovement>("DUDE", -10);
        Rigidbody2D rb = Body("ROPE_CATCHER", 0, 1, 1);
        // The catcher starts at y 2.1 above a ground zone at y 0, so it falls until it meets the
        // ground.
        rb.transform.position = new Vector3(0, 2.1f);
        var catcher = Add<Rope_Catcher>(rb.gameObject);
        catcher.rb = rb;
        catcher.Player = dude.gameObject;
        catcher.playerMovement = dude;
        Sounds(catcher);
        // A one-second clip lets the test tell a single play-through from a loop.
        catcher.Catcher.clip = Clip(1);
        Zone("Ground", 0, 4, 1, "Ground");

        Host.Run(0.9f); // half a second falling, then rising
        Assert.True(catcher.GoUp);
        Assert.True(rb.velocity.y > 0);
        Assert.True(catcher.Catcher.isPlaying);
        // At 1.1 s in total the one-second clip has ended and did not start again.
        Host.Run(0.2f);
        Assert.False(catcher.Catcher.isPlaying);
    }

    /// <summary>
    /// Builds a guard monster at x with speed 2 and 100 health. Its claws zone is parented without
    /// keeping its world position, so it stays 1.5 units to the monster's left and serves as both
    /// ATTAKER and ATTAKEER.
    /// </summary>
    static GUARD_MONSTER Monster(float x)
    {
        GameObject go = Body("GUARD_MONSTER", x, 1, 2).gameObject;
        go.AddComponent<Animator>();
        var monster = Part<GUARD_MONSTER>(go);
        monster.Speed = 2;
        monster.LIFE = Part<Enemy_Universe>(go);
        monster.LIFE.Health = 100;
        GameObject claws = Zone("ATTAKER", -1.5f, 1, 2);
        claws.transform.SetParent(go.transform, false);
        monster.ATTAKER = Add<Attacker_Universe>(claws);
        monster.ATTAKEER = claws;
        return monster;
    }

    /// <summary>
    /// Counts the "Shell"-tagged objects present now, so destroyed shells drop out of the total.
    /// </summary>
    static int Shells() => GameObject.FindGameObjectsWithTag("Shell").Length;
}
