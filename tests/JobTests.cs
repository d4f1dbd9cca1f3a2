/*
 * Drives the example through command lines such as click, down, up, drop and wait, handed one by
 * one to Program.Run, then checks shown texts and images, GameModel fields and everything printed
 * to the console. The constructor resets the static game model, redirects Console.Out into a
 * StringWriter and only then calls Program.Start, so every test opens on the menu with the same
 * coins, locks and settings. GameModel, Time, Engine and Console are static and shared, which is
 * why parallel test runs are switched off for the assembly.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job as a user types it into the example: the scenes as Scenes.cs joins them, the
/// commands as Program.Run takes them.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Collects all console output from the constructor on; tests search it for service lines such
    /// as "OpenURL" or "Advertisement.Show".
    /// </summary>
    private readonly StringWriter output = new StringWriter();

    public JobTests()
    {
        // Must come before Program.Start so the scene-loading line is captured; MenuServices
        // expects "LoadScene 0" as the first output line.
        Console.SetOut(output);
        // xUnit builds a new instance for each test, but these fields are static and would
        // otherwise carry over from the test before, such as coins earned or a map unlocked.
        GameModel.Coins = 500;
        GameModel.MapLocked = new[] { false, true };
        GameModel.TypeScore = new int[4];
        GameModel.Map = GameModel.Type = GameModel.Camera = GameModel.Control = 0;
        GameModel.Sound = GameModel.Mirrors = true;
        // QuitAndMoreGamesDialog sets this flag, so it is cleared before every test.
        Engine.hasQuit = false;
        Program.Start();
    }

    private static void Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            Program.Run(line);
        }
    }

    // The active text of that name, null when none shows.
    private static string Text(string name)
    {
        Text text = Program.Find<Text>(name);
        return text == null ? null : text.text;
    }

    private static bool Shown(string name)
    {
        return Program.Find<Image>(name) != null;
    }

    /// <summary>
    /// Menu Play opens the map choice, Next moves to the mode choice, and Play there starts a run
    /// with map 0 and the mode left selected.
    /// </summary>
    private static void Play()
    {
        Run("click btnPlay", "click btnNext", "click btnPlay");
    }

    // Full throttle for 4 s, then steering left until the car leaves the road.
    private static void Crash()
    {
        Run("down btnThrottleW", "wait 4", "down btnSteerLeft", "wait 1");
    }

    [Fact]
    public void MenuToMapAndBack()
    {
        Run("click btnPlay");
        Assert.False(Shown("btnMore"));
        Assert.False(Shown("Car"));
        // 500 coins come from the constructor; map 1 costs 1000, so it stays locked.
        Assert.Equal("500", Text("txtPlayerCoin"));
        Assert.Equal("1000", Text("txtMapPrice1"));
        Assert.Equal("0", Text("txtTypeScore3"));
        Assert.False(Shown("btnLocked0"));
        Assert.True(Shown("btnLocked1"));
        Run("click btnBack");
        Assert.True(Shown("btnMore"));
        Assert.True(Shown("Car"));
        Assert.Null(Text("txtPlayerCoin"));
    }

    [Fact]
    public void Settings()
    {
        Run("click btnSet", "click btnSound");
        // btnSound toggles: the first click turns sound off and volume to 0, the second turns both
        // back on.
        Assert.Equal(SetView.off, Text("txtSound"));
        Assert.Equal(0, AudioListener.volume);
        Run("click btnSound", "click btnMirrors", "drop dropControl 1", "drop dropCamera 1");
        Assert.Equal(SetView.on, Text("txtSound"));
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal(SetView.off, Text("txtMirrors"));
        Run("click btnClose");
        Assert.Null(Text("txtSound"));
        Run("click btnSet");
        // The dropdown, rebuilt after Close and Set, reflects the stored choice.
        Assert.Equal(1, Program.Find<Dropdown>("dropControl").value);
        Assert.Equal(1, GameModel.Camera);
    }

    [Fact]
    public void QuitAndMoreGamesDialog()
    {
        Run("click btnExit");
        Assert.Equal(ShareView.QUIT, Text("txtTitle"));
        Assert.True(Shown("btnYes") && Shown("btnNo"));
        Run("click btnNo");
        Assert.Null(Text("txtTitle"));
        Run("click btnMore");
        Assert.Equal(ShareView.MORE, Text("txtTitle"));
        Assert.False(Shown("btnYes") || Shown("btnNo"));
        Run("click btnLeft", "click btnRight", "click btnClose", "click btnExit", "click btnYes");
        // btnLeft and btnRight in the more-games dialog open the two game URLs between them;
        // btnYes in the quit dialog ends in Application.Quit.
        Assert.Contains("OpenURL " + MenuViewPresenter.Game1Url, output.ToString());
        Assert.Contains("OpenURL " + MenuViewPresenter.Game2Url, output.ToString());
        Assert.True(Engine.hasQuit);
    }

    [Fact]
    public void MenuServices()
    {
        Run("click btnRate", "click btnShare", "click btnRank", "click btnLevel", "click btnGame1");
        // The whole output is compared line by line, so any extra console line breaks this test;
        // RemoveEmptyEntries drops the empty piece after the last newline.
        Assert.Equal(new[] { "LoadScene 0", "OpenURL " + MenuViewPresenter.RateUrl, "OpenURL " + MenuViewPresenter.ShareUrl,
            "ShowLeaderboardUI", "ShowAchievementsUI", "OpenURL " + MenuViewPresenter.Game1Url },
            output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
    }

    [Fact]
    public void MapAndModeChoice()
    {
        Run("click btnPlay", "click btnMap1");
        // Picking a map moves the highlight image onto that map's button.
        Assert.Equal(Program.Find<Button>("btnMap1").transform.position, Program.Find<Image>("imgMapbg").transform.position);
        Run("click btnNext");
        Assert.False(Shown("imgScene"));
        // Type reads 2 after Next even though the constructor set 0.
        Assert.Equal(2, GameModel.Type);
        Assert.Equal(Program.Find<Button>("btnType2").transform.position, Program.Find<Image>("imgMapbg2").transform.position);
        Run("click btnType3");
        Assert.Equal(3, GameModel.Type);
        Assert.Equal(Program.Find<Button>("btnType3").transform.position, Program.Find<Image>("imgMapbg2").transform.position);
        Run("click btnBack1");
        Assert.True(Shown("imgScene"));
        Assert.False(Shown("imgType"));
    }

    [Fact]
    public void UnlockingAMap()
    {
        Run("click btnPlay", "click btnLocked1");
        Assert.Equal(MapViewPresenter.TooFewCoins, Text("txtMessage"));
        Assert.True(Shown("btnLocked1"));
        // Each free-coins click adds 200: 500 + 3 × 200 = 1100.
        Run("click btnGetFree", "click btnGetFree", "click btnGetFree");
        Assert.Contains("Advertisement.Show", output.ToString());
        Assert.Equal("1100", Text("txtPlayerCoin"));
        Assert.Equal("+200 coins", Text("txtMessage"));
        // Unlocking map 1 costs 1000, leaving 1100 − 1000 = 100.
        Run("click btnLocked1");
        Assert.False(Shown("btnLocked1"));
        Assert.Equal("100", Text("txtPlayerCoin"));
        Assert.False(GameModel.MapLocked[1]);
    }

    [Fact]
    public void PlayLoadsTheGame()
    {
        Play();
        Assert.Contains("LoadScene 1", output.ToString());
        // A type 0 run starts with 90 seconds and 2 km to go.
        Assert.Equal("90", Text("txtTime"));
        Assert.Equal("2", Text("txtDis"));
        Assert.True(Shown("btnThrottleW"));
        Assert.False(Shown("btnThrottleG"));
    }

    [Fact]
    public void DrivingOnTheHud()
    {
        Play();
        Run("down btnThrottleW", "wait 5");
        int speed = int.Parse(Text("txtCurrentSpeed"));
        // Five seconds at full throttle pass HighSpeed, which also shows imgHighSpeed; the shown
        // gear is GameModel.Gear plus one.
        Assert.True(speed > GameModel.HighSpeed);
        Assert.Equal((GameModel.Gear + 1).ToString(), Text("txtCurrentGear"));
        Assert.True(float.Parse(Text("txtDis")) < GameModel.FinishKm);
        Assert.True(int.Parse(Text("txtScore")) > 0);
        Assert.True(Shown("imgHighSpeed"));
        Run("up btnThrottleW", "down btnBrakeW", "wait 1");
        Assert.True(int.Parse(Text("txtCurrentSpeed")) < speed);
        Assert.False(Shown("imgHighSpeed"));
        Run("up btnBrakeW", "down btnFull", "wait 2");
        // After holding btnFull for 2 s the fill is 0.6, compared to three decimals.
        Assert.Equal(0.6f, Program.Find<Image>("imgFull").fillAmount, 3);
        Run("down btnSteerRight", "wait 0.5");
        Assert.True(GameModel.X > 0);
    }

    [Fact]
    public void CrashToGameOver()
    {
        Play();
        Crash();
        // The car has left the road, but the crash image appears only after one more second.
        Assert.False(Shown("imgCrashed"));
        Run("wait 1");
        Assert.True(Shown("imgCrashed"));
        Assert.Equal(0, Time.timeScale);
        Run("click btnCancel");
        int score = GameModel.Score;
        Assert.Equal(score.ToString(), Text("txtHightScore"));
        // Coins earned are the score divided by ScorePerCoin with integer division; in the finish
        // test 2000 points lift 500 coins to 700.
        Assert.Equal((score / GameModel.ScorePerCoin).ToString(), Text("txtCoins"));
        Assert.Equal(500 + score / GameModel.ScorePerCoin, GameModel.Coins);
        Assert.Equal(score, GameModel.TypeScore[0]);
    }

    [Fact]
    public void FinishShowsTheResultAtOnceAndKeepsTheBestScore()
    {
        // A stored best of 5000 must survive a finish that scores only 2000.
        GameModel.TypeScore[0] = 5000;
        Play();
        // Forty seconds of full throttle reach the finish well inside the 90-second limit.
        Run("down btnThrottleW", "wait 40");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("imgOver"));
        Assert.Equal("2000", Text("txtScore"));
        Assert.Equal("5000", Text("txtHightScore"));
        Assert.Equal(5000, GameModel.TypeScore[0]);
        Assert.Equal(700, GameModel.Coins);
    }

    [Fact]
    public void TimeOutShowsTheResultAtOnce()
    {
        Play();
        Run("wait 81");
        // At 81 of 90 seconds fewer than ten remain and the time background turns red; ten more
        // seconds run the clock out.
        Assert.Equal(Color.red, Program.Find<Image>("imgTimeBg").color);
        Run("wait 10");
        Assert.True(Shown("imgOver"));
        Assert.False(Shown("imgCrashed"));
        // Nothing was pressed, so the run scores 0.
        Assert.Equal("0", Text("txtScore"));
    }

    [Fact]
    public void Pause()
    {
        Play();
        Run("down btnThrottleW", "wait 5", "click btnPause");
        Assert.Equal(0, Time.timeScale);
        // Reads .text directly, so a missing txtScore throws here instead of comparing with null.
        Assert.Equal(GameModel.Score.ToString(), Program.Find<Text>("txtScore").text);
        Assert.Equal("0", Text("txtMiss"));
        Assert.Equal(GameModel.HighTotal.ToString("0.0") + "SEC", Text("txtHightSpeed"));
        float distance = GameModel.Distance;
        Run("wait 1", "click btnShowSet", "click btnSound", "drop dropControl 2");
        // While paused the time scale is 0, so Engine.Step passes a deltaTime of 0 and the
        // distance stays put.
        Assert.Equal(distance, GameModel.Distance);
        Assert.Equal(SetView.off, Text("txtSound"));
        // Control choice 2 swaps the throttle button from btnThrottleW to btnThrottleA.
        Assert.True(Shown("btnThrottleA"));
        Assert.False(Shown("btnThrottleW"));
        Run("click btnResume", "wait 1");
        Assert.Null(Text("txtMiss"));
        Assert.True(GameModel.Distance > distance);
        Run("click btnPause", "click btnShowRestart", "click btnNoRestart");
        Assert.False(Shown("btnYesRestart"));
        Run("click btnShowRestart", "click btnYesRestart");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, GameModel.Distance);
        // A restart resets the distance and time scale but keeps the chosen control layout.
        Assert.True(Shown("btnThrottleA"));
        Run("click btnPause", "click btnShowQuit", "click btnYesQuit");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Shown("btnMore"));
    }

    [Fact]
    public void HornAndCamera()
    {
        Play();
        Run("down btnHorn");
        // The horn sound is the AudioSource on the GameView object, playing only while btnHorn is
        // held.
        Assert.True(Program.Find<AudioSource>("GameView").isPlaying);
        Run("up btnHorn", "down btnCamera");
        Assert.False(Program.Find<AudioSource>("GameView").isPlaying);
        // btnCamera changes GameModel.Camera, and the pause settings dropdown then shows the same
        // value.
        Assert.Equal(1, GameModel.Camera);
        Run("click btnPause", "click btnShowSet");
        Assert.Equal(1, Program.Find<Dropdown>("dropCamera").value);
    }

    [Fact]
    public void GameOverButtons()
    {
        Play();
        Crash();
        Run("wait 1", "click btnCancel", "click btnFree", "click btnRank", "click btnLevel", "click btnTG", "click btnRate", "click btnShare");
        foreach (string line in new[] { "Advertisement.Show", "ShowLeaderboardUI", "ShowAchievementsUI", OverViewPresenter.Game1Url, OverViewPresenter.RateUrl, OverViewPresenter.ShareUrl })
        {
            Assert.Contains(line, output.ToString());
        }
        // The tip closes on unscaled time while the game is frozen.
        Run("wait 2.1");
        Assert.Null(Text("txtMessage"));
        int coins = GameModel.Coins;
        Run("click btnRestart");
        Assert.Equal(1, Time.timeScale);
        // A restart refills the clock to RunSeconds.
        Assert.Equal(GameModel.RunSeconds, GameModel.TimeLeft);
        Crash();
        Run("wait 1", "click btnCancel", "click btnMenu", "click btnPlay");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(GameModel.Coins.ToString(), Text("txtPlayerCoin"));
        // The second crash adds its coins, so the menu shows more than before the restart.
        Assert.True(GameModel.Coins > coins);
    }

    [Fact]
    public void OddTypesHideTheTime()
    {
        Run("click btnPlay", "click btnNext", "click btnType1", "click btnPlay");
        // With type 1 chosen no time text is shown.
        Assert.Null(Text("txtTime"));
    }
}
