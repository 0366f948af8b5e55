// The intern (STAZHER_CONTROLLER) and the SWAT players (SWAT_CLIMB_CONTROLLER,
// COMMANDER_CONTROLLER, SWAT_SECOND_MOVE, SWAT_CONTROLL).
using System.Linq;
using UnityEngine;
using Xunit;

public class InternAndSwatTests : World
{
    [Fact]
    public void InternWalksAimsShootsSevenRoundsAndReloads()
    {
        STAZHER_CONTROLLER intern = Intern();
        Input.SetAxis("Horizontal", 1);
        // 0.3 s of right input must carry the intern past x 0.5.
        Host.Run(0.3f);
        Input.SetAxis("Horizontal", 0);
        Assert.True(intern.transform.position.x > 0.5f);

        // Holding Fire2 aims and cuts his speed from the base 100 set in Intern() to 65.
        Input.SetButton("Fire2", true);
        Host.Frame();
        Assert.True(intern.isAiming);
        Assert.Equal(65f, intern.MOVESPEED);
        // Each press is followed by the shot animation's start and stop events; seven rounds empty
        // the magazine.
        for (int i = 0; i < 7; i++)
        {
            Press("Fire1");
            intern.SendMessage("StartShoot");
            intern.SendMessage("StopShoot");
        }
        Host.Frame();
        Assert.Equal(7, Count("Bullet(Clone)"));
        Assert.True(intern.GunShootSound.isPlaying);
        // The empty magazine starts a reload by itself, and he cannot move until it ends.
        Assert.True(intern.isReloading && intern.reloadGUN.isPlaying);
        Assert.False(intern.CanMove);

        // A press during the reload fires nothing.
        Press("Fire1");
        Assert.Equal(7, Count("Bullet(Clone)"));
        // StopReload refills to 7 and frees movement, after which a press fires again.
        intern.SendMessage("StopReload");
        Assert.Equal(7, intern.BulletsNum);
        Assert.True(intern.CanMove);
        Press("Fire1");
        Assert.Equal(8, Count("Bullet(Clone)"));
    }

    [Fact]
    public void InternKeepsHisFacingWhileAimingAndReloadsAPartMagazineOnR()
    {
        STAZHER_CONTROLLER intern = Intern();
        Host.Frame();
        // Firing without aiming spawns no bullet.
        Press("Fire1");
        Assert.Equal(0, Count("Bullet(Clone)"));

        // While aiming, moving left keeps him facing right, so he backs away.
        Input.SetButton("Fire2", true);
        Input.SetAxis("Horizontal", -1);
        Host.Run(0.3f);
        Assert.True(intern.FacingRight);
        Assert.True(intern.transform.position.x < -0.3f);
        // Releasing aim restores his normal speed and turns him left, a 180-degree turn about y.
        Input.SetButton("Fire2", false);
        Host.Run(0.1f);
        Assert.Equal(intern.MoveSpeed, intern.MOVESPEED);
        Assert.False(intern.FacingRight);
        Assert.Equal(180f, intern.transform.eulerAngles.y, 1f);

        Input.SetAxis("Horizontal", 0);
        Input.SetButton("Fire2", true);
        Host.Frame();
        Press("Fire1");
        // One aimed shot leaves 6 rounds, and R reloads this part-empty magazine back to 7.
        Assert.Equal(6, intern.BulletsNum);
        Input.SetKey(KeyCode.R, true);
        Host.Frame();
        Assert.True(intern.isReloading && intern.reloadGUN.isPlaying);
        Assert.False(intern.CanMove);
        intern.SendMessage("StopReload");
        Assert.Equal(7, intern.BulletsNum);
        Assert.True(intern.CanMove);
    }

    [Fact]
    public void SwatClimbsTheCommanderLeadsAndTheSquadFollows()
    {
        var climber = Character<SWAT_CLIMB_CONTROLLER>();
        var commander = Character<COMMANDER_CONTROLLER>(0);
        commander.Speed = 3;
        var second = Character<SWAT_SECOND_MOVE>(0);
        second.speed = 3;
        second.Commander = commander;
        var swat = Character<SWAT_CONTROLL>(0);
        swat.speed = 2;

        Input.SetAxis("Horizontal", 1);
        // After 1.4 s the commander runs at 3 while the second man still waits. By 1.6 s the
        // second man follows at the same speed.
        Host.Run(1.4f);
        Assert.Equal(3f, commander.GetComponent<Rigidbody2D>().velocity.x);
        Assert.True(climber.transform.position.x > 1f);
        Assert.Equal(0f, second.rb.velocity.x);
        Host.Run(0.2f);
        Assert.Equal(3f, second.rb.velocity.x);
        Assert.True(second.GetComponent<Animator>().GetBool("MOVE"));

        // With the input released, the second man stops within one frame.
        Input.SetAxis("Horizontal", 0);
        Host.Frame();
        Assert.Equal(0f, second.rb.velocity.x);
        Input.SetAxis("Horizontal", -1);
        Host.Run(1.6f);
        Assert.Equal(-3f, second.rb.velocity.x);
        Assert.False(climber.FacingRight);
        Assert.Equal(180f, climber.transform.eulerAngles.y, 1f);

        // Once AIM is set, the SWAT man still holds after 2.4 s and moves at -2 by 2.6 s.
        swat.AIM = true;
        Host.Run(2.4f);
        Assert.False(swat.GO);
        Host.Run(0.2f);
        Assert.Equal(-2f, swat.rb.velocity.x);
        Assert.True(swat.GetComponent<Animator>().GetBool("GO"));
    }

    // ---- the scene ----

    static STAZHER_CONTROLLER Intern()
    {
        STAZHER_CONTROLLER s = Character<STAZHER_CONTROLLER>();
        // 100 is the base speed that aiming lowers to 65.
        s.MoveSpeed = 100;
        s.FirePoint = new GameObject("FirePoint").transform;
        s.FirePoint.SetParent(s.transform, false);
        s.Bullet = Prefab("Bullet");
        s.SplashShoot = Prefab("SplashShoot");
        return s;
    }
}
