/*
 * Plays the in-game scene through Play's Run and Do, then asserts on the text they return. Run
 * reloads the scene with fresh output. Each later Do continues that session and returns only what
 * was printed since the previous call. Saved preferences are not wiped between Runs inside one
 * test, so a later Run builds on an earlier one. Every test starts on level one with the first
 * horse.
 */
using UnityEngine;
using Xunit;

public class InGameTests : Play
{
    const string Red = "RGBA(1, 0, 0, 1)";

    /// <summary>
    /// Runs after Play's constructor, so these two settings survive its DeleteAll.
    /// </summary>
    public InGameTests()
    {
        GameData.SetLevel(1);
        GameData.SetCurrentHorse(1);
    }

    [Fact]
    public void G1_LevelStartShowsHorseLevelAndItsTime()
    {
        GameData.SetCurrentHorse(3);
        string o = Run("InGame");
        Assert.Contains("active GameManager.level[1]", o);
        Assert.Contains("active GameManager.horse[3]", o);
        // The trailing space ends the expected value, so a longer text that only begins with it
        // does not match.
        Assert.Contains("text GameManager.timerText = 1:00 ", o);
        Assert.Contains("text GameManager.timerText = 0:58 ", Do("wait 1.5"));
        // Each pair is a level and its expected starting time: levels 15 and 16 mark a step from
        // 2:00 to 2:40, and 30 and 31 a step from 3:00 to 4:00. Run reloads the scene for each
        // level.
        foreach (var (level, time) in new[] { (5, "2:00"), (15, "2:00"), (16, "2:40"), (30, "3:00"), (31, "4:00") })
        {
            GameData.SetLevel(level);
            Assert.Contains("text GameManager.timerText = " + time + " ", Run("InGame"));
        }
    }

    [Fact]
    public void G2_CoinsSaveOneEachAndAStarCountsOnce()
    {
        Assert.Contains("pref Coins = 2", Run("InGame", "GameManager CollectCoin", "GameManager CollectCoin"));
        // Collecting star1 twice must still save one star for level one. With one star, the second
        // result star, star[1], must stay hidden. The 7-second wait lets the results appear.
        string o = Do("GameManager CollectStar star1", "GameManager CollectStar star1", "GameManager OnLevelCompleted", "wait 7");
        Assert.Contains("pref LevelStar1 = 1", o);
        Assert.DoesNotContain("active GameManager.star[1]", o);
    }

    [Fact]
    public void G3_RideForwardFasterBackStopAndJump()
    {
        // One second of walking at the first run type moves the horse 2 units along z, from 0 to
        // 2.
        string o = Run("InGame", "GameManager OnForwardDown", "wait 1");
        Assert.Contains("pos GameManager.horse[1] 0 0 2", o);
        Assert.True(GameObject.Find("GameManager.stepSource[1]").GetComponent<AudioSource>().isPlaying);
        // After raising the run type, one more second moves it from 2 to 6, which is 4 units,
        // twice the first speed.
        o = Do("GameManager RunTypePlusPlus", "wait 1");
        Assert.Contains("pos GameManager.horse[1] 0 0 6", o);
        Assert.Contains("image GameManager.runImage GameManager.runSprite[1] ", o);
        Assert.Contains("image GameManager.runImage GameManager.runSprite[2] ", Do("GameManager RunTypePlusPlus", "GameManager OnForwardUp"));
        // The third raise shows sprite 0 again, so the run type cycles through three values.
        Assert.Contains("image GameManager.runImage GameManager.runSprite[0] ", Do("GameManager RunTypePlusPlus"));
        Assert.Contains("pos GameManager.horse[1] 0 0 4", Do("GameManager OnBackWardDown", "wait 1"));
        // Releasing forward while backward is held must stop the horse, leaving it at 4 after a
        // further second.
        Assert.Contains("pos GameManager.horse[1] 0 0 4", Do("GameManager OnForwardUp", "wait 1"));
        Assert.Contains("pos GameManager.horse[1] 0 1.5 4", Do("GameManager OnJump", "wait 0.1"));
        Assert.Contains("pos GameManager.horse[1] 0 0 4", Do("GameManager OnJumpUp", "wait 0.1"));
        Do("GameManager PlayRestingClip");
        Assert.NotNull(GameObject.Find("GameManager.restingClipPref(Clone)"));

        // A second move button while walking, then release: no step sound plays on.
        Run("InGame", "GameManager OnForwardDown", "GameManager OnBackWardDown", "GameManager OnForwardUp");
        // The step source is replaced with a new AudioSource only after the presses. If it plays
        // during the two-second wait, something in the scene started it after the release.
        AudioSource step = GameManager.instance.stepSource[0] = new GameObject("step").AddComponent<AudioSource>();
        Do("wait 2");
        Assert.False(step.isPlaying);
    }

