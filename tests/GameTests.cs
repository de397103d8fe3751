/*
 * Plays the game through Player.Main with scripted taps on standard input, and checks the printed
 * screens and sounds with xUnit. The constructor calls Engine.Reset before each test, so no
 * component or saved pref survives from an earlier test. Tests that need saved progress set
 * PlayerPrefs before Run. The last scene's objects still exist after Run returns, so a test can
 * then step frames by hand and inspect them.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in engine's state is static, so the tests run one at a time, each from a clean start.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    public GameTests() => Engine.Reset();

    /// <summary>
    /// Main reads until ReadLine returns null at the end of the string, so it returns after the
    /// last tap's screen. Removing "\r" lets the expected strings use "\n" alone.
    /// </summary>
    static string Run(string taps)
    {
        var output = new StringWriter();
        Console.SetIn(new StringReader(taps));
        Console.SetOut(output);
        Player.Main();
        return output.ToString().Replace("\r", "");
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Engine.Frame();
    }

    [Fact]
    public void StartShowsHomeWithMusicPlaying() =>
        Assert.Equal("plays music\nHome | sound on | music on\n", Run(""));

    [Fact]
    public void SoundSwitchTurnsTheIconAndSilencesTheNextTap() =>
        Assert.EndsWith("plays click\nHome | sound off | music on\nHome | sound on | music on\n", Run("Sound\nSound\n"));

    [Fact]
    public void MusicSwitchStopsTheMusic() =>
        Assert.EndsWith("plays click\nstops music\nHome | sound on | music off\n", Run("Music\n"));

    [Fact]
    public void PlayOpensTheLevelListAndBackGoesHome()
    {
        string output = Run("Play\nBack\n");
        // Fresh prefs leave only level 1 open, so every later item shows a lock.
        Assert.Contains("\nChose | 1 | lock | lock", output);
        Assert.EndsWith("\nHome | sound on | music on\n", output);
    }

    [Fact]
    public void RateOpensTheStore() =>
        Assert.Contains("opens market://details?id=com.example.app\n", Run("Rate\n"));

    [Fact]
    public void LeaderBoardShows() =>
        Assert.Contains("shows the leaderboard\n", Run("LeaderBoard\n"));

    /// <summary>
    /// Two frames take 2/30 s. A changed text color means the item is animating. This needs the
    /// Chose scene to be the one left after Run.
    /// </summary>
    static bool Flashes(int index)
    {
        var item = UnityEngine.Object.FindObjectOfType<ChoseController>().listLevel[index];
        Color before = item.txtLevel.color;
        Frames(2);
        return !before.Equals(item.txtLevel.color);
    }

    [Fact]
    public void LockedLevelStaysShutAndTheCurrentOneFlashes()
    {
        string[] lines = Run("Play\n2\n").Split('\n');
        // lines[^1] is the empty string after the final newline, so ^2 is the screen after tapping
        // 2 and ^4 the screen before it. Equal screens mean the locked item opened nothing.
        Assert.StartsWith("Chose | 1 | lock | lock", lines[^2]);
        Assert.Equal(lines[^4], lines[^2]);
        Assert.True(Flashes(0));
        Assert.False(Flashes(1));
    }

    [Fact]
    public void MovingDownToZeroHitsLosesAndRePlayStartsAgain()
    {
        string output = Run("Play\n1\nMove\nMove\nMove\nRePlay\n");
        // Level 1 starts with 3 hits. Each Move takes one away, and at 0 the lose sound plays and
        // the panel shows.
        Assert.Contains("\nPlay | Hit: 3\nPlay | Hit: 2\nPlay | Hit: 1\nplays lose\nPlay | Hit: 0 | Lose!\n", output);
        // RePlay loads level 1 again with its full 3 hits.
        Assert.EndsWith("plays click\nPlay | Hit: 3\n", output);
    }

    [Fact]
    public void HittingEveryBallWinsAndUnlocksTheNextLevel()
    {
        // Level 1 has a single ball, so one Hit wins. Back then Play returns to the list with
        // level 2 open.
        string output = Run("Play\n1\nHit\nBack\nPlay\n");
        Assert.Contains("plays true\nPlay | Hit: 3 | Victory!\n", output);
        Assert.Contains("\nChose | 1 | 2 | lock | lock", output);
        Assert.True(Flashes(1));
        Assert.False(Flashes(0));
    }

    [Fact]
    public void WinningAnOlderLevelKeepsTheHigherOneOpen()
    {
        PlayerPrefs.SetInt("Level", 5);
        Run("Play\n1\nHit\n");
        // Winning level 1 would save 2, which is not above 5, so the saved value stays.
        Assert.Equal(5, PlayerPrefs.GetInt("Level"));
    }

    [Fact]
    public void OpenLevelAbove40ShowsComingSoonAndLoadsNothing()
    {
        PlayerPrefs.SetInt("Level", 41);
        // Level 41 opens on the list, but no Play level exists for it, so only the popup text
        // appears.
        string[] lines = Run("Play\n41\n").Split('\n');
        Assert.StartsWith("Chose | 1 | 2 |", lines[^2]);
        Assert.EndsWith(" | 41 | lock | lock | lock | lock | Coming Soon!", lines[^2]);
    }

    [Fact]
    public void PopupRunsTheCallbackFirstAndTurnsItsButtonsOffAfterTheSlide()
    {
        Run("");
        var popup = Singleton<MessengerController>.Instance;
        string called = null;
        popup.ShowPopupOK("?", () => called = "ok");
        Assert.False(popup.btnYes.gameObject.activeSelf);
        // Sixteen frames pass the 15 needed for the 0.5 s slide in.
        Frames(16);
        popup.OkClick();
        Assert.Equal("ok", called);
        // Fourteen frames fall inside the slide out, and two more pass its end.
        Frames(14);
        Assert.True(popup.btnOk.gameObject.activeSelf);
        Frames(2);
        Assert.False(popup.btnOk.gameObject.activeSelf);

        popup.ShowPopupYesNo("?", () => called = "yes", () => called = "no");
        Frames(16);
        popup.NoClick();
        Assert.Equal("no", called);
        Frames(14);
        Assert.True(popup.btnYes.gameObject.activeSelf && popup.btnNo.gameObject.activeSelf);
        Frames(2);
        Assert.False(popup.btnYes.gameObject.activeSelf || popup.btnNo.gameObject.activeSelf);

        // Opening a popup from inside the first popup's callback must leave the second one
        // showing: at y 0, with OK on and Yes off.
        popup.ShowPopupYesNo("?", () => popup.ShowPopupOK("!"));
        popup.YesClick();
        Frames(32);
        Assert.True(popup.transform.localPosition.y == 0 && popup.btnOk.gameObject.activeSelf && !popup.btnYes.gameObject.activeSelf);
    }
}
