/*
 * Checks the services behind the menu by reading the lines the engine host prints for each call:
 * ads, billing, analytics, play-games, toasts, links, server data, saved player data and
 * subscription benefits. The job tests come first, some driven by taps and some by calling
 * PluginManager and other singletons directly. The Rule tests then pin what each service must
 * refuse. Dispose resets the shared static flag and the server-data variable. Restart boots again
 * with a chosen network state and keeps the GameData file that SaveSubscriber writes.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

/// <summary>Menu services: one test per job, then the rules they rest on.</summary>
public class ServicesTests : GameTest, IDisposable
{
    /// <summary>
    /// xUnit calls Dispose after each test. PayNextPurchases and GAME_SERVER_DATA outlive one test,
    /// so they go back to unpaid purchases and the default server data.
    /// </summary>
    public void Dispose()
    {
        BillingStore.PayNextPurchases = false;
        Environment.SetEnvironmentVariable("GAME_SERVER_DATA", null);
    }

    static void ToMenu()
    {
        // The assert fails early if the Level scene has not loaded within the short wait.
        Do("tap PlayButton", "wait 0.2");
        Assert.Equal("Level", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    static int IndexOf(string text)
    {
        // Returns a position in the print log, or -1 if the text is absent, so tests can check the
        // order of two lines.
        return EngineHost.Printed.FindIndex(line => line.Contains(text));
    }

    /// <summary>Saves GameData as a subscriber of the given type with the given expiry.</summary>
    static void SaveSubscriber(int type, DateTime expiry, string lastBenefit)
    {
        // The expiry is stored as a JSON string of JsonDateTime inside the GameData JSON, the same
        // form the benefit date takes.
        GameData data = new GameData
        {
            IsSubscription50Purchased = true,
            SubscriptionType = type,
            SubScriptionExpiryDate = JsonUtility.ToJson((GameData.JsonDateTime)expiry),
            lastBenfitGivenDate = lastBenefit
        };
        File.WriteAllText(GameConstants_CaltaVo.LocalGameDataPath, JsonUtility.ToJson(data));
    }

    /// <summary>Starts again as ExampleHost.Boot does, with the device offline or online (Reset sets online).</summary>
    static void Restart(bool offline)
    {
        // Reset puts the device online, so offline is set after it and before the Start scene
        // loads, for that scene's start-up to see.
        EngineHost.Reset();
        if (offline)
            Application.internetReachability = NetworkReachability.NotReachable;
        ExampleHost.RegisterScenes();
        EngineHost.LoadScene("Start");
        // A fifth of a second of frames lets start-up code run, including the subscription check.
        EngineHost.Run(0.2f);
    }

    [Fact]
    public void FreeCashVideoAdds500GoldAndCountsTheVideo()
    {
        ToMenu();
        int gold = PlayerDataManager.inter.gold;
        // The log is cleared first so the order check below sees only this video's lines.
        EngineHost.Printed.Clear();
        Do("tap FreeCashButton");
        Assert.Equal(gold + 500, PlayerDataManager.inter.gold);
        Assert.True(Printed("[ad] rewarded video finished"));
        int added = IndexOf(Toast("500 Gold Added Successfully"));
        // The gold toast must be printed before the Rewarded toast.
        Assert.True(added >= 0 && added < IndexOf(Toast("Rewarded")));
        // One video is counted for the day, and the info counter then reads 9.
        Assert.Equal(1, PlayerDataManager.inter.playerNewDayData.videoGetGold);
        Assert.Equal("9", Find<UI_ShowVideoBounsInfo>("FreeCashInfo").countText.text);
    }

    [Fact]
    public void PricesAreWrittenAndBuyButtonsRequestTheProducts()
    {
        ToMenu();
        Do("tap StoreButton");
        StoreHandler store = Find<StoreHandler>("StorePopup");
        Assert.Equal("$2.99", store.NoAdsTxt.text);
        Assert.Equal("$3.99", store.UnlockAllLevelsTxt.text);
        Assert.Equal("$3.99", store.UnlockAllGuns.text);
        Assert.Equal("$7.99", store.UnlockAllUpGrades.text);
        // The discount popup is activated by hand so its handler writes its prices: $7.99 old and
        // $3.99 new.
        EngineHost.Find("DiscountPopup").SetActive(true);
        DiscountHandler discount = Find<DiscountHandler>("DiscountPopup");
        Assert.Equal("$7.99", discount.OldCost.text);
        Assert.Equal("$3.99", discount.NewText.text);
        Do("tap UnlockGunsButton");
        Assert.Equal("$3.99", Find<UnlockAllLevelsAndGuns>("UnlockGunsPopup").AmountText.text);

        EngineHost.Printed.Clear();
        // Six buy buttons are tapped with purchases left unpaid. Each prints a failed billing line
        // and one failed toast, and the discount button requests its product at $3.99.
        Do("tap BuyNoAds", "tap BuyAllLevels", "tap BuyAllGuns", "tap BuyAllUpgrades", "tap DiscountBuyButton", "tap UnlockGunsPopupBuy");
        Assert.Equal(6, EngineHost.Printed.Count(l => l.Contains("[billing] purchase") && l.Contains("failed")));
        Assert.Equal(6, EngineHost.Printed.Count(l => l.EndsWith(Toast("Purchase Failed"))));
        Assert.True(Printed("[billing] purchase unlock_everything_discount $3.99"));
    }

    [Fact]
    public void PaidPurchasesReachRestorePurchasesAndBothAnalytics()
    {
        ToMenu();
        // From here purchases succeed. The 500-coin product adds 4000 gold and reaches both
        // GameAnalytics and the Answers purchase event.
        BillingStore.PayNextPurchases = true;
        int gold = PlayerDataManager.inter.gold;
        EngineHost.Printed.Clear();
        PluginManager.Instance.PurchaseProduct((int)keyConstant_Caltavo.productName.Coins_500, PluginManager.InAppPriceType.Normal);
        Assert.Equal(gold + 4000, PlayerDataManager.inter.gold);
        Assert.True(Printed("[gameanalytics] business coins_500"));
        Assert.True(Printed("Answers.getInstance().logPurchase(com.crashlytics.android.answers.PurchaseEvent)"));
        Assert.True(Printed("PurchaseEvent.putItemId(coins_500)"));

        Do("tap StoreButton", "tap BuyNoAds");
        // After No Ads is bought, the level-completed interstitial prints no ad line.
        Assert.True(GameDataHandler.Instance.GameData.NoadsPurchased);
        EngineHost.Printed.Clear();
        PluginManager.Instance.ShowLevelCompletedInterstitialAd();
        Assert.False(Printed("[ad]"));

        // Each unlock purchase writes its PlayerPrefs flag and unlocks every gun or every level.
        // The full unlock also prints its business event, and the saved GameData file keeps
        // NoadsPurchased.
        Do("tap BuyAllGuns");
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockAllGunsRedDotsOnly"));
        foreach (UI_ArsenalManagerUI.ItemData gun in UI_ArsenalManagerUI.instance.gunDatas)
            Assert.True(gun.itemPrefab.GetComponent<ShootingGun>().isUnlock);
        Do("tap BuyAllLevels");
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockAllLevelsOnly"));
        GameLevelManager levels = UI_GameLevelListUI.instance.levelManager;
        for (int g = 0; g < levels.groupCount; g++)
            for (int l = 0; l < levels.GetGroup(g).levelCount; l++)
                Assert.True(levels.GetGroup(g).GetLevel(l).isUnlock);
        Do("tap BuyAllUpgrades");
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockEveryThing"));
        Assert.True(Printed("[gameanalytics] business unlock_everything"));
        Assert.True(JsonUtility.FromJson<GameData>(File.ReadAllText(GameConstants_CaltaVo.LocalGameDataPath)).NoadsPurchased);
    }

    [Fact]
    public void PagesReachBothAnalyticsServices()
    {
        ToMenu();
        EngineHost.Printed.Clear();
        // Opening a page sends a GameAnalytics design event and an Answers custom event.
        Do("tap HuntTab");
        Assert.True(Printed("[gameanalytics] design HuntPage"));
        Assert.True(Printed("[java] new com.crashlytics.android.answers.CustomEvent(HuntPage)"));
        Assert.True(Printed("[java] com.crashlytics.android.answers.Answers.getInstance().logCustom(com.crashlytics.android.answers.CustomEvent)"));

        EngineHost.Printed.Clear();
        // A page sent with a value goes out as a custom attribute and as a design event carrying
        // that value.
        PluginManager.Instance.SetReachedPage(AnalyticsHandler_CaltaVo.Page.Level_Completed_Levels, 4);
        Assert.True(Printed("putCustomAttribute(Level_Completed_Levels, 4)"));
        Assert.True(Printed("logCustom("));
        Assert.True(Printed("[gameanalytics] design Level_Completed_Levels = 4"));
    }

    [Fact]
    public void AchievementsAndLeaderboardGoThroughSignIn()
    {
        // Sign-in happens during the boot in the base constructor, so it is checked before the
        // menu opens.
        Assert.True(Printed("[playgames] sign in"));
        Assert.True(GooglePlayGamesHandler.Instance.isSignIn);
        ToMenu();
        EngineHost.Printed.Clear();
        Do("tap AchievementsButton", "tap LeaderboardButton");
        Assert.True(Printed("[playgames] show achievements"));
        Assert.True(Printed("[playgames] show leaderboards"));
        // A direct achievement unlock reports progress 100, and a score goes to the named
        // leaderboard.
        PluginManager.Instance.UnlockAchievment("ACHIEVEMENT_ID_1");
        PluginManager.Instance.PushScoreToLeaderboard("YOUR_LEADERBOARD_ID", 1234);
        Assert.True(Printed("[playgames] achievement ACHIEVEMENT_ID_1 progress 100"));
        Assert.True(Printed("[playgames] score 1234 to leaderboard YOUR_LEADERBOARD_ID"));
    }

    [Fact]
    public void OfflineSubscriberGetsTheDailyBenefitAtStart()
    {
        // This is a monthly subscriber ten days from expiry whose last benefit was yesterday. An
        // offline start gives the benefit, shows a notification and saves today as the benefit
        // date.
        SaveSubscriber(BridgeManager_Caltavo.Monthly, DateTime.Now.AddDays(10), JsonUtility.ToJson((GameData.JsonDateTime)DateTime.Now.AddDays(-1)));
        Restart(true);
        Assert.True(Printed(Toast("Subcription Benifit Given Successfully")));
        Assert.True(Printed("[notification]"));
        GameData saved = JsonUtility.FromJson<GameData>(File.ReadAllText(GameConstants_CaltaVo.LocalGameDataPath));
        Assert.Equal(DateTime.Now.Date, ((DateTime)JsonUtility.FromJson<GameData.JsonDateTime>(saved.lastBenfitGivenDate)).Date);

        // The next start reads it back, and gives nothing more the same day.
        Restart(true);
        // The benefit date saved above is read back unchanged.
        Assert.Equal(saved.lastBenfitGivenDate, GameDataHandler.Instance.GameData.lastBenfitGivenDate);
        Assert.False(Printed("Benifit Given"));
    }

    [Fact]
    public void ToastsReachTheBridgeAndLinksOpen()
    {
        EngineHost.Printed.Clear();
        // The printed Java call carries the android.widget prefix; the Toast helper leaves it off
        // and still matches by Contains.
        PluginManager.Instance.ShowToast("Hello there");
        Assert.True(Printed("[java] android.widget.Toast.makeText(com.unity3d.player.UnityPlayer.currentActivity, Hello there, 0)"));
        Do("tap MoreGamesButton");
        Assert.True(Printed("[url] " + PluginManager.Instance.moreGamesUrl));

        EngineHost.Printed.Clear();
        // One past each interval opens no link. Twice the rate interval opens the store page, and
        // the share interval itself opens the share link.
        PluginManager.Instance.ShowRatePopUp(PluginManager.RateEveryLevels + 1);
        PluginManager.Instance.ShowSharePopUp(PluginManager.ShareEveryLevels + 1);
        Assert.False(Printed("[url]"));
        PluginManager.Instance.ShowRatePopUp(PluginManager.RateEveryLevels * 2);
        Assert.True(Printed("[url] market://details?id="));
        PluginManager.Instance.ShowSharePopUp(PluginManager.ShareEveryLevels);
        Assert.True(Printed("[url] https://www.facebook.com/sharer/"));
    }

    [Fact]
    public void CheckListCallsEveryEntryPointWithoutError()
    {
        EngineHost.Printed.Clear();
        // One frame after CheckList is added, its calls must have run with no exception printed,
        // including three interstitial shows and two Facebook logins.
        new GameObject("CheckList").AddComponent<CheckList>();
        EngineHost.Step();
        Assert.False(Printed("[exception]"));
        Assert.True(Printed("[ad] load interstitial"));
        Assert.Equal(3, EngineHost.Printed.Count(l => l.StartsWith("[ad] show interstitial")));
        Assert.True(Printed(Toast("Rewarded")));
        Assert.Equal(2, EngineHost.Printed.Count(l => l.StartsWith("[facebook] login")));
        Assert.True(Printed("[gameanalytics] design Game_Page"));
    }

    [Fact]
    public void DiscountComesFromTheServerData()
    {
        // The default server data offers the discount. The file written next, named by
        // GAME_SERVER_DATA, withdraws it, and Boot reads the data again.
        Assert.True(ServerDataHandler.Instance.CommonData.Discount.isAvailable);
        ToMenu();
        Assert.True(EngineHost.Find("DiscountPopup").activeInHierarchy);

        string file = Path.Combine(Application.persistentDataPath, "NoDiscount.json");
        File.WriteAllText(file, "{\"Discount\":{\"isAvailable\":false}}");
        Environment.SetEnvironmentVariable("GAME_SERVER_DATA", file);
        ExampleHost.Boot();
        Assert.False(ServerDataHandler.Instance.CommonData.Discount.isAvailable);
        ToMenu();
        Assert.False(EngineHost.Find("DiscountPopup").activeInHierarchy);
    }

    [Fact]
    public void PlayerDataIsSavedAndReadBackOnTheNextStart()
    {
        PlayerDataManager.inter.gold = 1234;
        PlayerDataManager.inter.winCount = 7;
        PlayerDataManager.inter.preWinCount = 5;
        // 250 experience leaves the level data as 1, 150 and 200, which the top bar shows as level
        // 2 and 150/200.
        PlayerDataManager.inter.AddExp(250);
        PlayerDataManager.inter.playerNewDayData.videoGetDiamond += 2;
        Assert.Equal(new[] { 1, 150, 200 }, PlayerDataManager.inter.playerLevelData);

        // Booting again keeps saved data, so gold, both win counts and the day's video count come
        // back.
        ExampleHost.Boot();
        Assert.Equal(1234, PlayerDataManager.inter.gold);
        Assert.Equal(7, PlayerDataManager.inter.winCount);
        Assert.Equal(5, PlayerDataManager.inter.preWinCount);
        Assert.Equal(2, PlayerDataManager.inter.playerNewDayData.videoGetDiamond);
        ToMenu();
        UI_MainTopUI top = Find<UI_MainTopUI>("TopBar");
        Assert.Equal("1234", top.goldText.text);
        Assert.Equal("2", top.levelText.text);
        Assert.Equal("150/200", top.expText.text);

        // Video counts belong to the day they were saved on.
        PlayerPrefs.SetString("NewDayDate", "2000-01-01");
        // An old NewDayDate makes the day's counts read as zero.
        Assert.Equal(0, PlayerDataManager.inter.playerNewDayData.videoGetDiamond);
    }

    [Fact]
    public void Rule_UnpaidPurchaseGrantsNothing()
    {
        int gold = PlayerDataManager.inter.gold;
        EngineHost.Printed.Clear();
        // Every product is bought at normal and at discount price with purchases unpaid. The 20
        // failed toasts expect one per call. No business event, gold or unlock flag follows.
        foreach (int index in Enum.GetValues(typeof(keyConstant_Caltavo.productName)))
        {
            PluginManager.Instance.PurchaseProduct(index, PluginManager.InAppPriceType.Normal);
            PluginManager.Instance.PurchaseProduct(index, PluginManager.InAppPriceType.DisCount);
        }
        Assert.Equal(20, EngineHost.Printed.Count(l => l.EndsWith(Toast("Purchase Failed"))));
        Assert.False(Printed("[gameanalytics] business"));
        Assert.Equal(gold, PlayerDataManager.inter.gold);
        Assert.False(GameDataHandler.Instance.GameData.NoadsPurchased);
        Assert.Equal(0, PlayerPrefs.GetInt("UnlockEveryThing") + PlayerPrefs.GetInt("UnlockAllLevelsOnly") + PlayerPrefs.GetInt("UnlockAllGunsRedDotsOnly"));
    }

    [Fact]
    public void Rule_NoAdsStopsInterstitialsButNotRewardedVideos()
    {
        // With No Ads set, interstitial requests and shows print nothing, yet the rewarded video
        // still shows.
        GameDataHandler.Instance.GameData.NoadsPurchased = true;
        EngineHost.Printed.Clear();
        PluginManager.Instance.RequestInterstitial(0);
        PluginManager.Instance.ShowLevelCompletedInterstitialAd();
        PluginManager.Instance.ShowLevelFailedInterstitialAd();
        PluginManager.Instance.ShowPauseToHomeInterstitalAd();
        Assert.False(Printed("[ad]"));
        PluginManager.Instance.ShowRewardedVideoAd(0, RewardType_CaltaVo.DoubleReward);
        Assert.True(Printed("[ad] show rewarded video"));
    }

    [Fact]
    public void Rule_BenefitOfTheSameDayInAnotherMonthDoesNotBlockToday()
    {
        // The last benefit was exactly one year back, on the same month and day as today, and the
        // benefit must still be given.
        SaveSubscriber(BridgeManager_Caltavo.Monthly, DateTime.Now.AddDays(10), JsonUtility.ToJson((GameData.JsonDateTime)DateTime.Now.AddYears(-1)));
        Restart(true);
        Assert.True(Printed(Toast("Subcription Benifit Given Successfully")));
    }

    [Fact]
    public void Rule_ExpiredOrOnlineSubscriptionGivesNoBenefit()
    {
        // An expired weekly subscription gives nothing and leaves the benefit date as saved.
        SaveSubscriber(BridgeManager_Caltavo.Weekly, DateTime.Now.AddDays(-1), string.Empty);
        Restart(true);
        Assert.False(Printed("Given Successfully"));
        Assert.Equal(string.Empty, GameDataHandler.Instance.GameData.lastBenfitGivenDate);

        // A subscriber never given a benefit gets one offline, but not online.
        SaveSubscriber(BridgeManager_Caltavo.Yearly, DateTime.Now.AddDays(30), string.Empty);
        // The yearly subscriber gets no benefit when online; the offline restart then gives it.
        Restart(false);
        Assert.False(Printed("Given Successfully"));
        Restart(true);
        Assert.True(Printed(Toast("Subcription Benfit Given Successfully")));
    }
}
