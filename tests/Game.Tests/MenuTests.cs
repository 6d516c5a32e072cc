/*
 * Drives the menu the way a player would, through typed tap, wait, type, set, key and call
 * commands, and checks what the scene, PlayerPrefs and static singletons show afterwards. Each
 * test begins on the start screen booted by the base class and reaches the menu through ToMenu.
 * ToMenu can boot again partway through a test and still keep the PlayerPrefs set before it. The
 * last tests call the level, stage and item objects directly to pin the rules the menu rests on:
 * unlocking, best results, stage from wins, time strings and saved item unlocks.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The menu's jobs, each from the start screen through typed commands, and the rules of
/// levels, battle stages and items.
/// </summary>
public class MenuTests : GameTest
{
    /// <summary>
    /// CanShowDailyBonus is static and outlives a test, so it is cleared here. A test that wants
    /// the daily bonus on its first visit sets it true before calling ToMenu.
    /// </summary>
    public MenuTests()
    {
        // Set by any earlier game scene (GamePlayManager.Start).
        MenuHandler.CanShowDailyBonus = false;
    }

    /// <summary>From the start screen (booted again unless shown) into the menu, with a name saved unless name is null.</summary>
    static void ToMenu(string name = "Bob")
    {
        // The name is written before any boot so the menu reads it on start. With null nothing is
        // written, and on fresh data the name canvas opens.
        if (name != null)
            PlayerPrefs.SetString("PlayerName", name);
        // A test that has moved to another scene boots again. PlayerPrefs written earlier survive
        // this, as the second half of the first test relies on.
        if (SceneManager.GetActiveScene().name != "Start")
            ExampleHost.Boot();
        // The half second lets the change to the Level scene finish before the caller asserts.
        Do("tap PlayButton", "wait 0.5");
    }

    static string Label(string name)
    {
        // Reads the first Text below the named object, such as the price label of an item or the
        // caption of a button.
        return ExampleHost.Find(name).GetComponentInChildren<Text>().text;
    }

    static string Tip()
    {
        // The tip text can still be read after the Tips object has been hidden.
        return Find<UI_TipsUI>("Tips").tipText.text;
    }

    [Fact]
    public void StartScreenOpensTheMenuWithNameCanvasWelcomeBonusAndMusic()
    {
        ToMenu(null);
        Assert.Equal("Level", SceneManager.GetActiveScene().name);
        Assert.Equal(0, PlayerPrefs.GetInt("UnlockEveryThing"));
        // The daily-bonus flag is written on the first visit even though the dialog itself stays
        // hidden.
        Assert.True(PlayerPrefs.HasKey("OnlyOnceDailyBonus"));
        Assert.True(Shown("NameCanvas"));
        Assert.True(Shown("WelcomeBonus"));
        Assert.False(Shown("DailyBonus"));
        Assert.True(Printed("[audio] MenuBg"));

        // A saved name and avatar, a claimed welcome bonus, a daily bonus claimed 25 hours ago.
        PlayerPrefs.SetInt("WelcomeBonus", 1);
        PlayerPrefs.SetInt("AvatarNo", 4);
        // Twenty-five hours is more than a day, so the daily bonus opens on the next visit.
        PlayerPrefs.SetString("DailyBonusTime", DateTime.Now.AddHours(-25).ToString());
        ToMenu("Ann");
        Assert.False(Shown("NameCanvas"));
        Assert.Equal("Ann", Find<Text>("PlayerName").text);
        Assert.False(Shown("WelcomeBonus"));
        Assert.True(Shown("DailyBonus"));
        // AvatarNo counts from zero and sprite names from one, so 4 shows Avatar5.
        Assert.Equal("Avatar5", Find<Image>("MainAvatar").sprite.name);
    }

    [Fact]
    public void DailyBonusOpensOnceAfterTheFirstGame()
    {
        // Set as after a finished game scene, so the dialog opens and OnlyOnceDailyBonus becomes
        // 1. The second visit, after the dialog is closed, shows nothing.
        MenuHandler.CanShowDailyBonus = true;
        ToMenu();
        Assert.True(Shown("DailyBonus"));
        Assert.Equal(1, PlayerPrefs.GetInt("OnlyOnceDailyBonus"));
        Do("tap DailyCloseButton");
        ToMenu();
        Assert.False(Shown("DailyBonus"));
    }

    [Fact]
    public void NameCanvasSavesAvatarAndChecksTheNameLength()
    {
        ToMenu(null);
        Do("tap Avatar3");
        // Tapping Avatar3 saves 2, because object names count from one and the saved number from
        // zero. Only the tapped avatar shows its Selected mark.
        Assert.Equal(2, PlayerPrefs.GetInt("AvatarNo"));
        Assert.True(Shown("Avatar3/Selected"));
        Assert.False(Shown("Avatar4/Selected"));

        // Two spaces count as no characters, so the name is refused and a tip shows.
        Do("type NameInput  ", "tap OkButton");
        Assert.Equal("Please Enter Atleast One Character..", Tip());
        Assert.True(Shown("Tips"));
        // Eleven characters is one over the ten allowed, so the name canvas stays open.
        Do("type NameInput ElevenChars", "tap OkButton");
        Assert.Equal("10 Characters Only..", Tip());
        Assert.True(Shown("NameCanvas"));
        // After 2.5 seconds the tip has hidden itself.
        Do("wait 2.5");
        Assert.False(Shown("Tips"));

        Do("type NameInput Robin", "tap OkButton");
        Assert.Equal("Robin", PlayerPrefs.GetString("PlayerName"));
        Assert.Equal("Robin", Find<Text>("PlayerName").text);
        Assert.False(Shown("NameCanvas"));
    }

    [Fact]
    public void WelcomeAndDailyBonusGiveGold()
    {
        ToMenu();
        // Space in the menu keeps the saved data.
        Do("tap ClaimButton", "key Space");
        // The welcome bonus adds 1000 gold to the zero of fresh data and is not offered again.
        Assert.Equal(1000, PlayerDataManager.inter.gold);
        Assert.False(Shown("WelcomeBonus"));
        ToMenu();
        Assert.False(Shown("WelcomeBonus"));

        // Two days are already claimed and the last claim was 24.5 hours ago. Day 1 is disabled,
        // and day 3 is the next to claim: it adds 1500 gold and raises the count to 3.
        PlayerPrefs.SetInt("DailyBonusClaim", 2);
        PlayerPrefs.SetString("DailyBonusTime", DateTime.Now.AddHours(-24.5).ToString());
        ToMenu();
        Assert.True(Shown("DailyBonus"));
        Assert.False(Find<Button>("Day1").interactable);
        Do("tap Day3");
        Assert.Equal(1000 + 1500, PlayerDataManager.inter.gold);
        Assert.Equal(3, PlayerPrefs.GetInt("DailyBonusClaim"));
        Assert.False(Shown("DailyBonus"));
    }

    [Fact]
    public void SettingsPopupFlipsSoundAndOpensPages()
    {
        ToMenu();
        Do("tap SettingsButton", "tap VolumeButton");
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        // Turning the volume off writes Sound as 0 and sets the static soundOff flag. The next
        // visit follows it: no audio lines are printed and the theme music is disabled.
        Assert.True(Cyvotor_AudioManager.soundOff);
        ToMenu();
        Assert.DoesNotContain(EngineHost.Printed, l => l.Contains("[audio]"));
        Assert.False(Find<AudioSource>("ThemeMusic").enabled);

        Do("tap SettingsButton", "tap PrivacyButton", "tap SettingsMoreGamesButton");
        Assert.True(Printed("[url] http://studio.example/privacypolicy.html"));
        // Exactly two links open: the privacy page and the more-games page.
        Assert.Equal(2, EngineHost.Printed.Count(l => l.StartsWith("[url]")));
    }

    [Fact]
    public void TabsShowOnePanelAndTheTopBarOpensStoreAndSettings()
    {
        PlayerPrefs.SetInt("Gold", 1234);
        ToMenu();
        Do("tap ArsenalTab");
        Assert.Equal("Upgrades", Find<Text>("Heading").text);
        Assert.True(UI_ArsenalManagerUI.instance.gameObject.activeSelf);
        Assert.False(UI_BattleUI.instance.gameObject.activeSelf);
        UI_ButtonTab[] tabs = Find<UI_ButtonTabGroup>("Tabs").buttons;
        // The selected tab is 360 wide, twice the 180 of the others.
        Assert.Equal(360, tabs[3].GetComponent<RectTransform>().sizeDelta.x, 3);
        Assert.Equal(180, tabs[0].GetComponent<RectTransform>().sizeDelta.x, 3);
        foreach (var (tab, heading) in new[] { ("LevelsTab", "Levels"), ("HuntTab", "Hunting"), ("BattleTab", "Multiplayer") })
        {
            Do("tap " + tab);
            Assert.Equal(heading, Find<Text>("Heading").text);
        }

        // Gold shows the 1234 saved before the menu opened, and the shown level starts at 1.
        Assert.Equal("1234", Find<UI_MainTopUI>("TopBar").goldText.text);
        Assert.Equal("1", Find<UI_MainTopUI>("TopBar").levelText.text);
        // The coins button switches to the store page. Game settings stay closed until their own
        // button is tapped.
        Do("tap MoreCoinsButton");
        Assert.Equal("Store", Find<Text>("Heading").text);
        Assert.True(UI_StoreManagerUI.instance.gameObject.activeSelf);
        Assert.False(Shown("GameSettings"));
        Do("tap GameSettingsButton");
        Assert.True(Shown("GameSettings"));
    }

    [Fact]
    public void LevelListShowsLocksStarsAndPlaysTheSelectedLevel()
    {
        GameLevel first = ExampleHost.LevelList.GetGroup(0).GetLevel(0);
        // Saving 25 points with two stars on the first level unlocks the second before the menu
        // opens.
        first.SaveResult(25, 2);
        ToMenu();
        Do("tap LevelsTab");
        Transform group1 = ExampleHost.Find("LevelGroup1").transform;
        Assert.Equal(3, group1.childCount);
        var icon1 = group1.GetChild(0).GetComponent<UI_GameLevel_LevelIcon>();
        var icon3 = group1.GetChild(2).GetComponent<UI_GameLevel_LevelIcon>();
        Assert.Equal("1", Label("LevelGroup1/1"));
        // Star marks count from zero: two stars light stars[0] and stars[1] and leave stars[2]
        // off.
        Assert.True(icon1.stars[1].activeSelf);
        Assert.False(icon1.stars[2].activeSelf);
        Assert.True(icon3.lockUI.activeSelf);
        // With level 1 played, the list selects level 2 at first.
        Assert.Equal("Level:2", Find<Text>("levelName").text);
        Assert.Equal("14", Find<Text>("starScoreText1").text);

        // Tapping the locked third level leaves the selection on level 2.
        Do("tap LevelGroup1/3");
        Assert.Equal("Level:2", Find<Text>("levelName").text);
        Do("tap LevelGroup1/1");
        Assert.Equal("Level:1", Find<Text>("levelName").text);
        Do("tap LevelPlayButton");
        // The chosen level is handed on through the static gameLevelPrefab before the Game scene
        // loads.
        Assert.Same(first, GameController.gameLevelPrefab);
        Assert.Equal("Game", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void DiscountPopupOpensOnFirstAndEveryThirdEnable()
    {
        // The stand-in server offers the discount.
        ToMenu();
        Assert.True(Shown("DiscountPopup"));
        Do("tap DiscountCloseButton", "tap StoreTab");
        // After the first visit, three more visits to the levels page open the popup only once,
        // which matches "every third enable". Once UnlockEveryThing is 1 it stays shut.
        int opened = 0;
        for (int i = 0; i < 3; i++)
        {
            Do("tap LevelsTab");
            opened += Shown("DiscountPopup") ? 1 : 0;
            Do("tap DiscountCloseButton", "tap StoreTab");
        }
        Assert.Equal(1, opened);
        PlayerPrefs.SetInt("UnlockEveryThing", 1);
        for (int i = 0; i < 3; i++)
            Do("tap LevelsTab", "tap StoreTab");
        Assert.False(Shown("DiscountPopup"));
    }

    [Fact]
    public void HuntingShowsGroupsEntriesLockAndPlays()
    {
        ToMenu();
        Do("tap HuntTab");
        // There are two hunting groups. The second entry of the first group needs level 1
        // unlocked, so its lock shows, its play button hides and its kill text becomes Head Kill.
        Assert.Equal(2, ExampleHost.Find("HuntGroups").transform.childCount);
        Assert.Equal("Level:1", Find<UI_HuntUI>("Hunt").levelText.text);
        Assert.Equal("Kill", Find<Text>("killText").text);
        Do("tap HuntEntries/2");
        Assert.Equal("Need to unlock the 1th Level", Find<Text>("lockText").text);
        Assert.Equal("Head Kill", Find<Text>("killText").text);
        Assert.True(Find<UI_HuntUI>("Hunt").lockUI.activeSelf);
        Assert.False(Shown("HuntPlayButton"));
        Do("tap HuntGroups/2");
        // Switching to the second group rewrites the first entry to show level 4 and its animals.
        UI_Hunt_LevelUI entry = ExampleHost.Find("HuntEntries/1").GetComponent<UI_Hunt_LevelUI>();
        Assert.Equal("Level:4", entry.levelText.text);
        // Level 1 showed one animal in this entry; level 4 shows three again.
        Assert.True(entry.AnimalImageObj.transform.GetChild(2).gameObject.activeSelf);
        Assert.False(entry.AnimalImageObj.transform.GetChild(3).gameObject.activeSelf);
        // The play button loads the Hunt scene with the first hunting level set as the static
        // gameLevelPrefab.
        Do("tap HuntGroups/1", "tap HuntEntries/1", "tap HuntPlayButton");
        Assert.Equal("Hunt", SceneManager.GetActiveScene().name);
        Assert.Same(ExampleHost.HuntLevels.GetGroup(0).GetLevel(0), GameController.gameLevelPrefab);
    }

    [Fact]
    public void UnlockAllLevelsUnlocksTheHuntingAndListLevels()
    {
        ToMenu();
        // The call command invokes UnlockAllLevels on the Canvas object by name. Afterwards every
        // level in both managers must be unlocked.
        Do("call Canvas UnlockAllLevels");
        foreach (GameLevelManager manager in new[] { ExampleHost.HuntLevels, ExampleHost.LevelList })
            for (int g = 0; g < manager.groupCount; g++)
                for (int l = 0; l < manager.GetGroup(g).levelCount; l++)
                    Assert.True(manager.GetGroup(g).GetLevel(l).isUnlock);
    }

    [Fact]
    public void UpgradesBuyUnlockAndSelectItems()
    {
        // With 600 gold, the third gun is refused and no gold is taken. The second costs 500 and
        // leaves 100.
        PlayerPrefs.SetInt("Gold", 600);
        ToMenu();
        Do("tap ArsenalTab");
        Assert.Equal("GUNS", Find<Text>("pageNameText").text);
        Assert.Equal("500", Label("ArsenalItems/2"));
        Do("tap ArsenalItems/3", "tap BuyItemButton");
        Assert.Equal("Not enough gold!", Tip());
        Assert.Equal(600, PlayerDataManager.inter.gold);

        Do("tap ArsenalItems/2");
        Assert.Equal("+15% in game!", Find<Text>("propertyValueText").text);
        Do("tap BuyItemButton");
        Assert.Equal(100, PlayerDataManager.inter.gold);
        // A bought item's price label empties, and its unlock is saved under a PlayerPrefs key
        // built from the gun's name.
        Assert.Equal("", Label("ArsenalItems/2"));
        Assert.Equal(1, PlayerPrefs.GetInt("ShootingGun_Gun2_Unlock"));
        Do("tap SelectItemButton");
        Assert.Equal("Equipped", Label("SelectItemButton"));
        // Selecting equips the second gun, Guns[1], through the static gunPrefab.
        Assert.Same(ExampleHost.Guns[1], GameController.gunPrefab);

        Do("tap RedDotsPageButton");
        Assert.Equal("RED DOTS", Find<Text>("pageNameText").text);
        Assert.Equal("400", Label("ArsenalItems/2"));

        // Clearing gunPrefab and reopening the menu shows that the equipped gun is loaded again
        // from saved data.
        GameController.gunPrefab = null;
        ToMenu();
        Assert.Same(ExampleHost.Guns[1], GameController.gunPrefab);
    }

    [Fact]
    public void MultiplayerTakesTheFeeAndMatchesIntoTheBattle()
    {
        // Four wins fall in the Silver stage, which StageFromWins also expects.
        PlayerPrefs.SetInt("WinCount", 4);
        ToMenu();
        Do("tap BattleTab");
        Assert.Equal("Silver", Find<Text>("stageName").text);
        Assert.Equal("Silver", Find<Image>("stageImage").sprite.name);
        // With zero gold, Easy is refused with a toast.
        Do("tap EasyButton");
        Assert.True(Printed(Toast("No Enough Gold")));

        // Medium takes 2000 of the 2500 gold and sets MultiplayerMode to 2. Half a second in, the
        // match timer reads at most five seconds.
        PlayerDataManager.inter.gold = 2500;
        Do("tap MediumButton", "wait 0.5");
        Assert.Equal(500, PlayerDataManager.inter.gold);
        Assert.Equal(2, MultiPlayerSetUp.MultiplayerMode);
        Assert.Matches("^00:0[0-5]$", Find<Text>("matchTimeText").text);
        Assert.Equal("Bob", Find<Text>("mPlayerName").text);
        // After about six seconds the opponent shows as the AI name, and about seven seconds more
        // load the Battle scene.
        Do("wait 6.2");
        Assert.Equal(ShootingPlayer.AiName, Find<Text>("oPlayerName").text);
        Assert.Equal(ShootingPlayer.AiName, Find<PlayerBoard>("PlayerBoard").O_PlayerTxt.text);
        Do("wait 7");
        Assert.Equal("Battle", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void MultiplayerCancelStopsTheMatch()
    {
        PlayerPrefs.SetInt("Gold", 2000);
        ToMenu();
        // Cancelling while matching puts the status back to Wait, and ten seconds later the menu
        // scene is still loaded.
        Do("tap BattleTab", "tap EasyButton", "wait 0.2", "tap CancelMatchButton", "wait 10");
        Assert.Equal(UI_BattleUI.BattleStatus.Wait, UI_BattleUI.instance.status);
        Assert.Equal("Level", SceneManager.GetActiveScene().name);

        // Matched, with the scene load queued once; cancel drops it.
        ToMenu();
        // At 7.3 seconds the match is found: the status is InitData and a single Delay invoke is
        // queued for the scene load.
        Do("tap BattleTab", "tap EasyButton", "wait 7.3");
        Assert.Equal(UI_BattleUI.BattleStatus.InitData, UI_BattleUI.instance.status);
        Assert.Single(EngineHost.invokes, i => i.m == "Delay");
        // Cancelling removes that queued load, so the Battle scene never opens.
        Do("tap CancelMatchButton", "wait 10");
        Assert.Equal("Level", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void StoreTabBuysCoinPacksWithMoneyAndBoostersWithGold()
    {
        PlayerPrefs.SetInt("Gold", 250);
        ToMenu();
        Do("tap StoreTab");
        // The store has eight items. The first sells 500 coins for money, which only prints a
        // billing request and leaves gold at 250.
        Assert.Equal(8, ExampleHost.Find("StoreItems").transform.childCount);
        Assert.Equal("500 Coins", ExampleHost.Find("StoreItems/1").GetComponent<UI_Store_ItemUI>().itemName.text);
        Do("tap StoreItems/1/buyButton");
        Assert.True(Printed("[billing] purchase coins_500"));
        Assert.Equal(250, PlayerDataManager.inter.gold);

        // The sixth item costs 200 gold and adds three ClearWind boosters. The seventh costs more
        // than the 50 left, so no MaxZoom booster is added.
        Do("tap StoreItems/6/buyButton");
        Assert.Equal(50, PlayerDataManager.inter.gold);
        Assert.Equal(3, PlayerPrefs.GetInt("Booster_ClearWind"));
        Do("tap StoreItems/7/buyButton");
        Assert.Equal("Not enough gold!", Tip());
        Assert.Equal(0, PlayerPrefs.GetInt("Booster_MaxZoom"));
    }

    [Fact]
    public void GameSettingsSaveOperatingTypeSoundAndMusic()
    {
        ToMenu();
        // Option 1 of the operating dropdown selects Button control. It is saved and shown again
        // after the menu reopens.
        Do("tap GameSettingsButton", "set OperatingDropdown 1");
        Assert.Equal(GameOperatingType.Button, GameSettingController.inter.gameOperatingType);
        Do("set SoundToggle false");
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        // Music off mutes the background source. Turning both back on unmutes it and writes Sound
        // as 1.
        Do("set MusicToggle false");
        Assert.True(SoundManager.instance.BgAS.mute);
        Do("set MusicToggle true", "set SoundToggle true");
        Assert.False(SoundManager.instance.BgAS.mute);
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Do("tap GameSettingsCloseButton");
        Assert.False(Shown("GameSettings"));

        ToMenu();
        Assert.Equal(1, Find<Dropdown>("OperatingDropdown").value);
    }

    [Fact]
    public void StageRankingShowsFiftyRows()
    {
        ToMenu();
        Do("tap BattleTab", "tap RankingButton");
        Transform rows = Find<UI_StageRankingUI>("Ranking").itemRoot;
        // There are fifty rows, ordered from the best: the first is Master with 48 stars and the
        // last is Gold with 4.
        Assert.Equal(50, rows.childCount);
        var first = rows.GetChild(0).GetComponent<UI_StageRanking_ItemUI>();
        var last = rows.GetChild(49).GetComponent<UI_StageRanking_ItemUI>();
        Assert.Equal("NO.1", first.rankText.text);
        Assert.Equal("Master", first.stageText.text);
        Assert.Equal("X48", first.starCountText.text);
        Assert.Equal("Gold", last.stageText.text);
        Assert.Equal("X4", last.starCountText.text);
    }

    // Rules
    [Fact]
    public void LevelUnlockStarsAndNextLevel()
    {
        GameLevelManager levels = ExampleHost.LevelList;
        GameLevel l1 = levels.GetGroup(0).GetLevel(0), l2 = levels.GetGroup(0).GetLevel(1);
        GameLevel l3 = levels.GetGroup(0).GetLevel(2), l4 = levels.GetGroup(1).GetLevel(0);
        l1.LoadData();
        l2.LoadData();
        Assert.True(l1.isUnlock);
        Assert.False(l2.isUnlock);
        // A fresh first level is unlocked and the second is locked.
        Assert.Equal(30, l1.GetStarScore(3));

        // A worse second result, 12 points with one star, keeps the best of 25 and two stars.
        // Saving a result unlocks the next level.
        l1.SaveResult(25, 2);
        l1.SaveResult(12, 1);
        Assert.Equal(25, l1.bestScore);
        Assert.Equal(2, l1.starCount);
        l2.LoadData();
        Assert.True(l2.isUnlock);

        l3.LoadData();
        Assert.False(l3.isUnlock);
        // Unlock writes GameLevel_0_2_Unlock, for group 0 and level index 2, which LoadData reads
        // back.
        l3.Unlock();
        l3.LoadData();
        Assert.True(l3.isUnlock);
        Assert.Equal(1, PlayerPrefs.GetInt("GameLevel_0_2_Unlock"));

        // GetNextLevel crosses groups: the last level of group 0 leads to the first of group 1,
        // and index 2 of group 1 returns null.
        Assert.Same(l2, l1.GetNextLevel());
        Assert.Same(l4, l3.GetNextLevel());
        Assert.Null(levels.GetGroup(1).GetLevel(2).GetNextLevel());
    }

    [Fact]
    public void StageFromWins()
    {
        BattleStageManager stages = ExampleHost.BattleStages;
        // Each tuple is wins, expected stage and wins within that stage. Bronze starts at 0,
        // Silver at 3, Gold at 7 so 11 gives 4, and Master at 12 so 20 gives 8.
        foreach (var (wins, stage, count) in new[] { (0, "Bronze", 0), (2, "Bronze", 2), (3, "Silver", 0), (11, "Gold", 4), (12, "Master", 0), (20, "Master", 8) })
        {
            int c = -1;
            Assert.Equal(stage, stages.GetStage(wins, ref c).name);
            Assert.Equal(count, c);
        }
        // The second argument is the number of fields: 3725 seconds is 1 hour, 2 minutes and 5
        // seconds.
        Assert.Equal("00:03", Cyvotor_Tools.TimeString(3, 2));
        Assert.Equal("01:02:05", Cyvotor_Tools.TimeString(3725, 3));
    }

    [Fact]
    public void ItemUnlockIsSaved()
    {
        // The first gun starts unlocked and the third starts locked.
        ShootingGun free = ExampleHost.Guns[0], paid = ExampleHost.Guns[2];
        free.Load();
        paid.Load();
        Assert.True(free.isUnlock);
        Assert.False(paid.isUnlock);
        paid.Unlock();
        // Clearing the flag before Load shows the unlock comes back from PlayerPrefs, not from the
        // object.
        paid.isUnlock = false;
        paid.Load();
        Assert.True(paid.isUnlock);
        Assert.Equal(1, PlayerPrefs.GetInt("ShootingGun_Gun3_Unlock"));
    }
}
