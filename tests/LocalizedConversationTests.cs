/*
 * Runs each character's conversation through a shared DialogManager and checks that the
 * localization keys given to its Dialog appear as the table's texts on the name and dialog lines.
 * Each test builds the character, wires its scene objects and audio sources, and lets one frame
 * pass so its start-up code runs. It then alternates Press with Host.Run and checks what the talk
 * turned on or off. Several characters accept a press only after a Breathe or other message, which
 * the tests send the way the game's animation events would. Say fills a Dialog, and Music builds
 * the level's music hub that two of the characters use.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The keys' texts come from the test table tests/Resources/Localization/TestDialogs.csv, read
// beside the game's own table.
public class LocalizedConversationTests : World
{
    [Fact]
    public void TheCaveTalkerShowsTheTableTextOfItsKeys()
    {
        DialogManager talk = Dialogs();
        var cave = Add<CAVE_TALKER>("CAVE_TALKER");
        // Two name keys for two sentences, because each sentence is shown with the name at the
        // same index. Here both lines carry the T_CAVE_NAME text, which the table gives as
        // "Stranger".
        Say(cave.dialog, new[] { "T_CAVE_NAME", "T_CAVE_NAME" }, "T_CAVE_1", "T_CAVE_2");
        cave.dialogManager = talk;
        cave.BATTERY_THROW = Hidden("BATTERY_THROW");
        // One frame first, so the component's start-up code runs with every field above already
        // set.
        Host.Frame();

        Press();
        Host.Run(1f);
        Assert.Equal(("Stranger", "Down here, it is dark."), (talk.NameText.text, talk.DialogText.text));
        Press();
        Host.Run(1f);
        Assert.Equal("Catch the battery.", talk.DialogText.text);
        // The third press comes after the last sentence, so it ends the talk, and BATTERY_THROW is
        // on 0.4 s later.
        Press();
        Host.Run(0.4f);
        Assert.True(cave.BATTERY_THROW.activeSelf);
    }

    [Fact]
    public void TheBrokenPanelTalkStartsOnceBothPanelsArePressedAndShowsAnUnknownKeyAsItIs()
    {
        DialogManager talk = Dialogs();
        var broken = Add<BROKEN_TEXT>("BROKEN_TEXT");
        // T_NO_ROW has no row in the tables, so the second sentence checks that the key itself is
        // shown when no text is found.
        Say(broken.dialog, new[] { "T_DUDE_NAME", "T_DUDE_NAME" }, "T_PANEL_1", "T_NO_ROW");
        broken.dialogManager = talk;
        broken.BUTTON = Hidden("BUTTON");
        broken.TALKER = new GameObject("TALKER");
        broken.BROKEN_PANEL = new GameObject("BROKEN_PANEL");
        broken.SITTING_AND_PUSH = new GameObject("SITTING_AND_PUSH");
        broken.PANEL_LIGHT = new GameObject("PANEL_LIGHT");
        broken.SITTING_AND_THROW = Hidden("SITTING_AND_THROW");
        // Each panel button gets its own AudioSource, because after both presses the test expects
        // the two sounds to be playing at once.
        broken.PANEL_1 = Add<Pannel_Button>("Pannel_Button");
        broken.PANEL_1.Button_sound = broken.PANEL_1.gameObject.AddComponent<AudioSource>();
        broken.PANEL_2 = Add<Panel_Buttons2>("Panel_Buttons2");
        broken.PANEL_2.Button_sound2 = broken.PANEL_2.gameObject.AddComponent<AudioSource>();
        Host.Frame();

        // PANEL_2 is pressed alone first, and the talk must stay closed until PANEL_1 is pressed
        // too.
        broken.PANEL_2.ButtonPlay();
        Host.Run(0.2f);
        Assert.False(talk.Panel.activeSelf);
        broken.PANEL_1.ButtonPlay();
        Host.Run(0.5f);
        Assert.True(broken.PANEL_1.Button_sound.isPlaying && broken.PANEL_2.Button_sound2.isPlaying);
        Assert.Equal(("Dude", "The panel is broken."), (talk.NameText.text, talk.DialogText.text));
        // Opening this talk turns BUTTON on and TALKER off.
        Assert.True(broken.BUTTON.activeSelf);
        Assert.False(broken.TALKER.activeSelf);

        Press();
        Host.Run(0.5f);
        Assert.Equal("T_NO_ROW", talk.DialogText.text);
        Press();
        // Ending the talk turns SITTING_AND_THROW on only after a delay of between 0.2 and 0.4 s.
        // By then the panel objects, SITTING_AND_PUSH and BUTTON are all off.
        Host.Run(0.2f);
        Assert.False(broken.SITTING_AND_THROW.activeSelf);
        Host.Run(0.2f);
        Assert.True(broken.SITTING_AND_THROW.activeSelf);
        Assert.False(talk.Panel.activeSelf || broken.SITTING_AND_PUSH.activeSelf || broken.BROKEN_PANEL.activeSelf || broken.PANEL_LIGHT.activeSelf || broken.BUTTON.activeSelf);
    }

    [Fact]
    public void TheBlueJacketGetsUpTalksInTheTableTextThenOpensHisEyesAndBreathes()
    {
        DialogManager talk = Dialogs();
        var blue = Add<BLUE_JAKET_UP>("BLUE_JAKET_UP");
        Animator body = blue.gameObject.AddComponent<Animator>();
        Say(blue.dialog, new[] { "T_BLUE_NAME", "T_BLUE_NAME" }, "T_BLUE_1", "T_BLUE_2");
        blue.dialogManager = talk;
        blue.BUTTON = new GameObject("BUTTON");
        blue.BUTTON2 = Hidden("BUTTON2");
        blue.LIGHT = Hidden("LIGHT");
        blue.OPENED_EYES = Hidden("OPENED_EYES");
        blue.GET_UP = blue.gameObject.AddComponent<AudioSource>();
        blue.HEY = blue.gameObject.AddComponent<AudioSource>();
        // The second talker shares the manager, because the Breathe at the end of this test hands
        // the talk on by setting its Starttalk.
        blue.TALKER = Add<BLUE_JACKET_UP_2>("BLUE_JACKET_UP_2");
        blue.TALKER.dialogManager = talk;
        Host.Frame();

        // Triggered is set from outside, and by the next frame the UP parameter, the GET_UP sound
        // and LIGHT are all on.
        blue.Triggered = true;
        Host.Frame();
        Assert.True(body.GetBool("UP") && blue.GET_UP.isPlaying && blue.LIGHT.activeSelf);
        Press();
        Host.Run(0.5f);
        Assert.Equal(("Blue Jacket", "Who is there?"), (talk.NameText.text, talk.DialogText.text));
        // The HEY sound plays along with the first line.
        Assert.True(blue.HEY.isPlaying);
        Press();
        Host.Run(0.5f);
        Assert.Equal("Help me up.", talk.DialogText.text);
        Press();
        Host.Run(0.4f);
        // After the closing press, OPENED_EYES is on within 0.4 s, while BUTTON and LIGHT go off.
        Assert.True(blue.OPENED_EYES.activeSelf);
        Assert.False(blue.BUTTON.activeSelf || blue.LIGHT.activeSelf);

        // Breathe is sent after the talk has ended. It sets BREATHE, shows BUTTON2 and sets
        // Starttalk on the second talker, which the next test depends on.
        blue.SendMessage("Breathe");
        Assert.True(body.GetBool("BREATHE") && blue.BUTTON2.activeSelf && blue.TALKER.Starttalk);
    }

    [Fact]
    public void TheSecondBlueJacketTalkKeepsItsTwiceLocalizedNamesAndSwitchesViewsBySentenceCount()
    {
        DialogManager talk = Dialogs();
        var well = Add<BLUE_JACKET_UP_2>("BLUE_JACKET_UP_2");
        // Seven names are paired with seven sentences, switching between the two speakers, so the
        // name line changes as the talk moves on.
        Say(well.dialog, new[] { "T_BLUE_NAME", "T_DUDE_NAME", "T_BLUE_NAME", "T_DUDE_NAME", "T_BLUE_NAME", "T_BLUE_NAME", "T_DUDE_NAME" },
            "T_WELL_1", "T_WELL_2", "T_WELL_3", "T_WELL_4", "T_WELL_5", "T_WELL_6", "T_WELL_7");
        well.dialogManager = talk;
        well.BUTTON = new GameObject("BUTTON");
        well.BLUEJACKET_0 = new GameObject("BLUEJACKET_0");
        well.BLUEJACKET_1 = Hidden("BLUEJACKET_1");
        well.KOLODEC_UP_VIEW = Hidden("KOLODEC_UP_VIEW");
        well.SITTING_IN_CAVE = Hidden("SITTING_IN_CAVE");
        well.PUSHER = Hidden("PUSHER");
        // NAMES_Localazer also points at this talk, so its names pass through a second localizing
        // component, and the name checks below still expect table texts rather than keys.
        Add<NAMES_Localazer>("NAMES_Localazer").BLUE_JACKET_UP_ = well;
        var blue = Add<BLUE_JAKET_UP>("BLUE_JAKET_UP");
        blue.gameObject.AddComponent<Animator>();
        blue.BUTTON2 = Hidden("BUTTON2");
        blue.TALKER = well;
        blue.enabled = false; // its own talk is the test above's: here only its Breathe event is sent
        Host.Frame();

        // A press before Breathe opens nothing, because Starttalk is still unset.
        Press();
        Assert.False(talk.Panel.activeSelf);
        blue.SendMessage("Breathe");
        Press();
        Assert.Equal("Blue Jacket", talk.NameText.text);
        Assert.True(well.KOLODEC_UP_VIEW.activeSelf);
        Assert.False(well.BLUEJACKET_0.activeSelf);
        Press();
        // By this press SentCount is 6, and the view has switched from KOLODEC_UP_VIEW to
        // SITTING_IN_CAVE.
        Assert.Equal(("Dude", 6), (talk.NameText.text, talk.SentCount));
        Assert.True(well.SITTING_IN_CAVE.activeSelf);
        Assert.False(well.KOLODEC_UP_VIEW.activeSelf);
        // This press leaves the view unchanged and the next one switches it back, so the view
        // follows the count reached and not each press.
        Press();
        Assert.True(well.SITTING_IN_CAVE.activeSelf);
        Press();
        Assert.True(well.KOLODEC_UP_VIEW.activeSelf);
        Assert.False(well.SITTING_IN_CAVE.activeSelf);
        Press();
        Press();
        Host.Run(0.5f);
        // The table text carries literal quotation marks, and they must reach DialogText
        // unchanged.
        Assert.Equal("He said \"push\".", talk.DialogText.text);

        Press();
        Press();
        // After the last sentence and the closing press, PUSHER is on within 0.4 s and every other
        // view is off.
        Host.Run(0.4f);
        Assert.True(well.PUSHER.activeSelf);
        Assert.False(well.KOLODEC_UP_VIEW.activeSelf || well.BLUEJACKET_1.activeSelf || well.SITTING_IN_CAVE.activeSelf);
    }

    [Fact]
    public void TheRedDudeTalksAfterHisBreatheTurnsOnTheSecondLastLineAndWalksOffToHisMusic()
    {
        DialogManager talk = Dialogs();
        var red = Add<RED_DUDE_TALK>("RED_DUDE");
        Animator body = red.gameObject.AddComponent<Animator>();
        SpriteRenderer look = red.gameObject.AddComponent<SpriteRenderer>();
        Say(red.dialog, new[] { "T_RED_NAME", "T_RED_NAME", "T_RED_NAME" }, "T_RED_1", "T_RED_2", "T_RED_3");
        red.dialogManager = talk;
        red.BUTTON = Hidden("BUTTON");
        red.ProblemLight = Hidden("ProblemLight");
        red.WoodStep = red.gameObject.AddComponent<AudioSource>();
        red.music_Man_Hole2 = Music();
        Host.Frame();
        // ProblemLight is already on after the first frame, before any talk.
        Assert.True(red.ProblemLight.activeSelf);

        Press();
        Assert.False(talk.Panel.activeSelf);
        // Breathe is what makes the talk pressable, and it shows BUTTON at once.
        red.SendMessage("Breathe");
        Assert.True(red.BUTTON.activeSelf);
        Press();
        Host.Run(0.5f);
        Assert.Equal(("Red Dude", "You again."), (talk.NameText.text, talk.DialogText.text));
        Press();
        // The second sentence of three sets Turn on the Animator.
        Assert.True(body.GetBool("Turn"));
        Press();
        Press();
        Host.Run(0.4f);
        // After the talk ends, Go_Away is set and BUTTON is hidden.
        Assert.True(body.GetBool("Go_Away"));
        Assert.False(red.BUTTON.activeSelf);

        // EndWalk is sent the way the walk's closing animation event would be. It starts
        // CAINS_MUSIC and disables the SpriteRenderer.
        red.SendMessage("EndWalk");
        Host.Frame();
        Assert.True(red.music_Man_Hole2.CAINS_MUSIC.isPlaying);
        Assert.False(look.enabled);
    }

    [Fact]
    public void TheStrangerRemovesTheRedDudeTalksInTheTableTextAndFadesTheMusicForTheJump()
    {
        DialogManager talk = Dialogs();
        var stranger = Add<STRANGER_SHOW>("STRANGER");
        Animator body = stranger.gameObject.AddComponent<Animator>();
        Say(stranger.dialog, new[] { "T_CAVE_NAME", "T_DUDE_NAME" }, "T_STRANGER_1", "T_STRANGER_2");
        stranger.dialogManager = talk;
        stranger.RED_DUDE = new GameObject("RED_DUDE");
        stranger.BUTTON = Hidden("BUTTON");
        stranger.Stranger_JUMP = Hidden("Stranger_JUMP");
        stranger.music_Man_Hole2_ = Music();
        Host.Frame();
        // Start destroys RED_DUDE. The check uses ==, which Unity overloads so that a destroyed
        // object equals null, whereas Assert.Null would still see the C# reference.
        Assert.True(stranger.RED_DUDE == null);

        Press();
        Assert.False(talk.Panel.activeSelf);
        stranger.SendMessage("Breathe");
        Assert.True(body.GetBool("BREATHE") && stranger.BUTTON.activeSelf);
        Press();
        Host.Run(0.5f);
        Assert.Equal(("Stranger", "I saw you fall."), (talk.NameText.text, talk.DialogText.text));
        Press();
        Host.Run(0.5f);
        // The second sentence takes the second name key, so the speaker changes from Stranger to
        // Dude.
        Assert.Equal(("Dude", "Jump."), (talk.NameText.text, talk.DialogText.text));
        Press();
        Host.Run(0.4f);
        Assert.True(stranger.Stranger_JUMP.activeSelf);
        Assert.False(stranger.BUTTON.activeSelf);
        // BACK2_MUSIC, which Music started at full volume, has faded to 0 within 1.5 s after the
        // jump shows.
        Host.Run(1.5f);
        Assert.Equal(0f, stranger.music_Man_Hole2_.BACK2_MUSIC.volume);
    }

    [Fact]
    public void TheDescendingCarStopsAtTheFinishAndTalksItsLinesAfter350ThenEvery200PhysicsSteps()
    {
        DialogManager talk = Dialogs();
        var car = new GameObject("MOVING_UP");
        car.transform.position = new Vector3(0, 10, 0);
        Rigidbody2D rb = car.AddComponent<Rigidbody2D>();
        // With gravity off, only the script's velocity moves the car toward the Finish trigger,
        // which sits at the origin 10 units below.
        rb.gravityScale = 0;
        car.AddComponent<BoxCollider2D>();
        MOVING_UP up = Add<MOVING_UP>(car);
        Say(up.dialog, new[] { "T_UP_NAME", "T_UP_NAME", "T_UP_NAME" }, "T_UP_1", "T_UP_2", "T_UP_3");
        up.rb = rb;
        up.speed = 5;
        up.dialogManager = talk;
        up.FADE_OUT = Hidden("FADE_OUT");
        var finish = new GameObject("Finish") { tag = "Finish" };
        finish.AddComponent<BoxCollider2D>().isTrigger = true;

        // For the first 0.6 s the car has not moved from its start.
        Host.Run(0.6f);
        Assert.Equal(10f, car.transform.position.y);
        // Frames run until the panel opens, capped at 600, so a car that never reaches the Finish
        // fails the checks below instead of looping forever.
        for (int frame = 0; frame < 600 && !talk.Panel.activeSelf; frame++) Host.Frame();
        Assert.True(up.FADE_OUT.activeSelf);
        Assert.Equal(0f, rb.velocity.y);
        // Both objects use default 1×1 boxes, so contact comes about one unit above the finish,
        // hence the range around y = 1.
        Assert.InRange(car.transform.position.y, 0.5f, 1.5f);
        Assert.Equal("Driver", talk.NameText.text);

        // The checks bracket each step count at a 0.02 s physics step. The second line is due 350
        // steps (7 s) after the stop, so it is absent at 6.9 s and shown at 7.2 s.
        Host.Run(6.9f);
        Assert.Equal("We are down.", talk.DialogText.text);
        Host.Run(0.3f);
        Assert.Equal("Get out.", talk.DialogText.text);
        // The third line is due 200 steps (4 s) later, at 11 s, so the second line still shows at
        // 10.8 s and the third at 11.2 s.
        Host.Run(3.6f);
        Assert.Equal("Get out.", talk.DialogText.text);
        Host.Run(0.4f);
        Assert.Equal("Go.", talk.DialogText.text);
        // Another 200 steps, at 15 s, end the conversation, and the check runs at 15.3 s.
        Host.Run(4.1f);
        Assert.True(talk.EndConversation);
    }

    /// <summary>The manhole level's music hub, every source playing at full volume.</summary>
    static music_Man_Hole2 Music()
    {
        music_Man_Hole2 music = Add<music_Man_Hole2>("music_Man_Hole2");
        music.RED_MUSIC = music.gameObject.AddComponent<AudioSource>();
        music.CAINS_MUSIC = music.gameObject.AddComponent<AudioSource>();
        music.BACK2_MUSIC = music.gameObject.AddComponent<AudioSource>();
        music.INTRO_SNAP = music.gameObject.AddComponent<AudioSource>();
        // Only BACK2_MUSIC is started, because it is the one whose fade the stranger test checks.
        music.BACK2_MUSIC.Play();
        return music;
    }

    /// <summary>
    /// Callers must pass one name key per sentence key, since the two arrays are read by the same
    /// index.
    /// </summary>
    static void Say(Dialog dialog, string[] names, params string[] sentences)
    {
        dialog.name = names;
        dialog.sentences = sentences;
    }
}