    [Fact]
    public void G4_PauseStopsTimeAndResumesHomeOrRetry()
    {
        // Escape pauses the game: time scale and volume drop to 0, the pause panel and its ad
        // appear, and after two paused seconds the timer still reads 0:59.
        string o = Run("InGame", "key Escape", "wait 2");
        Assert.Contains("timeScale 0", o);
        Assert.Contains("volume 0", o);
        Assert.Contains("active GameManager.pause_Panel", o);
        Assert.Contains("ad: pause", o);
        Assert.Contains("text GameManager.timerText = 0:59 ", o);
        o = Do("key Escape", "wait 1.5");
        Assert.Contains("timeScale 1", o);
        Assert.Contains("text GameManager.timerText = 0:58 ", o);
        Assert.Contains("scene Menu", Do("GameManager ShowPausePage", "GameManager OnHome_Pause", "wait 3"));
        o = Run("InGame", "wait 5", "GameManager ShowPausePage", "GameManager OnRetry_Pause", "wait 3");
        Assert.Contains("scene InGame", o);
        Assert.Contains("text GameManager.timerText = 0:59 ", o);
    }

    [Fact]
    public void G5_TimeUpOffersASecondChanceThenFails()
    {
        GameData.SetCoins(200);
        Assert.Contains(Red, Run("InGame", "wait 56"));
        // Five more seconds use up the minute. The time-up display uses 00:00, a different format
        // from the m:ss countdown, and the save-me panel opens.
        string o = Do("wait 5");
        Assert.Contains("text GameManager.timerText = 00:00 ", o);
        Assert.Contains("active GameManager.saveMe_Panel", o);
        // Continuing with coins spends all 200, from 200 to 0, and one second later the timer
        // reads 0:04.
        o = Do("GameManager OnContinueWithCoins", "wait 1");
        Assert.Contains("pref Coins = 0", o);
        Assert.Contains("text GameManager.timerText = 0:04 ", o);

        GameData.SetCoins(150);
        // With 150 coins, continuing with coins is refused: the coins stay at 150 and the clock
        // stays at 00:00.
        o = Run("InGame", "wait 61", "GameManager OnContinueWithCoins", "wait 1");
        Assert.Contains("pref Coins = 150", o);
        Assert.Contains("text GameManager.timerText = 00:00 ", o);
        Assert.Contains("text GameManager.timerText = 0:04 ", Do("GameManager OnWatchToContinue", "wait 1"));
        o = Do("wait 10");
        Assert.Contains("active GameManager.levelFailed_Panel", o);
        Assert.Contains("anim GameManager.PanelT_Failed/PanelT In", o);
    }

    [Fact]
    public void G6_FailedLevelShowsTheFailAdThenRetryOrHome()
    {
        Assert.Contains("ad: levelFail", Run("InGame", "GameManager OnLevelFailed", "wait 2"));
        Assert.Contains("scene InGame", Do("GameManager OnRetryLevelFailed", "wait 3"));
        Assert.Contains("scene Menu", Run("InGame", "GameManager OnLevelFailed", "GameManager OnHome_Failed", "wait 3"));
    }

