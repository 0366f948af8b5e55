/*
 * Drives the dialog system through scripted scenes. Each test builds a DialogManager and a hero,
 * then wires a talker's dialog, manager, player and movement fields by hand. It moves the hero
 * with WalkTo and advances time with Press, Host.Frame and Host.Run. The assertions read the
 * manager's panel, name, text and SentCount, and the hero's CanMove and animator flags. Together
 * they check when a talk opens, how its pages turn, that the player stays frozen until it ends,
 * and when it may start again. Talker puts each character at the origin, so x -10 is outside its
 * zone and x 0 inside.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ConversationTests : World
{
    [Fact]
    public void PressingENearTravisTypesEachLineWithItsNameWhileThePlayerStaysFrozen()
    {
        DialogManager talk = Dialogs();
        PlayerMovement dude = Hero<PlayerMovement>("DUDE", -10);
        var travis = Talker<TRAVIS_Talk>("TRAVIS");
        Say(travis.dialog, new[] { "Travis", "Dude" }, "Hey.", "Hi there.");
        travis.dialogManager = talk;
        travis.Player = dude.gameObject;
        travis.playerMovement = dude;
        // The hero starts at -10, outside Travis's 2 by 2 zone around the origin; moving him to 0
        // puts him inside, where E can start the talk.
        WalkTo(dude, 0);

        // The panel opens on Travis's name while the first line is still being typed, so only "He"
        // shows; two more frames finish "Hey.".
        Press();
        Assert.True(talk.Panel.activeSelf);
        Assert.Equal("Travis", talk.NameText.text);
        Assert.Equal("He", talk.DialogText.text);
        Host.Frame();
        Host.Frame();
        Assert.Equal("Hey.", talk.DialogText.text);
        // SentCount falls by one per page: 2 while the first of two lines shows, 1 on the second,
        // 0 once the talk has ended.
        Assert.Equal(2, talk.SentCount);

        // Holding right for half a second while the panel is up must not move him, so he stays at
        // x 0.
        Input.SetAxis("Horizontal", 1);
        Host.Run(0.5f);
        Assert.False(dude.CanMove);
        Assert.Equal(0f, dude.transform.position.x);
        Press();
        Host.Run(0.5f);
        Assert.Equal(("Dude", "Hi there.", 1), (talk.NameText.text, talk.DialogText.text, talk.SentCount));

        // The third press pages past the last line and ends the talk; right is still held, so once
        // he is free after 0.4 s he walks beyond 0.1.
        Press();
        Assert.False(talk.Panel.activeSelf);
        Assert.True(talk.EndConversation);
        Assert.Equal(0, talk.SentCount);
        Host.Run(0.4f);
        Assert.True(dude.CanMove);
        Assert.True(dude.transform.position.x > 0.1f);
    }

    [Fact]
    public void APageTurnedMidTypingStartsTheLineAfreshAndANewDialogDropsTheLinesLeft()
    {
        DialogManager talk = Dialogs();
        // The frame lets the manager start before a dialog is handed to it directly, with no
        // talker involved.
        Host.Frame();
        talk.StartDialog(new Dialog { name = new[] { "A", "B", "C" }, sentences = new[] { "A long first line.", "Second.", "Third." } });
        Host.Frame();
        Assert.True(talk.TextWrite.isPlaying);

        // Paging while the first line is still typing replaces it outright: half a second later
        // the text is exactly "Second." under name B, and the typing has stopped.
        talk.DisplayNextSentence();
        Host.Run(0.5f);
        Assert.Equal(("B", "Second."), (talk.NameText.text, talk.DialogText.text));
        Assert.False(talk.TextWrite.isPlaying);

        // Starting a new dialog while "Third." is still queued discards it: the count is 1 for the
        // single new line, and one page ends the talk with both texts cleared.
        talk.StartDialog(new Dialog { name = new[] { "D" }, sentences = new[] { "Only." } });
        Assert.Equal(1, talk.SentCount);
        talk.DisplayNextSentence();
        Assert.True(talk.EndConversation);
        Assert.False(talk.Panel.activeSelf);
        Assert.Equal(("", ""), (talk.NameText.text, talk.DialogText.text));

        // A page asked for after the end (the talkers that page on E with no range check) keeps it ended.
        talk.DisplayNextSentence();
        Host.Frame();
        Assert.True(talk.EndConversation);
        Assert.False(talk.Panel.activeSelf);
    }

    [Fact]
    public void WalkingIntoTheCellTalkStartsItWithoutAKeyKnocksOnceAndDoesNotReplay()
    {
        DialogManager talk = Dialogs();
        PlayerMovement dude = Hero<PlayerMovement>("DUDE", -10);
        var cell = Talker<CELL_04_TALK>("CELL_04_TALK");
        Say(cell.dialog, new[] { "Dude", "Voice", "Dude" }, "Hello?", "Knock knock.", "Who is it?");
        cell.dialogManager = talk;
        cell.Player = dude.gameObject;
        cell.playerMovement = dude;
        // The template knocker sits under an inactive parent, and FindGameObjectsWithTag returns
        // active objects only, so only a spawned knock is ever counted.
        var prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
        cell.Knocker = new GameObject("Knocker") { tag = "Knock" };
        cell.Knocker.transform.SetParent(prefabs.transform);
        cell.KnockerPoint2_0 = new GameObject("KnockerPoint2_0").transform;
        cell.KnockSound = cell.gameObject.AddComponent<AudioSource>();
        cell.KAMERNAN = new GameObject("KAMERNAN");
        cell.KAMERNAN.AddComponent<Animator>();
        // Before the hero enters, the cell talk stays closed.
        Host.Frame();
        Assert.False(talk.Panel.activeSelf);

        // Entering the zone opens the talk at once with no E press, freezes him and sets his TalkF
        // animation.
        WalkTo(dude, 0);
        Assert.True(talk.Panel.activeSelf);
        Assert.Equal("Dude", talk.NameText.text);
        Assert.False(dude.CanMove);
        Assert.True(dude.Animator.GetBool("TalkF"));
        // The first page brings "Knock knock." but no knock; the second page brings exactly one
        // knock and its sound within half a second.
        Press();
        Assert.Empty(GameObject.FindGameObjectsWithTag("Knock"));
        Press();
        Host.Run(0.5f);
        Assert.Single(GameObject.FindGameObjectsWithTag("Knock"));
        Assert.True(cell.KnockSound.isPlaying);

        // Ending the talk frees him at move speed 85 and sets Klo on the KAMERNAN animator;
        // leaving and coming back neither reopens the talk nor knocks a second time.
        Press();
        Assert.False(talk.Panel.activeSelf);
        Assert.True(dude.CanMove);
        Assert.Equal(85f, dude.MoveSpeed);
        Assert.True(cell.KAMERNAN.GetComponent<Animator>().GetBool("Klo"));
        WalkTo(dude, -10);
        WalkTo(dude, 0);
        Assert.False(talk.Panel.activeSelf);
        Assert.True(dude.CanMove);
        Assert.Single(GameObject.FindGameObjectsWithTag("Knock"));
    }

    [Fact]
    public void PickingUpThePhoneTalksALineEvery200PhysicsStepsThenHangsUp()
    {
        DialogManager talk = Dialogs();
        PlayerMovement dude = Hero<PlayerMovement>("DUDE", -10);
        // The phone is its own trigger at the origin; IntroTalk is added without a zone of its
        // own.
        new GameObject("PickPhone").AddComponent<BoxCollider2D>().isTrigger = true;
        var intro = Add<IntroTalk>("IntroTalk");
        Say(intro.dialog, new[] { "Dude", "Joe" }, "Hello?", "It's Joe.");
        intro.dialogManager = talk;
        intro.Player = dude.gameObject;
        intro.playerMovement = dude;
        intro.MySelf = intro.gameObject;
        // A second with the hero away shows that nothing starts until he reaches the phone.
        Host.Run(1f);
        Assert.False(talk.Panel.activeSelf);

        // Counting from about when he reaches the phone, 200 steps at Unity's default 0.02 s
        // physics step are 4 s: at about 3.95 s the name is still Dude, and by about 4.15 s it is
        // Joe.
        WalkTo(dude, 0);
        Assert.Equal(("Dude", 2), (talk.NameText.text, talk.SentCount));
        Host.Run(3.85f);
        Assert.Equal("Dude", talk.NameText.text);
        Host.Run(0.2f);
        Assert.Equal("Joe", talk.NameText.text);
        // About 8 s in, the second line is still up and he still holds the phone; 0.2 s later the
        // talk ends, the phone goes down and the IntroTalk object is gone.
        Host.Run(3.85f);
        Assert.True(talk.Panel.activeSelf);
        Assert.True(dude.Phone);

        Host.Run(0.2f);
        Assert.True(talk.EndConversation);
        Assert.False(dude.Phone);
        Assert.False(dude.Animator.GetBool("Phone"));
        // Unity's overloaded == reports a destroyed object as null, which is how the removal
        // shows.
        Assert.True(intro == null);
    }

    [Fact]
    public void EAfterTheEndDoesNotTalkAgainUntilThePlayerComesBack()
    {
        DialogManager talk = Dialogs();
        PlayerMovement dude = Hero<PlayerMovement>("DUDE", -10);
        var taker = Talker<TakeChecker>("TakeChecker");
        Say(taker.dialog, new[] { "Dude" }, "A key.");
        taker.dialogManager = talk;
        taker.Player = dude.gameObject;
        taker.playerMovement = dude;
        WalkTo(dude, 0);

        // E starts the one-line talk and a second E ends it; after 0.4 s he is free again with the
        // Talk animation off.
        Press();
        Assert.True(talk.Panel.activeSelf);
        Assert.False(dude.CanMove);
        Press();
        Assert.False(talk.Panel.activeSelf);
        Host.Run(0.4f);
        Assert.True(dude.CanMove);
        Assert.False(dude.Animator.GetBool("Talk"));

        // Another E while he still stands in the zone does not reopen the talk.
        Press();
        Host.Run(0.4f);
        Assert.False(talk.Panel.activeSelf);
        Assert.True(dude.CanMove);

        // Only leaving the zone and coming back rearms it: the next E opens the talk again, with
        // its line partly typed as "A ".
        WalkTo(dude, -10);
        WalkTo(dude, 0);
        Press();
        Assert.True(talk.Panel.activeSelf);
        Assert.Equal(("Dude", "A "), (talk.NameText.text, talk.DialogText.text));
        Assert.False(dude.CanMove);
    }

    [Fact]
    public void ADialogWithFewerNamesThanSentencesStillEndsAfterItsLastSentence()
    {
        DialogManager talk = Dialogs();
        PlayerMovement dude = Hero<PlayerMovement>("DUDE", -10);
        var china = Talker<China_Dude_TALK>("China_Dude");
        // One name for three sentences: the single name shows, and the talk must still run all
        // three pages.
        Say(china.dialog, new[] { "Chen" }, "One.", "Two.", "Three.");
        china.dialogManager = talk;
        china.Player = dude.gameObject;
        china.playerMovement = dude;
        WalkTo(dude, 0);
        Assert.Equal("Chen", talk.NameText.text);

        // Two presses reach the third sentence with a count of 1; the third press ends the talk,
        // sets TalkENDED and clears the Talk animation.
        Press();
        Press();
        Assert.True(talk.Panel.activeSelf);
        Assert.Equal(1, talk.SentCount);
        Press();
        Assert.False(talk.Panel.activeSelf);
        Assert.True(talk.EndConversation);
        Assert.True(china.TalkENDED);
        Assert.False(dude.Animator.GetBool("Talk"));
    }

    /// <summary>A character at the origin with its talk zone, a 2 by 2 trigger.</summary>
    static T Talker<T>(string name) where T : Component
    {
        var go = new GameObject(name);
        var zone = go.AddComponent<BoxCollider2D>();
        zone.isTrigger = true;
        zone.size = new Vector2(2, 2);
        return Add<T>(go);
    }

    static void Say(Dialog dialog, string[] names, params string[] sentences)
    {
        // Both arrays replace what the talker's dialog held; names go with sentences in order, as
        // the Travis test shows.
        dialog.name = names;
        dialog.sentences = sentences;
    }

    static void WalkTo(PlayerMovement dude, float x)
    {
        // The hero is teleported rather than walked, and the tenth of a second lets physics report
        // the trigger enter or exit before the test goes on.
        dude.transform.position = new Vector3(x, 0, 0);
        Host.Run(0.1f);
    }
}
