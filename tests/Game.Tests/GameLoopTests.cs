/*
 * Drives the game end to end through scripted touches and taps, then checks the named UI objects,
 * printed log lines, PlayerPrefs and the static GameController and ShootingPlayerController
 * instances. Each fact starts from the constructor's state and uses Play to walk the menu into a
 * level, then Shoot or Do for input. Facts that reach a later level unlock it and call
 * ExampleHost.Boot before the next Play, so the unlock has to come first. On the level 1 board, a
 * shot at the centre scores 12 and one 100 pixels to the side scores 8.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The game loop's jobs, each from the start screen through the menu into a game scene
/// and the player's input (Touch: point, press, release; buttons by tap), and the loop's rules.
/// Level 1 of the list: 3 bullets, stars at 10/20/30, a board of radius 300 at (960, 540).
/// </summary>
public class GameLoopTests : GameTest
{
    /// <summary>
    /// xUnit makes a new instance for each fact, so every test begins with the daily bonus off and
    /// a saved player name.
    /// </summary>
    public GameLoopTests()
    {
        MenuHandler.CanShowDailyBonus = false;
        PlayerPrefs.SetString("PlayerName", "Bob");
    }

    /// <summary>Into the menu and plays a level of the tab (its entry tapped first when given).</summary>
    static void Play(string tab = "LevelsTab", string entry = null, string playButton = "LevelPlayButton")
    {
        // The half-second wait sits between opening the menu and choosing the tab, and the 0.2 s
        // wait after the play tap comes before any test looks at the game scene.
        Do("tap PlayButton", "wait 0.5", "tap " + tab);
        if (entry != null)
            Do("tap " + entry);
        Do("tap " + playButton, "wait 0.2");
    }

    /// <summary>Touch aiming: press at (x, y), hold, release.</summary>
    static void Shoot(float x, float y, float hold = 0.3f)
    {
        // The shot is taken on release: the aiming test sees the bullet count drop from 3 to 2
        // only after release.
        Do("point " + x + " " + y, "press", "wait " + hold, "release");
    }

    static string Text(string name) { return Find<Text>(name).text; }
    /// <summary>
    /// The getter reads GameController.instance on each use, so after a restart it gives the data
    /// of whichever controller is current.
    /// </summary>
    static GameController.GamingData Data { get { return GameController.instance.gamingData; } }

    [Fact]
    public void HudShowsPanelsShotResultsWindBoosterAndPause()
    {
        Play();
        Assert.Equal("Game", SceneManager.GetActiveScene().name);
        Assert.True(Shown("BulletPanel") && Shown("ScorePanel"));
        Assert.False(Shown("KillPanel") || Shown("TimePanel") || Shown("BattlePanel") || Shown("Wind"));
        // (1060, 540) is 100 pixels right of the centre and scores 8; (100, 100) lies off the
        // board and shows MISS.
        Shoot(1060, 540);
        Assert.Equal("8X", Text("HitScore"));
        Assert.True(Printed("[audio] Eight"));
        Shoot(100, 100);
        Assert.Equal("MISS", Text("HitScore"));
        Do("tap PauseButton");
        Assert.True(Shown("PauseMenu"));

        // Level 3 has wind: the arrow and text at the start.
        ExampleHost.LevelList.GetGroup(0).GetLevel(2).Unlock();
        ExampleHost.Boot();
        Play("LevelsTab", "LevelGroup1/3");
        Assert.True(Shown("Wind"));
        Assert.StartsWith("Wind:", Text("WindText"));
    }

    [Fact]
    public void AimingOverlayAndInfoLabels()
    {
        Play();
        // The press is held without a release so the overlay can be checked mid-aim; the release
        // that follows fires at the centre for 12.
        Do("point 960 540", "press", "wait 0.5");
        var overlay = Find<UI_RedDotUI>("RedDotUI");
        Assert.Equal(ShootingPlayerController.PlayerGamingStatus.Aim, ShootingPlayerController.instance.gamingStatus);
        Assert.True(overlay.ui.activeSelf);
        Assert.InRange(overlay.slider.fillAmount, 0.4f, 0.7f);
        Assert.Equal("12Point", overlay.targetNameText.text);
        Do("release");
        Assert.False(overlay.ui.activeSelf);
        Assert.Equal("2", Text("BulletsLeft"));
        Assert.Equal("12", Text("Score"));
        Assert.Equal("0", Text("BestScore"));

        // Hunting level 3: kills and a time limit counting down.
        ExampleHost.HuntLevels.GetGroup(0).GetLevel(2).Unlock();
        ExampleHost.Boot();
        Play("HuntTab", "HuntEntries/3", "HuntPlayButton");
        Do("wait 2");
        Assert.Equal("Kill:0/2", Text("Kills"));
        Assert.Equal("28", Text("TimeLeft"));
        Do("point 700 500", "press", "wait 0.3");
        Assert.Equal("Deer", Find<UI_RedDotUI>("RedDotUI").targetNameText.text);
    }

    [Fact]
    public void PauseStopsTimeResumesAndGoesToMain()
    {
        Play();
        Assert.False(Printed("design PausePage"));
        Do("tap PauseButton");
        // Pausing sets the time scale to 0, and the pause page design line is printed only at this
        // point.
        Assert.Equal(0, Time.timeScale);
        Assert.True(Printed("design PausePage"));
        Do("tap ResumeButton");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("PauseMenu"));
        Do("tap PauseButton", "tap PauseMainButton", "wait 0.2");
        Assert.Equal("Level", SceneManager.GetActiveScene().name);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void LevelWonShowsStarsScoreRewardsAndNext()
    {
        Play();
        // The three centre shots make 36, which is over the 30 mark, so the level gives three
        // stars and shows 36/30; star icons are indexed from zero, so the shown sprite is
        // starLevelIcon[2].
        for (int i = 0; i < 3; i++)
            Shoot(960, 540);
        Assert.Equal(GameController.GameStatus.LevelComplete, GameController.instance.gameStatus);
        Assert.True(Shown("LevelComplete"));
        Assert.False(Shown("GameUI"));
        Assert.False(ShootingPlayerController.instance.enabled);
        Assert.Equal("36/30", Text("ResultScore"));
        Assert.Equal(3, Data.starLevel);
        Assert.Same(Find<UI_LevelCompleteUI>("LevelComplete").starLevelIcon[2], Find<UI_LevelCompleteUI>("LevelComplete").starLevelImage.sprite);
        Assert.Equal(1, PlayerPrefs.GetInt("LevelCompleteCount"));
        // The win pays 100 gold; the best score is read back through LoadData, which shows it was
        // saved.
        Assert.Equal(100, PlayerDataManager.inter.gold);
        GameLevel first = ExampleHost.LevelList.GetGroup(0).GetLevel(0);
        first.LoadData();
        Assert.Equal(36, first.bestScore);
        Do("tap NextButton", "wait 0.2");
        Assert.Equal("Level", SceneManager.GetActiveScene().name);
        Assert.Same(first.GetNextLevel(), GameController.gameLevelPrefab);
        Assert.True(GameController.gameLevelPrefab.isUnlock);
    }

    [Fact]
    public void EveryThirdWinReportsTheAchievementAcrossSceneLoads()
    {
        Play();
        // Restart reloads the scene between wins. Exactly one report after three wins means the
        // count survives scene loads and the first two wins do not report.
        for (int win = 0; win < 3; win++)
        {
            if (win > 0)
                Do("tap RestartButton", "wait 0.2");
            for (int i = 0; i < 3; i++)
                Shoot(960, 540);
        }
        Assert.Equal(1, EngineHost.Printed.Count(l => l.Contains("achievement YOUR_ACHIEVEMENT_ID ")));
    }

    // The battle rule: the higher ring wins each of three rounds.
    [Fact]
    public void BattleThreeRoundsAgainstTheAiShowTheResult()
    {
        PlayerPrefs.SetInt("Gold", 1000);
        Do("tap PlayButton", "wait 0.5", "tap BattleTab", "tap EasyButton", "wait 14");
        Assert.Equal("Battle", SceneManager.GetActiveScene().name);
        Assert.Equal("3", Text("RoundsLeft"));
        for (int i = 0; i < 3; i++)
        {
            Shoot(960, 540);
            // After each of the first two shots the turn passes to the AI; after the third the
            // rounds are over, so that check is skipped.
            Assert.True(ShootingPlayerController.instance.isAIControl || i == 2);
            Do("wait 1.5");
        }
        Assert.Equal(0, Data.roundLeft);
        // theirs is never raised because every opponent round is asserted as lost, so the text
        // must read mine:0. A tie at ring 12 is not a win for the player.
        int mine = 0, theirs = 0;
        for (int i = 0; i < 3; i++)
        {
            var m = GameController.mPlayer.GetRoundData(i);
            var o = GameController.oPlayer.GetRoundData(i);
            Assert.Equal(12, m.ring);
            Assert.InRange(o.ring, 1, 12);
            Assert.Equal(o.ring < 12, m.isWin);
            Assert.False(o.isWin);
            mine += m.isWin ? 1 : 0;
        }
        Assert.True(Shown("BattleResult"));
        Assert.Equal(mine + ":" + theirs, Find<UI_Game_BattleCompleteUI>("BattleResult").scoreText.text);
        Assert.Equal(mine > 0 ? 1 : 0, PlayerDataManager.inter.winCount);
        if (mine > 0)
            Assert.Equal("YOU WIN!", Find<UI_Game_BattleCompleteUI>("BattleResult").titleText.text);
    }

    [Fact]
    public void ReviveVideoGivesTwoShotsAndCloseShowsTheLoseScreen()
    {
        Play();
        // Three misses use all of level 1's bullets and open the revive panel with time stopped.
        for (int i = 0; i < 3; i++)
            Shoot(100, 100);
        Assert.True(Shown("RevivePanel"));
        Assert.Equal(0, Time.timeScale);
        // The video adds two bullets and resumes time; a centre shot afterwards still scores the
        // full 12.
        Do("tap ReviveVideoButton");
        Assert.True(Printed(Toast("2X bullets Added Successfully")));
        Assert.False(Shown("RevivePanel"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("2", Text("BulletsLeft"));
        Shoot(960, 540);
        Assert.Equal("12", Text("Score"));

        ExampleHost.Boot();
        Play();
        for (int i = 0; i < 3; i++)
            Shoot(100, 100);
        Do("tap ReviveCloseButton");
        Assert.True(Shown("LevelLose"));
        Assert.False(Shown("RevivePanel"));
    }

    [Fact]
    public void LevelLostOffersTheContinueOnceThenGameOver()
    {
        Play();
        for (int i = 0; i < 3; i++)
            Shoot(100, 100);
        // Closing the revive panel leads to the continue offer. Its video resumes play, and two
        // more misses then reach game over without a second offer.
        Do("tap ReviveCloseButton");
        Assert.True(Shown("ContinueOffer"));
        Assert.False(Shown("GameOver"));
        Do("tap WatchVideoButton");
        Assert.False(Shown("LevelLose"));
        Assert.True(Shown("GameUI"));
        Assert.Equal(GameController.GameStatus.Gaming, GameController.instance.gameStatus);
        Shoot(100, 100);
        Shoot(100, 100);
        Assert.True(Shown("GameOver"));
        Assert.False(Shown("ContinueOffer"));
        Do("tap LoseRestartButton", "wait 0.2");
        Assert.Equal("Game", SceneManager.GetActiveScene().name);
        Assert.Equal(0, Data.fireCount);
    }

    [Fact]
    public void StarsComeFromTheScore()
    {
        Play();
        // 100 pixels off centre scores 8 a shot. The total of 24 lies between the 20 and 30 marks,
        // so the level gets two stars, and these are saved.
        for (int i = 0; i < 3; i++)
            Shoot(1060, 540);
        Assert.Equal(24, Data.gameScore);
        Assert.Equal(2, Data.starLevel);
        GameLevel first = ExampleHost.LevelList.GetGroup(0).GetLevel(0);
        first.LoadData();
        Assert.Equal(2, first.starCount);
    }

    [Fact]
    public void OutOfBulletsBelowOneStarLoses()
    {
        Play();
        for (int i = 0; i < 3; i++)
            Shoot(960, 840 - 1);
        Assert.Equal(3, Data.gameScore);
        Assert.Equal(GameController.GameStatus.LevelLose, GameController.instance.gameStatus);
        Assert.True(Shown("RevivePanel"));
        Assert.False(Shown("LevelComplete"));
        Assert.Equal(0, PlayerDataManager.inter.gold);
    }

    [Fact]
    public void KillCountsOnlyTheFixedOrgan()
    {
        // Hunting level 2: one kill, on the head.
        ExampleHost.HuntLevels.GetGroup(0).GetLevel(1).Unlock();
        Play("HuntTab", "HuntEntries/2", "HuntPlayButton");
        // A heart hit lands but adds no kill; only the head counts toward the one kill. The miss
        // in between shows the alert without ending the level.
        Shoot(700, 480);
        Assert.Equal("Hit Heart", Text("HitScore"));
        Assert.Equal(0, Data.curKillCout);
        Shoot(100, 100);
        Assert.True(Find<UI_GameUI>("GameUI").alertUI.activeSelf);
        Shoot(790, 600);
        Assert.Equal("Hit Head", Text("HitScore"));
        Assert.Equal(1, Data.curKillCout);
        Assert.True(Shown("LevelComplete"));
        Assert.Equal("Kill:1/1", Text("ResultScore"));
    }

    [Fact]
    public void BoosterIsSpentAndApplied()
    {
        PlayerPrefs.SetInt("Booster_ScoreBouns", 1);
        PlayerPrefs.SetInt("Booster_MaxZoom", 1);
        Play();
        // The tap spends one booster from the saved count. Two centre shots that make 24 without
        // it give 36 with it.
        Do("tap ScoreBonusButton");
        Assert.Equal(0, PlayerPrefs.GetInt("Booster_ScoreBouns"));
        Shoot(960, 540);
        Shoot(960, 540);
        Assert.Equal(36, Data.gameScore);
        Do("tap ScoreBonusButton");
        Assert.False(GameController.instance.scoreBouns);
        // MaxZoom is tapped while the press is held; it sets getAimValue to 1 at once and spends
        // that booster too.
        Do("point 960 540", "press", "tap MaxZoomButton");
        Assert.Equal(1, ShootingPlayerController.instance.getAimValue);
        Assert.Equal(0, PlayerPrefs.GetInt("Booster_MaxZoom"));
    }

    [Fact]
    public void ButtonOperatingTypeAimsWithTheOnScreenButtons()
    {
        // The setting is made before Play so the level starts in Button mode. Five AimRight taps
        // between AimButton and FireButton move the aim to a spot that scores 8.
        GameSettingController.inter.gameOperatingType = GameOperatingType.Button;
        Play();
        Do("tap AimButton", "tap AimRight", "tap AimRight", "tap AimRight", "tap AimRight", "tap AimRight", "tap FireButton");
        Assert.Equal(8, Data.gameScore);
        Assert.Equal("8X", Text("HitScore"));
    }
}