    [Fact]
    public void G7_LevelCompletedShowsScoresSavesAndUnlocks()
    {
        // Two coins and two stars on level one: the results must show 20 earned coins, 10 per
        // coin. They must also show a score of 3000, which also becomes the level best and the
        // total.
        string o = Run("InGame", "GameManager CollectCoin", "GameManager CollectCoin", "GameManager CollectStar star1",
            "GameManager CollectStar star2", "GameManager OnLevelCompleted", "wait 7");
        Assert.Contains("text GameManager.coinsEarn_Txt[0] = : 20 ", o);
        Assert.Contains("text GameManager.levelScore_Txt[0] = : 3000 ", o);
        Assert.Contains("text GameManager.levelBest_Txt[0] = : 3000 ", o);
        Assert.Contains("text GameManager.totalScore_Txt[0] = : 3000 ", o);
        Assert.Contains("active GameManager.star[1]", o);
        Assert.Contains("active GameManager.nextButton", o);
        Assert.Contains("pref LevelStar1 = 2", o);
        Assert.Contains("pref LevelBest1 = 3000", o);
        Assert.Contains("pref LevelUnlock2 = 1", o);
        Assert.Contains("pref TotalScore = 3000", o);
        Assert.Contains("achievement unlocked " + ZalviLin.googleAchievementIDs[0], o);
        Assert.Contains("submitted 3000", o);

        // A second finish counts nothing, and fewer stars on a replay keep the stored ones.
        o = Run("InGame", "GameManager OnLevelCompleted", "wait 1", "GameManager OnLevelCompleted", "wait 7");
        // The save carries over from the first Run, so 6000 is that Run's 3000 plus a single 3000,
        // not two.
        Assert.Contains("pref TotalScore = 6000", o);
        Assert.Contains("pref LevelStar1 = 2", o);
        // The time running out in the delay before the results neither fails the level nor lowers the score.
        o = Run("InGame", "wait 58.5", "GameManager OnLevelCompleted", "wait 8");
        // 58.5 seconds plus the 8-second wait crosses the 60-second limit, and the expected score
        // is 50.
        Assert.Contains("text GameManager.levelScore_Txt[0] = : 50 ", o);
        Assert.DoesNotContain("active GameManager.saveMe_Panel", o);
        Assert.DoesNotContain("active GameManager.levelFailed_Panel", o);
    }

    [Fact]
    public void G8_NextGoesThroughHorsesOrUnlocksTheTheme()
    {
        string o = Run("InGame", "GameManager OnNext_Com", "wait 3");
        Assert.Contains("pref Level = 2", o);
        Assert.Contains("pref ComeFrom = Com", o);
        Assert.Contains("anim Menu.CameraObj HS", o);

        GameData.SetLevel(20);
        // Nineteen levels at 3 stars plus level 20 at 1 give 58 stars, the count that opens theme
        // two from level 20.
        for (int level = 1; level <= 20; level++)
            GameData.SetCurrentLevelStar(level, level < 20 ? 3 : 1);
        o = Run("InGame", "GameManager OnNext_Com", "wait 1");
        Assert.Contains("anim GameManager.themeUnlock_Panel/PanelT In", o);
        Assert.Contains("pref ThemeUnlock2 = 1", o);
        Assert.Contains("scene Menu", Do("GameManager OnTheme_Next", "wait 3"));

        GameData.SetLevel(20);
        // Zeroing level 20 leaves 57 stars, one short. Next then saves ComeFrom ComToTheme and
        // goes to the menu instead of showing the unlock panel.
        GameData.SetCurrentLevelStar(20, 0);
        o = Run("InGame", "GameManager OnNext_Com", "wait 3");
        Assert.Contains("pref ComeFrom = ComToTheme", o);
        Assert.Contains("scene Menu", o);

        Assert.Contains("scene InGame", Run("InGame", "GameManager OnRetryLevel", "wait 3"));
        Assert.Contains("scene Menu", Run("InGame", "GameManager OnHome", "wait 3"));
    }

    [Fact]
    public void G9_EscapeOverResultsTogglesTheExitPanel()
    {
        // Escape is pressed 2.5 seconds into the completion delay. Each press toggles the exit
        // panel, In then Out, and OnExitGame sets Engine.quit.
        Assert.Contains("anim GameManager.exit_Panel/PanelT In", Run("InGame", "GameManager OnLevelCompleted", "wait 2.5", "key Escape"));
        Assert.Contains("anim GameManager.exit_Panel/PanelT Out", Do("key Escape"));
        Do("GameManager OnExitGame");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void G10_ServicesReachTheirStandIns()
    {
        // Each service call must print its own line: a share message, the more-games URL, a market
        // details page for feedback, the leaderboard ID, the achievements view and the coins
        // success panel for the video.
        string o = Run("InGame", "GameManager Share", "GameManager MoreGames", "GameManager Feedback",
            "GameManager OnLeaderBoard", "GameManager OnAchievments", "GameManager WatchVideoForCoins");
        Assert.Contains("share: the game was shared", o);
        Assert.Contains("open " + ZalviLin.moreGameUrlAndroid, o);
        Assert.Contains("open market://details?id=com.example.ridinggame", o);
        Assert.Contains("leaderboard " + ZalviLin.googleLeaderBoardAndroidID, o);
        Assert.Contains("achievements:", o);
        Assert.Contains("anim GameManager.success_PanelCoins_Panel/PanelT In", o);
    }
}
