/*
 * Drives scene components through their message hooks and key presses, then checks on the
 * simulated clock when objects appear, when sounds start, and when the player is frozen or freed.
 * Each test builds its objects with the World helpers and wires the public fields the components
 * read. It lets at least one frame pass before acting, so each component's Start has run.
 * Animation events are sent with SendMessage under the event's method name, in the order the
 * animation would call them. Walk moves a player in or out of a zone and steps the clock so the
 * zone notices.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DevicesAndPickupsTests : World
{
    [Fact]
    public void TheThrownBatteryAndTheRepairButtonMakeTheRedButtonOpenTheWayUp()
    {
        // The same panel and UP_AND_PUSH_2 objects go to both the thrower and the red button, so
        // each step can see what the other component changed.
        GameObject panel = new GameObject("PANEL"), fixedPanel = Hidden("FIXED_PANEL"), upAndPush = Hidden("UP_AND_PUSH_2");
        var thrower = Add<Battery_Thrower>("Battery_Thrower");
        thrower.Battery = Hidden("Battery");
        thrower.Battary_THROW = new GameObject("Battary_THROW");
        (thrower.PANEL, thrower.FIXED_PANEL, thrower.UP_AND_PUSH_2) = (panel, fixedPanel, upAndPush);
        var red = Add<Pannel_Button>("Pannel_Button");
        red.Button_sound = red.gameObject.AddComponent<AudioSource>();
        red.Button_fixed = red.gameObject.AddComponent<AudioSource>();
        red.UP = Hidden("UP");
        (red.PANEL, red.UP_AND_PUSH_2) = (panel, upAndPush);
        var repair = Add<Panel_Buttons_3>("Panel_Buttons_3");
        repair.Button_sound2 = repair.gameObject.AddComponent<AudioSource>();
        // The repair button gets the very battery the thrower shows, which lets it hide that
        // battery when pressed.
        repair.BATTERY = thrower.Battery;
        repair.FIXED_PANEL = fixedPanel;
        repair.button = red;
        Host.Frame();

        thrower.SendMessage("batteryHave");
        Assert.True(thrower.Battery.activeSelf);
        // The swap happens between 1.4 s and 1.6 s after batteryHave. Before it, UP_AND_PUSH_2 is
        // still hidden. After it, the fixed panel is shown and both the panel and Battary_THROW
        // are hidden.
        Host.Run(1.4f);
        Assert.False(upAndPush.activeSelf);
        Host.Run(0.2f);
        Assert.True(upAndPush.activeSelf && fixedPanel.activeSelf);
        Assert.False(panel.activeSelf || thrower.Battary_THROW.activeSelf);

        // The thrower hid the panel, so it is turned back on here; that way the red button's last
        // step can be seen hiding it again.
        panel.SetActive(true);
        repair.ButtonPlay();
        Assert.True(repair.Button_sound2.isPlaying);
        Assert.False(thrower.Battery.activeSelf);
        Assert.False(red.NotFixed);
        fixedPanel.SetActive(false);
        // A second press, with the fixed panel already hidden, does not bring it back.
        repair.ButtonPlay();
        Assert.False(fixedPanel.activeSelf);

        // With NotFixed cleared by the repair press, the red button plays Button_fixed rather than
        // Button_sound and leaves Clicked_red false.
        red.ButtonPlay();
        Assert.True(red.Button_fixed.isPlaying);
        Assert.False(red.Button_sound.isPlaying || red.Clicked_red);
        // UP appears between 0.8 s and 1.0 s after the press, and by then UP_AND_PUSH_2 and the
        // panel are hidden.
        Host.Run(0.8f);
        Assert.False(red.UP.activeSelf);
        Host.Run(0.2f);
        Assert.True(red.UP.activeSelf);
        Assert.False(upAndPush.activeSelf || panel.activeSelf);
    }

    [Fact]
    public void AFullPowerSupportOpensOnEAndHandsItsItemOverOnceThroughItsEvents()
    {
        PlayerMovement dude = Hero<PlayerMovement>("DUDE");
        var supply = Add<FullPowerSupport>(Zone("PowerSupport", 0));
        Animator anim = supply.gameObject.AddComponent<Animator>();
        supply.PlayerMove = dude;
        supply.Player = dude.gameObject;
        supply.OpenCloseSound = supply.gameObject.AddComponent<AudioSource>();
        supply.TakeSound = supply.gameObject.AddComponent<AudioSource>();
        // A tenth of a second of frames lets the zone register the player, as E_BUTTON shows.
        Host.Run(0.1f);
        Assert.True(dude.E_BUTTON);

        Press(KeyCode.E);
        Assert.True(anim.GetBool("Open"));
        Assert.True(dude.GetComponent<Animator>().GetBool("Talk"));
        Assert.False(dude.CanMove);
        // OpenClose and take are sent as the supply's animation would send them. The item is
        // handed over about a second after take: not yet at 0.9 s, done by 1.1 s.
        supply.SendMessage("OpenClose");
        Assert.True(supply.OpenCloseSound.isPlaying);
        supply.SendMessage("take");
        Host.Run(0.9f);
        Assert.False(supply.Taken);
        Host.Run(0.2f);
        Assert.True(supply.Taken && anim.GetBool("Taken") && supply.TakeSound.isPlaying);
        // Handing over also frees the player and turns E_BUTTON off.
        Assert.True(dude.CanMove);
        Assert.False(dude.E_BUTTON);

        // Leaving to x 10 and coming back to 0 re-enters the zone. Once Taken, re-entering leaves
        // PlayerisHere and E_BUTTON off, and E no longer freezes the player.
        Walk(dude, 10);
        Walk(dude, 0);
        Assert.False(supply.PlayerisHere || dude.E_BUTTON);
        Press(KeyCode.E);
        Assert.True(dude.CanMove);
    }

    [Fact]
    public void AnEmptyPowerSupportOpensOnEAndClosesWhenThePlayerLeaves()
    {
        PlayerMovement dude = Hero<PlayerMovement>("DUDE");
        // Only PlayerMove is wired; this supply gets no Player object and no TakeSound.
        var supply = Add<EmptyPwerSupport>(Zone("PowerSupport", 0));
        Animator anim = supply.gameObject.AddComponent<Animator>();
        supply.PlayerMove = dude;
        supply.OpenCloseSound = supply.gameObject.AddComponent<AudioSource>();
        Host.Run(0.1f);

        Press(KeyCode.E);
        Assert.True(anim.GetBool("Open"));
        Assert.True(dude.E_BUTTON);
        // Leaving the zone by itself closes the supply and turns E_BUTTON off, with no further
        // key.
        Walk(dude, 10);
        Assert.False(anim.GetBool("Open"));
        Assert.False(dude.E_BUTTON);
    }

    [Fact]
    public void ThePowerKeyIsHandedOverByItsTakeEventAndPowerInHandShowsAndClosesThePower()
    {
        // Power_KEY is driven here by a BAM_CONTROLLER, and on taking it sets TalkF on that
        // player's animator.
        BAM_CONTROLLER bam = Hero<BAM_CONTROLLER>("BAM");
        var key = Add<Power_KEY>(Zone("Power_KEY", 0));
        Animator anim = key.gameObject.AddComponent<Animator>();
        key.PlayerMove = bam;
        key.Player = bam.gameObject;
        key.BUTTON = Hidden("BUTTON");
        key.KEY_SCENE = Hidden("KEY_SCENE");
        key.KEY_UI = Hidden("KEY_UI");
        key.OpenCloseSound = key.gameObject.AddComponent<AudioSource>();
        key.TakeSound = key.gameObject.AddComponent<AudioSource>();
        var hand = Add<Power_in_Hand>("Power_in_Hand");
        hand.Power = Hidden("Power");
        hand.PowerOpened = new GameObject("PowerOpened");
        Animator opened = hand.PowerOpened.AddComponent<Animator>();
        Host.Run(0.1f);
        Assert.True(key.BUTTON.activeSelf);

        Press(KeyCode.E);
        Assert.True(anim.GetBool("Open"));
        Assert.False(bam.CanMove);
        key.SendMessage("take");
        // 1.1 s after take covers the same one-second hand-over delay as the power supply. The key
        // then shows KEY_SCENE and KEY_UI and hides its button.
        Host.Run(1.1f);
        Assert.True(key.Taken && key.KEY_SCENE.activeSelf && key.KEY_UI.activeSelf && key.TakeSound.isPlaying);
        Assert.False(key.BUTTON.activeSelf);
        Assert.True(bam.GetComponent<Animator>().GetBool("TalkF"));

        // PowerActive and PowerUnActive show and hide Power, and PowerClose sets Closed on the
        // animator of PowerOpened.
        hand.SendMessage("PowerActive");
        Assert.True(hand.Power.activeSelf);
        hand.SendMessage("PowerUnActive");
        Assert.False(hand.Power.activeSelf);
        hand.SendMessage("PowerClose");
        Assert.True(opened.GetBool("Closed"));
    }

    [Fact]
    public void TakeAndDisappearHidesTheThingAfterTwoSecondsAndFreesThePlayerSoonAfter()
    {
        PlayerMovement dude = Hero<PlayerMovement>("DUDE");
        var thing = Add<TakeAndDesapear>(Zone("Card", 0));
        SpriteRenderer sprite = thing.gameObject.AddComponent<SpriteRenderer>();
        thing.PlayerMove = dude;
        thing.Player = dude.gameObject;
        thing.TakeSound = thing.gameObject.AddComponent<AudioSource>();
        Host.Run(0.1f);

        Press(KeyCode.E);
        Assert.False(dude.CanMove);
        // Taking freezes the player twice over, clearing CanMove and also setting MoveSpeed to 0.
        Assert.Equal(0f, dude.MoveSpeed);
        // The sprite goes out between 1.9 s and 2.1 s after E, while the player stays frozen. The
        // player is freed, with MoveSpeed back at 85, between 2.1 s and 2.3 s.
        Host.Run(1.9f);
        Assert.True(sprite.enabled);
        Host.Run(0.2f);
        Assert.False(sprite.enabled);
        Assert.True(thing.Taken && thing.TakeSound.isPlaying);
        Assert.False(dude.CanMove);
        Host.Run(0.2f);
        Assert.True(dude.CanMove);
        Assert.Equal(85f, dude.MoveSpeed);

        // After leaving and returning, the taken thing offers no E_BUTTON.
        Walk(dude, 10);
        Walk(dude, 0);
        Assert.False(dude.E_BUTTON);
    }

    [Fact]
    public void TheCardTalkFreezesThePlayerAndFreesItAtSixtyFiveAndCanBeHeardAgain()
    {
        BAM_CONTROLLER bam = Hero<BAM_CONTROLLER>("BAM");
        DialogManager talk = Dialogs();
        var card = Add<TAKE_CARD>(Zone("TAKE_CARD", 0));
        // There is a single sentence, so the second E ends the conversation instead of showing a
        // next line.
        card.dialog = new Dialog { name = new[] { "BAM" }, sentences = new[] { "A card." } };
        card.dialogManager = talk;
        card.BUTTON = Hidden("BUTTON");
        card.Player = bam.gameObject;
        card.playerMovement = bam;
        Host.Run(0.1f);

        Press(KeyCode.E);
        Assert.True(talk.Panel.activeSelf);
        Assert.True(bam.GetComponent<Animator>().GetBool("Talk"));
        Assert.False(bam.CanMove);
        Press(KeyCode.E);
        Assert.True(talk.EndConversation);
        Assert.False(bam.GetComponent<Animator>().GetBool("Talk"));
        // The player stays frozen briefly after the talk ends; by 0.4 s it can move again at speed
        // 65.
        Host.Run(0.4f);
        Assert.True(bam.CanMove);
        Assert.Equal(65f, bam.MoveSpeed);

        // Unlike the pickups, the card can be talked to again after leaving and re-entering.
        Walk(bam, 10);
        Walk(bam, 0);
        Press(KeyCode.E);
        Assert.True(talk.Panel.activeSelf);
    }

    [Fact]
    public void TheMonsterPickupPlaysItsSoundsAndShakesTheDoorOnce()
    {
        BAM_CONTROLLER bam = Hero<BAM_CONTROLLER>("BAM");
        var pickup = Add<MONSTER_IS_ON>(Zone("MONSTER_IS_ON", 0));
        pickup.BUTTON = Hidden("BUTTON");
        pickup.PICKUP = pickup.gameObject.AddComponent<AudioSource>();
        pickup.YOURTURN = pickup.gameObject.AddComponent<AudioSource>();
        // E sets BRAKE on this door's animator and LetsGo on the Cam_Roller it is given.
        pickup._SHAKE = Add<Broken_DOOR_SHAKE>("BrokenDoor");
        Animator door = pickup._SHAKE.gameObject.AddComponent<Animator>();
        pickup._SHAKE._Roller = Idle<Cam_Roller>();
        pickup._SHAKE.wOOD = Idle<WOOD_KILL_SUP>();
        Host.Run(0.1f);
        Assert.True(pickup.BUTTON.activeSelf);

        Press(KeyCode.E);
        Assert.True(pickup.PICKUP.isPlaying && pickup.YOURTURN.isPlaying);
        Assert.True(door.GetBool("BRAKE"));
        Assert.True(pickup._SHAKE._Roller.LetsGo);
        // PICKUP is stopped by hand so the last check can tell whether a second E starts it again.
        // After re-entering, the button stays hidden and the sound does not start.
        pickup.PICKUP.Stop();
        Walk(bam, 10);
        Walk(bam, 0);
        Assert.False(pickup.BUTTON.activeSelf);
        Press(KeyCode.E);
        Assert.False(pickup.PICKUP.isPlaying);
    }

    [Fact]
    public void TheSinkLiftsThePlayerForWashingAndPutsItBackAfterThreeAndAHalfSeconds()
    {
        BAM_CONTROLLER bam = Hero<BAM_CONTROLLER>("BAM");
        var sink = Add<Toilet_Rakovina>(Zone("Toilet_Rakovina", 0));
        sink.BUTTON = Hidden("BUTTON");
        sink.Player = bam.gameObject;
        sink.playerMovement = bam;
        sink.ToiletSound = sink.gameObject.AddComponent<AudioSource>();
        Host.Run(0.1f);

        Press(KeyCode.E);
        // E lifts the player to y 1 and turns its body Kinematic, so gravity does not pull it down
        // while raised.
        Assert.Equal(1f, bam.transform.position.y, 3);
        Assert.Equal(RigidbodyType2D.Kinematic, bam.rb.bodyType);
        Assert.True(bam.GetComponent<Animator>().GetBool("Toilet") && sink.ToiletSound.isPlaying);
        Assert.False(bam.CanMove);
        // The player is held up for between 3.3 s and 3.6 s. It is then put back at y 0 with a
        // Dynamic body, free to move at speed 65.
        Host.Run(3.3f);
        Assert.Equal(1f, bam.transform.position.y, 3);
        Host.Run(0.3f);
        Assert.Equal(0f, bam.transform.position.y, 3);
        Assert.Equal(RigidbodyType2D.Dynamic, bam.rb.bodyType);
        Assert.True(bam.CanMove);
        Assert.Equal(65f, bam.MoveSpeed);
        // A second E at Toilet_Rakovina does not lift the player again.
        Press(KeyCode.E);
        Assert.Equal(0f, bam.transform.position.y, 3);
    }

    // ---- the scene's parts ----

    static void Walk(MonoBehaviour player, float x)
    {
        // Only x changes, so the player keeps its height. The 0.05 s that follows is three frames
        // at 60 a second, which lets the zones see the move. These tests treat x 10 as outside
        // their zones and x 0 as inside.
        player.transform.position = new Vector3(x, player.transform.position.y);
        Host.Run(0.05f);
    }
}
