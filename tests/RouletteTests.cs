/*
 * Builds the roulette scene fresh for each test in the constructor. It holds the dude, a dialog
 * manager, a kinematic drum of six chamber children on the "Rulette" layer, a bulletchecker above
 * the drum, the officer with three follow-up text components, and the PreRUSSIAN_RULLETE trigger
 * zone at the origin. The tests put the dude on the zone, run time, press E and send the officer's
 * animation messages KillOrLive and goback. Together these walk through the talk, the spin, the
 * stop, the click or the kill, and the later tries.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The roulette, from the walk-in through the officer's tries.</summary>
public class RouletteTests : World
{
    readonly PlayerMovement dude;
    readonly DialogManager talks;
    readonly RUSSIAN_RELLETTE drum;
    readonly bulletchecker checker;
    readonly RIPPER_OFFICER officer;
    readonly PreRUSSIAN_RULLETE pre;

    /// <summary>
    /// The roulette scene: a drum of six chambers 60 degrees apart (chamber n on top at a turn of
    /// 60(n-1) degrees), the checker's ray looking down at the top chamber, the officer, his three
    /// texts and the zone that starts it all.
    /// </summary>
    public RouletteTests()
    {
        dude = Hero<PlayerMovement>("DUDE", -5);
        talks = Part<DialogManager>("DialogManager");
        int layer = LayerMask.NameToLayer("Rulette");
        var drumObject = new GameObject("RULETTE");
        drumObject.transform.position = new Vector3(50, 0);
        drumObject.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        drum = Part<RUSSIAN_RELLETTE>(drumObject);
        drum.rb = drumObject.GetComponent<Rigidbody2D>();
        for (int n = 1; n <= 6; n++)
        {
            var chamber = new GameObject("BULLET_SKULL_" + n) { layer = layer };
            chamber.transform.SetParent(drumObject.transform, false);
            // Chamber 1 sits at 90 degrees, which is (0, 1), on top. Chamber 2 sits at 30 degrees,
            // about (0.87, 0.5), and each next chamber is 60 degrees further clockwise.
            float a = (150 - 60 * n) * Mathf.Deg2Rad;
            chamber.transform.localPosition = new Vector3(Mathf.Cos(a), Mathf.Sin(a));
            chamber.AddComponent<SpriteRenderer>();
            chamber.AddComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.3f);
            // This fills the drum's public fields Bullet1 to Bullet6 by name.
            typeof(RUSSIAN_RELLETTE).GetField("Bullet" + n).SetValue(drum, chamber);
        }
        drumObject.SetActive(false);

        checker = Part<bulletchecker>("BULLET_CHECKER");
        // The checker sits at (50, 1.6), above the top chamber, which is at (50, 1).
        checker.transform.position = new Vector3(50, 1.6f);
        // A mask with only the bit for the "Rulette" layer, so the checker's ray sees only
        // chambers.
        checker.CheckLayer = 1 << layer;
        drum.bullname = checker;

        officer = Part<RIPPER_OFFICER>("RIPPER_OFFICER");
        officer.gameObject.AddComponent<Animator>();
        officer.RULLETTE = drum;
        officer.bullname = checker;
        officer.dialogManager = talks;
        officer.BOY = dude.gameObject;
        officer.Player = dude;
        officer.second_Bullet_Text = Text<Second_Bullet_Text>("Lucky.");
        officer.third_Bullet_Text = Text<Third_Bullet_Text>("Lucky again.");
        officer.forth_Bullet_Text = Text<Forth_Bullet_Script>("Enough.");

        var zone = new GameObject("RUSSIAN_ZONE");
        zone.AddComponent<BoxCollider2D>().isTrigger = true;
        pre = officer.preRUSSIAN_RULLETE = Part<PreRUSSIAN_RULLETE>(zone);
        pre.dialog = Line("Let's play.");
        pre.dialogManager = talks;
        pre.Player = dude.gameObject;
        pre.playerMovement = dude;
        pre.RULETTE = drumObject;
        pre.rIPPER_OFFICER = officer;
        // Hidden at first, so the last test can see the roulette's end switch it on.
        pre.SUP_C_GROUP.SetActive(false);
    }

    [Fact]
    public void OfficerSpinsUntilEStopsOnTheChamberTheCheckerSeesAndAnEmptyOneClicksIntoTheSecondTry()
    {
        dude.transform.position = Vector3.zero;
        Host.Run(0.1f);
        // Entering the zone stops the dude at once. The drum appears only after about 2.3 s,
        // together with the officer's line.
        Assert.False(dude.CanMove);
        Assert.False(drum.gameObject.activeSelf);
        Host.Run(2.3f);
        Assert.True(drum.gameObject.activeSelf);
        Assert.Equal("Let's play.", talks.DialogText.text);
        Assert.False(drum.ShowRullette);

        Press();
        Assert.True(pre.TalkENDED);
        Assert.True(drum.ShowRullette);
        float start = drum.transform.eulerAngles.z;
        Host.Frame();
        // One frame moves the z angle by 348 degrees modulo 360, the same as turning it back by
        // 12.
        Assert.Equal((start + 348) % 360, drum.transform.eulerAngles.z, 0.01f);
        Host.Run(1f);
        Press();
        Assert.True(drum.spin); // E before the drum can be played does nothing
        Host.Run(1.05f);
        Assert.True(drum.NowWeCanPlay);
        float spun = drum.transform.eulerAngles.z;
        string seen = checker.bulletname;
        Press();

        Assert.False(drum.spin);
        float stop = drum.transform.eulerAngles.z;
        Assert.NotEqual(spun, stop);
        // The stop snaps the drum, so the chamber the checker saw before E is the one left exactly
        // on top at (50, 1).
        Assert.Equal(seen, checker.bulletname);
        Transform top = drum.transform.Find(seen);
        Assert.Equal(50f, top.position.x, 0.01f);
        Assert.Equal(1f, top.position.y, 0.01f);
        Host.Run(0.5f);
        Assert.Equal(stop, drum.transform.eulerAngles.z);
        Assert.False(drum.ShowRullette);
        Assert.True(officer.Rulette_Bullet.isPlaying);
        // The chambers carry no tag by default, so they count as empty and KillOrLive only clicks.
        Assert.False(checker.DeathBullet);

        officer.SendMessage("KillOrLive");
        Assert.True(officer.GetComponent<Animator>().GetBool("KLICK"));
        Assert.False(dude.isDead);
        officer.SendMessage("goback");
        Host.Run(0.5f);
        Assert.Equal("Lucky.", talks.DialogText.text);
        Host.Run(3.7f);
        // After goback, "Lucky." is shown and the drum spins again within 4.2 s as the second try.
        // Bullet1 is then tagged Rulette_FULL.
        Assert.True(drum.spin && drum.ShowRullette && drum.SecondTry);
        Assert.Equal("Rulette_FULL", drum.Bullet1.tag);
    }

    [Fact]
    public void AFullChamberKillsThePlayer()
    {
        // Tagging every chamber full makes whichever chamber stops on top a deadly one.
        foreach (Transform chamber in drum.transform) chamber.gameObject.tag = "Rulette_FULL";
        dude.transform.position = Vector3.zero;
        Host.Run(2.2f);
        Press();
        Host.Run(2f);
        Press();
        Assert.True(checker.DeathBullet);

        officer.SendMessage("KillOrLive");
        Assert.True(officer.GetComponent<Animator>().GetBool("KILL"));
        Assert.True(dude.isDead);
        Assert.True(dude.Animator.GetBool("Shooted"));
    }

    [Fact]
    public void AfterTheThirdTryNoRollFollowsAndTheFourthTextEndsTheRoulette()
    {
        Host.Frame();
        // This stands in for the hold the talk puts on the dude. Each goback hands the turn to the
        // next text, from second to third to fourth.
        dude.CanMove = false;
        officer.SendMessage("goback");
        officer.SendMessage("goback");
        Assert.False(officer.second_Bullet_Text.TimeToTalk);
        Assert.True(officer.third_Bullet_Text.TimeToTalk);
        officer.SendMessage("goback");
        Assert.False(officer.third_Bullet_Text.TimeToTalk);
        Assert.True(officer.forth_Bullet_Text.TimeToTalk);
        Host.Run(0.5f);
        Assert.Equal("Enough.", talks.DialogText.text);

        Host.Run(4f);
        Assert.False(drum.spin);
        // Once the fourth text has ended, the roulette is over: the light is off and SUP_C_GROUP
        // is shown. 2.1 s later the light is back and the dude is free.
        Assert.True(pre.rulletteisover);
        Assert.False(pre.GLIGHT.activeSelf);
        Assert.True(pre.SUP_C_GROUP.activeSelf);
        Assert.False(dude.CanMove);
        Host.Run(2.1f);
        Assert.True(pre.GLIGHT.activeSelf);
        Assert.True(dude.CanMove);
    }

    T Text<T>(string line) where T : MonoBehaviour
    {
        // Each text type must have public fields named dialog, dialogManager and RULLETTE.
        // GetField returns null for a missing one, and SetValue then throws.
        T text = Part<T>(typeof(T).Name);
        typeof(T).GetField("dialog").SetValue(text, Line(line));
        typeof(T).GetField("dialogManager").SetValue(text, talks);
        typeof(T).GetField("RULLETTE").SetValue(text, drum);
        return text;
    }
}
