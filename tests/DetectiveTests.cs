// The detective (BAM_CONTROLLER), his pistol and gas gun, GAS_TAKER, GAS_CHARGER,
// GAS_SMIKE_CONTROLLER and the respawns RESPAWN_BAM_1/2/3.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DetectiveTests : World
{
    [Fact]
    public void DetectiveWalksTurnsShootsAndIsPutBackAtTheCheckpointAfterDeath()
    {
        // He starts at the origin facing right, with the respawn's checkpoint 20 units to his
        // left.
        BAM_CONTROLLER bam = Detective();
        bam.HaveGUN = true;
        RESPAWN_BAM_3 respawn = Respawn3(bam, new Vector3(-20, 0, 0));
        respawn.BAM_HAVE_GAS = true; // GAS_TAKER recorded it earlier
        // This ENEMY-tagged object lets the test see that respawning clears enemies, since it is
        // gone after the respawn.
        var demon = new GameObject("Demon") { tag = "ENEMY" };

        // Half a second of right takes him past 1; a second of left then turns him, and the turn
        // reads as 180 degrees about y.
        Input.SetAxis("Horizontal", 1);
        Host.Run(0.5f);
        Assert.True(bam.transform.position.x > 1f);
        Input.SetAxis("Horizontal", -1);
        Host.Run(1f);
        Input.SetAxis("Horizontal", 0);
        Host.Run(0.5f);
        Assert.False(bam.FacingRight);
        Assert.Equal(180f, bam.transform.eulerAngles.y, 1f);

        // Aiming with Fire2 and tapping Fire1 fires once. Facing left, the fire point set one unit
        // ahead puts the bullet more than 0.9 to his left, and the count falls from 7 to 6.
        Input.SetButton("Fire2", true);
        Tap("Fire1");
        Assert.Equal(1, Count("Bullet(Clone)"));
        Assert.True(GameObject.Find("Bullet(Clone)").transform.position.x < bam.transform.position.x - 0.9f);
        Assert.Equal("6", bam.Bullets_Count.text);
        // StopShooting is sent as the shot animation's end event would send it.
        bam.SendMessage("StopShooting");
        Input.SetButton("Fire2", false);
        Host.Frame();

        bam.GASNum = 0; // the tank ran dry before the guard struck
        // The kill starts the fade: within 1.2 s the black is nearly opaque and he is still dead.
        GuardKills(bam);
        Image black = bam.Elevator_Black.GetComponent<Image>();
        Host.Run(1.2f);
        Assert.True(black.color.a > 0.95f);
        Assert.True(bam.dead);
        // About 5.3 s after the kill he is alive at the checkpoint -20, facing right. The demon is
        // gone, one MONSTER stands at Inst_Point (30, 0, 0), and all six spawners, gas and no-gas,
        // are armed again.
        Host.Run(4.1f);
        Assert.False(bam.dead);
        Assert.Equal(-20f, bam.transform.position.x, 0.01f);
        Assert.True(bam.FacingRight);
        Assert.True(demon == null);
        Assert.Equal(new Vector3(30, 0, 0), GameObject.Find("MONSTER(Clone)").transform.position);
        Assert.True(respawn.INST_2.Doit && respawn.INST_3.Doit && respawn.INST_4.Doit);
        Assert.True(respawn.INST_2_NO_GAS.Doit && respawn.INST_3_NO_GAS.Doit && respawn.INST_4_NO_GAS.Doit);

        // Another 1.2 s clear the black. Because BAM_HAVE_GAS was set, the gas gun is back and
        // full at 160, the pistol holds 7 again, and he can move.
        Host.Run(1.2f);
        Assert.True(black.color.a <= 0f);
        Assert.True(bam.CanMove && bam.isShooting && bam.GAS_IS_ON);
        Assert.Equal(7, bam.BulletsNum);
        Assert.Equal("160", bam.GAS_Count.text);

        // Killed again soon after: the first fade ran one Resetter only, and none clears this death.
        GuardKills(bam);
        Host.Run(0.5f);
        Assert.True(bam.dead);
    }

    [Fact]
    public void AFireTapOnAFrameWithoutAPhysicsStepStillShoots()
    {
        BAM_CONTROLLER bam = Detective();
        bam.HaveGUN = true;
        Input.SetButton("Fire2", true);
        Host.Run(1f); // the next frame runs no physics step
        // Fire1 goes down and up across two frames with no physics step between them; one bullet
        // shows the press was still caught.
        Input.SetButton("Fire1", true);
        Host.Frame();
        Input.SetButton("Fire1", false);
        Host.Frame();
        Assert.Equal(1, Count("Bullet(Clone)"));
    }

    [Fact]
    public void PistolFiresOnlyWhileAimingOnceAShotAndReloadsAtEmptyOrOnR()
    {
        BAM_CONTROLLER bam = Detective();
        bam.HaveGUN = true;
        // A one-second clip makes reloadGUN.isPlaying something the test can watch start and end.
        bam.reloadGUN.clip = Clip(1f);
        Host.Frame();

        // Without aiming, Fire1 fires nothing.
        Tap("Fire1");
        Assert.Equal(7, bam.BulletsNum);
        Input.SetButton("Fire2", true);
        // Aiming, two taps give one shot, because the second comes before the shot's animation
        // ends.
        Tap("Fire1");
        Tap("Fire1"); // the shot's animation has not ended yet
        Assert.Equal(6, bam.BulletsNum);
        // StartShoot, the animation event, is what plays the shot sound.
        bam.SendMessage("StartShoot");
        Assert.True(bam.GunShootSound.isPlaying);
        // Letting go of the aim while the shot freezes him lowers the gun.
        Input.SetButton("Fire2", false);
        Host.Run(0.1f);
        Assert.False(bam.isAiming || bam.Animator.GetBool("Aiming"));
        Input.SetButton("Fire2", true);
        // Six more shots, each after the end event, empty the gun: seven bullets in all and 0
        // shown. At empty he is frozen, and the reload sound and animation start by themselves.
        for (int i = 0; i < 6; i++)
        {
            bam.SendMessage("StopShooting");
            Tap("Fire1");
        }
        Assert.Equal(7, Count("Bullet(Clone)"));
        Assert.Equal("0", bam.Bullets_Count.text);
        Assert.False(bam.CanMove);
        Assert.True(bam.reloadGUN.isPlaying && bam.Animator.GetBool("Reload"));
        Host.Run(1f); // the reload sound is played once, not restarted while the animation runs
        Assert.False(bam.reloadGUN.isPlaying);
        Assert.True(bam.Animator.GetBool("Reload"));

        // Firing during the reload makes no bullet; the StopReload event then refills to 7 and
        // frees him.
        bam.SendMessage("StopShooting");
        Tap("Fire1");
        Assert.Equal(7, Count("Bullet(Clone)"));
        bam.SendMessage("StopReload");
        Host.Frame();
        Assert.Equal("7", bam.Bullets_Count.text);
        Assert.True(bam.CanMove);

        // After one shot the sound is stopped, so isPlaying can only come from R, which starts a
        // reload even though the gun is not empty.
        Tap("Fire1");
        bam.SendMessage("StopShooting");
        bam.reloadGUN.Stop();
        Tap(p => Input.SetKey(KeyCode.R, p));
        Assert.True(bam.reloadGUN.isPlaying);
        Assert.False(bam.CanMove);
        bam.SendMessage("StopReload");
        Assert.Equal(7, bam.BulletsNum);
    }

    [Fact]
    public void GasIsHandedOverSpentWhileFiringAndRechargedTo160()
    {
        BAM_CONTROLLER bam = Detective();
        bam.HaveGUN = true;
        RESPAWN_BAM_3 respawn = Respawn3(bam, Vector3.zero);

        // The hand-over zone stands at 5 and the charger at 10; the charger's E prompt starts
        // hidden.
        var taker = Add<GAS_TAKER>(Zone("GAS_TAKER", 5));
        taker.BUTTON = new GameObject("E");
        taker.Player = bam.gameObject;
        taker.playerMovement = bam;
        taker.SUPCOP = new GameObject("SUPCOP", typeof(Animator));
        taker.GAS = taker.gameObject.AddComponent<ParticleSystem>();
        taker.BAM_RESPAWN = respawn;

        var charger = Add<GAS_CHARGER>(Zone("GAS_CHARGER", 10));
        charger.BUTTON = new GameObject("E");
        charger.BUTTON.SetActive(false);
        charger.Player = bam.gameObject;
        charger.playerMovement = bam;
        charger.GAS_IDLE = bam.GAS_IDLE;
        charger.GAS_AIM = bam.GAS_AIM;
        Sounds(charger);
        Host.Frame();

        // E in the taker's zone gives him the gas gun and records it on the respawn; he is frozen
        // for under 0.7 s, then the gas UI replaces the gun UI.
        MoveTo(bam, 5);
        Press(KeyCode.E);
        Assert.True(bam.GAS_IS_ON && respawn.BAM_HAVE_GAS);
        Assert.False(bam.CanMove);
        Host.Run(0.7f);
        Assert.True(bam.CanMove);
        Assert.True(bam.GASUI.activeSelf);
        // The out-of-gas sound is stopped, so hearing it later can only mean the tank ran dry.
        bam.GASisOUT.Stop();
        Assert.False(bam.GUNUI.activeSelf);

        Input.SetButton("Fire2", true);
        Host.Run(0.1f);
        // The count starts from the fixed-time clock at the moment Fire1 goes down, so the
        // expected value follows the exact number of steps run.
        float from = Time.fixedTime;
        // Firing spends one unit of gas per physics step: with a 0.02 s step, one second is 50
        // steps and leaves 110. The pistol's 7 are untouched.
        Input.SetButton("Fire1", true);
        Host.Run(1f);
        Assert.Equal(160 - Mathf.RoundToInt((Time.fixedTime - from) / Time.fixedDeltaTime), bam.GASNum);
        Assert.Equal(bam.GASNum.ToString(), bam.GAS_Count.text);
        Assert.True(bam.GAS_LIGHT.activeSelf && bam.GAS_SMOKE.isPlaying);
        Assert.Equal(7, bam.BulletsNum);

        // Walking backwards while aiming: he keeps facing right, the aim smoke is pushed the other way.
        Input.SetAxis("Horizontal", -1);
        Host.Run(0.1f);
        Input.SetAxis("Horizontal", 0);
        Assert.True(bam.FacingRight);
        Assert.Equal(1.5f, bam.GAS_AIM.forceOverLifetime.x.Evaluate(0.5f));

        // 160 units at 50 a second last 3.2 s, so 3.7 s of holding empties the tank: the out sound
        // plays, and the light and shooting stop.
        Host.Run(2.6f);
        Assert.Equal(0, bam.GASNum);
        Assert.True(bam.GASisOUT.isPlaying);
        Assert.False(bam.GAS_LIGHT.activeSelf || bam.isShooting);

        Input.SetButton("Fire1", false);
        Input.SetButton("Fire2", false);
        // In the charger's zone the E prompt shows. Charging holds him still for between 3 and 3.3
        // s, then the tank is at 160, he is free and the fill-ready sound plays.
        MoveTo(bam, 10);
        Assert.True(charger.BUTTON.activeSelf);
        Press(KeyCode.E);
        Assert.False(bam.CanMove);
        Host.Run(3f);
        Assert.True(bam.GASNum < 160);
        Host.Run(0.3f);
        Assert.Equal(160, bam.GASNum);
        Assert.True(bam.CanMove && bam.isShooting && charger.FILL_READY.isPlaying);
    }

    [Fact]
    public void PistolShootsAgainAfterAGuardTookTheEmptyGasGun()
    {
        BAM_CONTROLLER bam = Detective();
        bam.HaveGUN = true;
        bam.GAS_IS_ON = true; // GAS_TAKER handed it over
        Input.SetButton("Fire2", true);
        Input.SetButton("Fire1", true);
        // 3.5 s of firing empties all 160 units.
        Host.Run(3.5f);
        Assert.Equal(0, bam.GASNum);
        Input.SetButton("Fire1", false);
        Input.SetButton("Fire2", false);
        // After the kill and 5.4 s he is alive again but no longer has the gas gun.
        GuardKills(bam);
        Host.Run(5.4f);
        Assert.False(bam.dead || bam.GAS_IS_ON);

        // R and StopReload reload the pistol; aiming and tapping Fire1 then fires a bullet.
        Tap(p => Input.SetKey(KeyCode.R, p));
        bam.SendMessage("StopReload");
        Input.SetButton("Fire2", true);
        Tap("Fire1");
        Assert.Equal(1, Count("Bullet(Clone)"));
    }

    [Fact]
    public void HidingSnapsToTheZoneAndFreezesUntilTheSitOutEnds()
    {
        BAM_CONTROLLER bam = Detective();
        bam.HaveGUN = true;
        // The hiding zone sits at 3 and carries the tag the controller checks for.
        bam.Hidding_Zone = Zone("Hidding_Zone", 3);
        bam.Hidding_Zone.tag = "Hidding_Zone";
        // A short step left makes him face left before he hides.
        Input.SetAxis("Horizontal", -1);
        Host.Run(0.1f);
        Input.SetAxis("Horizontal", 0);
        Assert.False(bam.FacingRight);

        // Standing inside the zone, Fire2 does not raise the gun.
        MoveTo(bam, 3.4f);
        Input.SetButton("Fire2", true);
        Host.Frame();
        Assert.False(bam.isAiming);
        // E hides him: he snaps to the zone's x of 3, turns to face right, plays the sit-in sound
        // and is frozen.
        Press(KeyCode.E);
        Assert.True(bam.isHidding && bam.FacingRight && bam.SITINGIN.isPlaying);
        Assert.False(bam.CanMove);
        Assert.Equal(3f, bam.transform.position.x);

        bam.SIT = false; // the level's manager clears it
        // With SIT clear, E starts the Sit_Out animation but keeps him frozen until its SitOut_Fin
        // event arrives.
        Press(KeyCode.E);
        Assert.False(bam.isHidding || bam.CanMove);
        Assert.True(bam.Animator.GetBool("Sit_Out"));
        bam.SendMessage("SitOut_Fin");
        Assert.True(bam.CanMove);

        // Walking right for 1.5 s takes him out of the zone, and Fire2, still held, now aims.
        Input.SetAxis("Horizontal", 1);
        Host.Run(1.5f);
        Assert.False(bam.inHiddingZone);
        Assert.True(bam.isAiming);
    }

    [Fact]
    public void EarlierAreasPutThePlayerBackAtTheirCheckpointWithFreshDemons()
    {
        BAM_CONTROLLER bam = Detective();
        // The first checkpoint stands at 10; the second, at 40, sits under AREA_2, which starts
        // inactive.
        var first = Add<RESPAWN_BAM_1>(Zone("RESPAWN_POINT_1", 10));
        first.Elevator_Black = bam.Elevator_Black;
        first.Player = bam;
        first.Hipster_Point = new GameObject("Hipster_Point").transform;
        first.Hipster_DEMON = Prefab("Hipster_DEMON", "ENEMY");

        var area2 = new GameObject("AREA_2");
        area2.SetActive(false);
        var second = Add<RESPAWN_BAM_2>(Zone("RESPAWN_POINT_2", 40));
        second.transform.SetParent(area2.transform);
        second.Elevator_Black = bam.Elevator_Black;
        second.Player = bam;
        second.Demon_Point1 = second.Demon_Point2 = new GameObject("Demon_Point").transform;
        second._DEMON1 = Prefab("DEMON1", "ENEMY");
        second._DEMON2 = Prefab("DEMON2", "ENEMY");
        second.RESPAWN_POINT_1 = first.gameObject;
        MONSTER_DETECT_TALK talk = second._TALK = Add<MONSTER_DETECT_TALK>("MONSTER_DETECT_TALK");
        talk.enabled = false; // only its state is rewound here
        Sounds(talk);
        talk.NOT_BLINK_LIGHT = new GameObject("NOT_BLINK_LIGHT");
        talk.BLINK_LIGHT = new GameObject("BLINK_LIGHT");

        // Passing 10 records the first checkpoint. Dying at 20 puts him back at 10, sitting
        // hidden, with one fresh Hipster demon.
        MoveTo(bam, 10);
        MoveTo(bam, 20);
        Die(bam);
        Assert.Equal(new Vector3(10, 0, 0), bam.transform.position);
        Assert.True(bam.isHidding && bam.Animator.GetBool("Sit"));
        Assert.Equal(1, Count("Hipster_DEMON(Clone)"));
        Host.Run(4f); // the revivals started while black run out
        Assert.Equal(0, bam.Elevator_Black_Alpha);

        // Turning AREA_2 on destroys the first respawn within two frames.
        area2.SetActive(true);
        Host.Frame();
        Host.Frame();
        Assert.True(first == null);
        MoveTo(bam, 40);
        MoveTo(bam, 50);
        // The talk's flags, drums and lights are set as a mid-sequence state, so dying can be seen
        // to rewind each one.
        talk.onetime = talk.DOit_NOW = true;
        talk.Doit3 = false;
        talk.NOT_BLINK_LIGHT.SetActive(false);
        talk.DRUMS.Play();
        // Dying past 40 puts him back there with the Hipster demons cleared and one each of DEMON1
        // and DEMON2; the talk is reset and he is frozen in TalkF.
        Die(bam);
        Assert.Equal(new Vector3(40, 0, 0), bam.transform.position);
        Assert.Equal(0, Count("Hipster_DEMON(Clone)"));
        Assert.Equal(1, Count("DEMON1(Clone)"));
        Assert.Equal(1, Count("DEMON2(Clone)"));
        Assert.False(talk.onetime || talk.DOit_NOW || talk.DRUMS.isPlaying || talk.BLINK_LIGHT.activeSelf);
        Assert.True(talk.Doit3 && talk.NOT_BLINK_LIGHT.activeSelf);
        Assert.False(bam.CanMove);
        Assert.True(bam.Animator.GetBool("TalkF"));
    }

    // ---- the scene ----

    /// <summary>The detective as his scene holds him: body, animator, fire point, gun and gas effects, UI, sounds, fade.</summary>
    static BAM_CONTROLLER Detective()
    {
        var go = new GameObject("BAM") { tag = "Player" };
        var bam = Add<BAM_CONTROLLER>(go);
        bam.rb = go.AddComponent<Rigidbody2D>();
        // With no gravity he stays on y 0, and a drag of 10 slows him once the input stops.
        bam.rb.gravityScale = 0;
        bam.rb.drag = 10;
        go.AddComponent<BoxCollider2D>();
        bam.Animator = go.AddComponent<Animator>();
        // The fire point is one unit ahead and half a unit up, so a shot taken facing left starts
        // to his left.
        bam.FirePoint = Child("FirePoint", go, new Vector3(1, 0.5f, 0)).transform;
        bam.Bullet = Prefab("Bullet");
        bam.SplashShoot = Prefab("SplashShoot");
        bam.Bullets_Count = Add<Text>(bam.GUNUI = new GameObject("GUNUI"));
        bam.GAS_Count = Add<Text>(bam.GASUI = new GameObject("GASUI"));
        bam.GAS_IDLE = Child("GAS_IDLE", go).AddComponent<ParticleSystem>();
        bam.GAS_AIM = Child("GAS_AIM", go).AddComponent<ParticleSystem>();
        bam.GAS_SMOKE = Child("GAS_SMOKE", go).AddComponent<ParticleSystem>();
        bam.GAS_SMOKE_Killer = Child("GAS_SMOKE_Killer", go).AddComponent<ParticleSystem>();
        bam.gAS_SMIKE = Add<GAS_SMIKE_CONTROLLER>(bam.GAS_SMOKE.gameObject);
        bam.gAS_SMIKE_AIM = Add<GAS_SMIKE_CONTROLLER>(bam.GAS_AIM.gameObject);
        bam.GAS_LIGHT = Child("GAS_LIGHT", go);
        Sounds(bam);
        // The respawns are given this same fade object, so one black image serves the death and
        // the return.
        bam.Elevator_Black = Black().gameObject;
        return bam;
    }

    /// <summary>The shooting area's respawn: checkpoint, monster point and six spawners that have already spawned.</summary>
    static RESPAWN_BAM_3 Respawn3(BAM_CONTROLLER bam, Vector3 checkpoint)
    {
        var r = Add<RESPAWN_BAM_3>("RESPAWN_BAM_3");
        r.Player = bam;
        r.Elevator_Black = bam.Elevator_Black;
        r.Player_Point = new GameObject("Player_Point").transform;
        r.Player_Point.position = checkpoint;
        r.Inst_Point = new GameObject("Inst_Point").transform;
        r.Inst_Point.position = new Vector3(30, 0, 0);
        r.MONSTER = Prefab("MONSTER", "ENEMY");
        // All six spawners start spent, so Doit being true after a respawn shows that each one was
        // rearmed.
        r.INST_2 = Spent<MONSTER_INST_UNIVERSE>(); r.INST_3 = Spent<MONSTER_INST_UNIVERSE>(); r.INST_4 = Spent<MONSTER_INST_UNIVERSE>();
        r.INST_2_NO_GAS = Spent<MONSTER__INST_UNIVERSE_2>(); r.INST_3_NO_GAS = Spent<MONSTER__INST_UNIVERSE_2>(); r.INST_4_NO_GAS = Spent<MONSTER__INST_UNIVERSE_2>();
        return r;
    }

    static T Spent<T>() where T : MonoBehaviour
    {
        T s = Add<T>(typeof(T).Name);
        // The two spawner types share only the public field name Doit, so reflection clears it on
        // either.
        typeof(T).GetField("Doit").SetValue(s, false);
        return s;
    }

    /// <summary>What a guard's kill does to him (GUARD_MONSTER.PreDEAD and Dead2Time).</summary>
    static void GuardKills(BAM_CONTROLLER bam)
    {
        bam.GAS_IS_ON = false;
        bam.StartReloadGAS();
        bam.dead = true;
        bam.CanMove = false;
        bam.isAiming = false;
        bam.isShooting = true;
    }

    /// <summary>Killed, then the fade to black, four seconds, and the respawn.</summary>
    static void Die(BAM_CONTROLLER bam)
    {
        GuardKills(bam);
        Host.Run(5.4f);
    }

    static void MoveTo(BAM_CONTROLLER bam, float x)
    {
        bam.transform.position = new Vector3(x, 0, 0);
        // Zeroing the velocity stops leftover motion from carrying him off the spot, and the tenth
        // of a second lets the zone triggers register the move.
        bam.rb.velocity = Vector2.zero;
        Host.Run(0.1f);
    }
}
