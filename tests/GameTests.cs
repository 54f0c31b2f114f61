/*
 * Drives the example through Player, which feeds it click, key, wait and type lines and returns
 * what it printed, and asserts on that text: scene buttons, the sound log, the profile card, score
 * and combo, the clock, pausing and the game end. Some tests reach past the screen: they find
 * components by object name and call ScoreHandler, EndgameScript or TinderFunctions directly, or
 * they build their own GameObject. The tests that play call Player.Start first, so they begin from
 * the menu.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
    [Fact]
    public void MenuButtonsChangeSceneAndQuitEndsTheGame()
    {
        Player.Start();
        Assert.Contains("Buttons: Back", Player.Do("click Highscores"));
        Assert.Contains("Buttons: Play Highscores Quit Sound", Player.Do("click Back"));
        Assert.Contains("Clock: 00:00", Player.Do("click Play"));
        // Close dismisses the profile shown at game start, and then Pause and Menu lead back to
        // the main menu buttons.
        Assert.Contains("Buttons: Play Highscores Quit Sound", Player.Do("click Close", "click Pause", "click Menu"));
        Player.Do("click Quit");
        Assert.True(Application.quit);
    }

    [Fact]
    public void SoundOffHoldsInTheGameAndSilencesScoringAndAlarm()
    {
        // Player.Start stores the sound setting as 0, and with that setting the menu music plays
        // as the scene starts.
        Assert.Contains("(sound) Music: play", Player.Start());
        string off = Player.Do("click Sound");
        Assert.Contains("(sound) Music: stop", off);
        Assert.Contains("SoundOff: [SoundOff]", off);
        // After the click only the SoundOff image is on the printed screen, and SoundOn is gone.
        Assert.DoesNotContain("SoundOn", off);
        // The off setting carries into the game scene, where the GlobalScripts audio stops at
        // once.
        Assert.Contains("(sound) GlobalScripts: stop", Player.Do("click Play", "click Close"));
        Assert.DoesNotContain("(sound) Score", Player.Do(Player.Right(), Player.Wrong()));
        // 264 seconds of play reach 22:00 (264 × 5 game minutes), where the alarm unmutes the tray
        // bar when sound is on; with sound off that line stays out of the log.
        Assert.DoesNotContain("(sound) TrayBar: mute off", Player.Do("wait 264"));
        // Turning sound back on from the pause menu and letting 0.1 s pass brings back both the
        // game audio and the alarm.
        string on = Player.Do("click Pause", "click Sound", "click Resume", "wait 0.1");
        Assert.Contains("(sound) GlobalScripts: play", on);
        Assert.Contains("(sound) TrayBar: mute off", on);
    }

    [Fact]
    public void OwnProfileShowsTheNewPlayerAndHidesTheButtonsUntilClosed()
    {
        Player.Start();
        string game = Player.Do("click Play");
        Profile own = Generator.GetPlayerProfile();
        Assert.Contains("Name: " + own.firstName + ", 18", game);
        Assert.Contains("Attributes: -" + string.Join("\n    -", own.attributes), game);
        Assert.Contains("Picture: [picture" + own.profileImageId + "]", game);
        Assert.Contains("Background: [background" + own.profileBackgroundId + "]", game);
        // The trailing newline pins Close as the only button while the own profile is open.
        Assert.Contains("Buttons: Close\n", game);
        // Two seconds later the same card shows the age 20 instead of 18.
        Assert.Contains("Name: " + own.firstName + ", 20", Player.Do("wait 2"));
        Assert.Contains("Buttons: Nope Like Pause MyProfile", Player.Do("click Close"));
        // MyProfile reopens the own profile, again with Close as the only button.
        Assert.Contains("Buttons: Close\n", Player.Do("click MyProfile"));
    }

    [Fact]
    public void ARightChoiceScoresAndANewCardTakesThePlaceAndAnswersTheButtons()
    {
        Player.Start();
        Player.Do("click Play", "click Close");
        Profile first = Player.Card();
        // With the combo at 1x, the first right choice adds 1 and raises the combo to 2x.
        string scored = Player.Do(Player.Right());
        Assert.Contains("ScoreText: Score: 1", scored);
        Assert.Contains("ComboText: Combo: 2x", scored);
        Assert.Contains("(sound) Score: play Good", scored);
        // while the card swipes, the buttons neither score it again nor turn it back
        Assert.DoesNotContain("(sound)", Player.Do(Player.Right(), Player.Wrong()));
        // After two seconds the swiped card is replaced by a new Profile object, and the screen
        // shows that profile's name.
        string next = Player.Do("wait 2");
        Assert.NotSame(first, Player.Card());
        Assert.Contains("CardName: " + Player.Card().firstName, next);
        // the old card's listener stays on the buttons, but no longer scores
        string again = Player.Do(Player.Right());
        // The next right choice adds the 2x combo, so 1 + 2 = 3, and the combo goes to 3x.
        Assert.Contains("ScoreText: Score: 3", again);
        Assert.Contains("ComboText: Combo: 3x", again);
    }

    [Fact]
    public void ScoringFollowsTheComboRule()
    {
        Player.Start();
        Player.Do("click Play", "click Close");
        string wrong = Player.Do(Player.Wrong());
        Assert.Contains("ScoreText: Score: 0", wrong);
        Assert.Contains("ComboText: Combo: 1x", wrong);
        Assert.Contains("(sound) Score: play Bad", wrong);
        ScoreHandler score = Player.Find<ScoreHandler>("Score");
        var match = new Profile(new List<string>(), true, "Match", 0, 0);
        var other = new Profile(new List<string>(), false, "Other", 0, 0);
        // In the direct calls, a Like on a match and a Nope on a non-match both count as right, so
        // from the 1x combo left by the wrong click they give 1 + 2 = 3.
        score.clicked(match, true);
        score.clicked(other, false);
        Assert.Equal(3, score.getScore());
        // A Like on a non-match is a wrong choice.
        score.clicked(other, true);
        Assert.Equal(0, score.getScore());
        // Two right choices followed by a wrong one are again expected to end at 0.
        score.clicked(match, true);
        score.clicked(match, true);
        score.clicked(match, false);
        Assert.Equal(0, score.getScore());
        score.clicked(other, false);
        // A zero-length wait prints the screen without moving time on, and it shows 2x after a
        // right choice that follows a wrong one.
        Assert.Contains("ComboText: Combo: 2x", Player.Do("wait 0"));
    }

    [Fact]
    public void ProfilesHaveFiveDistinctAttributesAndMatchWhenTwoAreShared()
    {
        // The test makes a fresh own profile and compares 200 random profiles against it.
        Generator.forceNewOwnprofile();
        List<string> own = Generator.GetPlayerProfile().attributes;
        Assert.Equal(5, own.Distinct().Count());
        for (int i = 0; i < 200; i++)
        {
            Profile profile = Generator.GetRandomProfile();
            Assert.Equal(5, profile.attributes.Distinct().Count());
            Assert.Equal(profile.attributes.Intersect(own).Count() >= 2, profile.match);
        }
    }

    [Fact]
    public void ClockTurnsRedAtTenBlinksAtElevenAndEndsTheGameAtMidnight()
    {
        Player.Start();
        Player.Do("click Play", "click Close");
        // The clock runs at 5 game minutes per real second, so 1 s shows 00:05.
        Assert.Contains("Clock: 00:05\n", Player.Do("wait 1"));
        // 1 + 263 = 264 s, which is 1320 minutes or 22:00, and the clock is drawn in pure red.
        string late = Player.Do("wait 263");
        Assert.Contains("Clock: 22:00 RGBA(1.000, 0.000, 0.000, 1.000)", late);
        Assert.Contains("(sound) TrayBar: mute off", late);
        // At 276 s the clock reads 23:00.
        Assert.Contains("Clock: 23:00", Player.Do("wait 12"));
        // 0.6 s later the clock is missing from the screen, in the off phase of its blinking.
        Assert.DoesNotContain("Clock:", Player.Do("wait 0.6"));
        // 11.4 s more reach 288 s, which is 1440 minutes or midnight, and the end scene's intro
        // text appears.
        Assert.Contains("Intro: Herzlichen Glückwunsch!", Player.Do("wait 11.4"));
    }

    [Fact]
    public void EscapeAndPauseTogglePauseMenuAndStopTheClock()
    {
        Player.Start();
        Player.Do("click Play", "click Close", "wait 1");
        // Escape after one second of play (clock at 00:05) opens the pause menu.
        Assert.Contains("Buttons: Resume Sound Menu", Player.Do("key escape"));
        // While paused, five seconds pass and the clock does not move.
        Assert.Contains("Clock: 00:05", Player.Do("wait 5"));
        // Resume plus one more second advances the clock to 00:10.
        Assert.Contains("Clock: 00:10", Player.Do("click Resume", "wait 1"));
        Assert.Contains("Buttons: Resume Sound Menu", Player.Do("click Pause"));
        // The pause key closes the pause menu again and brings back the game buttons.
        Assert.Contains("Buttons: Nope", Player.Do("key pause"));
    }

    [Fact]
    public void GameEndPausesStopsScoringAndOpensSaveHighscoreWithTheScore()
    {
        Player.Start();
        Player.Do("click Play", "click Close");
        // One right choice makes the score 1 before the game is ended directly through
        // EndgameScript.
        Player.Do(Player.Right());
        ScoreHandler score = Player.Find<ScoreHandler>("Score");
        Player.Find<EndgameScript>("GlobalScripts").GameEnded();
        Assert.True(Player.Find<openMenuScript>("GlobalScripts").isPausiert());
        // Once the game has ended, a further right choice doesn't change the score, and the end
        // text reports the count of 1.
        string end = Player.Do(Player.Right());
        Assert.Equal(1, score.getScore());
        Assert.Contains("Es wurden 1 Eier befruchtet", end);
    }

    [Fact]
    public void SwipeArmTurnsUntilItComesToRest()
    {
        Player.Start();
        Player.Do("click Play", "click Close");
        Transform arm = Player.Find<swipeArmScript>("Arm").transform;
        // Nope starts the arm's turn; after two seconds the z component of its rotation is below
        // -0.8, and one more second leaves the rotation unchanged.
        Player.Do("click Nope", "wait 2");
        Quaternion rest = arm.rotation;
        Assert.True(rest.z < -0.8f);
        Player.Do("wait 1");
        Assert.Equal(rest, arm.rotation);
    }

    [Fact]
    public void TinderSwipeLeftResetsCombosAndRightCountsSharedAttributes()
    {
        // This test builds its own GameObject outside any scene. The partner shares a, c and e
        // with the user; the right swipe must return -100, and the left swipe must return 0 and
        // clear all three combo counters.
        TinderFunctions tinder = new GameObject("Tinder").AddComponent<TinderFunctions>();
        tinder.comboV = tinder.comboVI = tinder.comboVII = 3;
        tinder.userAttributes = new[] { "a", "b", "c", "d", "e" };
        tinder.potentialPartnerAttributes = new[] { "c", "x", "a", "e", "y" };
        Assert.Equal(-100, tinder.swipe("right"));
        Assert.Equal(0, tinder.swipe("left"));
        Assert.Equal(new[] { 0, 0, 0 }, new[] { tinder.comboV, tinder.comboVI, tinder.comboVII });
    }

    [Fact]
    public void TestScriptLogsElevenMatchFlags()
    {
        // One zero-length frame runs the Test component, whose log must hold exactly 11 lines
        // reading True or False.
        new GameObject("Test").AddComponent<Test>();
        string log = Player.Capture(() => Engine.Frame(0f));
        Assert.Equal(11, log.Split('\n').Count(line => line == "True" || line == "False"));
    }
}
