/*
 * Keeps one copy across scenes and passes the game's calls on to the service handlers, adding
 * small rules on the way. Ad calls go to AdNetwork, but interstitial loads and shows are skipped
 * once no-ads is bought. Purchases and price text go to InappPurchaseHandler, and sign-in,
 * achievements and leaderboards go to GooglePlayGamesHandler. A rewarded video first stores its
 * reward type, and its finish callback hands the payout to BridgeManager_Caltavo.
 */
using System;
using Ads;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The one entry point of the game's services: ads, purchases, analytics, sign-in, toasts and
/// store links. Kept across scenes; a second copy destroys itself. Its handlers (InappPurchaseHandler,
/// GooglePlayGamesHandler, FacebookHandler_CaltaVo, GameDataHandler, ...) sit on the same object.
/// </summary>
public class PluginManager : MonoBehaviour
{
    public enum InAppPriceType
    {
        Normal,
        DisCount
    }

    public static PluginManager Instance;

    /// <summary>What the rewarded video being shown pays when it finishes.</summary>
    public RewardType_CaltaVo RewardPlacement;

    /// <summary>Rate and share links open on every Nth completed level.</summary>
    public const int RateEveryLevels = 3;
    public const int ShareEveryLevels = 5;

    public string packageName = "com.example.targetshooting";
    public string moreGamesUrl = "https://play.google.com/store/apps/developer?id=ExampleGames";

    public bool isInternetAvailable
    {
        // This only says whether the device reports a network; it does not say whether a server
        // answers.
        get { return Application.internetReachability != NetworkReachability.NotReachable; }
    }

    public DateTime CurrentDateTime
    {
        // This is local device time, and LocalNotificationHandler_CaltaVo adds days to it to
        // schedule notifications.
        get { return DateTime.Now; }
    }

    private void Awake()
    {
        // Unity treats a destroyed object as false, so a new copy takes over only after the first
        // is gone; otherwise the later copy removes its whole object and returns before it can
        // overwrite Instance.
        if (Instance && Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    private void Start()
    {
        // Start runs after the Awake of every object loaded with the scene, so by now
        // BridgeManager_Caltavo and GameDataHandler have set their Instance fields, and the
        // benefit is saved right away.
        BridgeManager_Caltavo.Instance.Give_OfflineSubscriptionBenifit();
        GameDataHandler.Instance.Save();
    }

    #region Toast
    /// <summary>Shows an Android toast through the Java bridge.</summary>
    public void ShowToast(string text)
    {
        // This needs the Android player, where UnityPlayer exposes the current activity that
        // makeText uses as its context.
        AndroidJavaObject activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaClass toastClass = new AndroidJavaClass("android.widget.Toast");
        // 0 is Toast.LENGTH_SHORT.
        toastClass.CallStatic<AndroidJavaObject>("makeText", activity, text, 0).Call("show");
    }
    #endregion

    #region Ads
    private bool NoAds
    {
        // The flag is read at every call, so a no-ads purchase made during a session stops later
        // interstitials at once.
        get { return GameDataHandler.Instance.GameData.NoadsPurchased; }
    }

    public void RequestInterstitial(int index)
    {
        // The index picks the placement id; for example, 2 loads "interstitial_2".
        if (!NoAds) AdNetwork.LoadInterstitial("interstitial_" + index);
    }

    public void ShowLevelCompletedInterstitialAd()
    {
        if (!NoAds) AdNetwork.ShowInterstitial("level_completed");
    }

    public void ShowLevelFailedInterstitialAd()
    {
        if (!NoAds) AdNetwork.ShowInterstitial("level_failed");
    }

    public void ShowPauseToHomeInterstitalAd()
    {
        if (!NoAds) AdNetwork.ShowInterstitial("pause_to_home");
    }

    /// <summary>Rewarded videos show even with no-ads bought; the reward is paid when the video finishes.</summary>
    public void ShowRewardedVideoAd(int index, RewardType_CaltaVo rewardType)
    {
        // The type is stored before the video plays so the bridge's finish handler can read which
        // reward to pay.
        RewardPlacement = rewardType;
        AdNetwork.ShowRewardedVideo("rewarded_" + index, finished =>
        {
            // A skipped or failed video pays nothing and leaves today's counts unchanged.
            if (!finished)
                return;
            // Only Gold rewards raise today's videoGetGold, which PlayerNewDayData reads as 0
            // again on a new day.
            if (rewardType == RewardType_CaltaVo.Gold)
                PlayerDataManager.inter.playerNewDayData.videoGetGold += 1;
            BridgeManager_Caltavo.Instance.MainThreadOnRewardedFinished();
        });
    }
    #endregion

    #region Analytics
    public void SetReachedPage(AnalyticsHandler_CaltaVo.Page page)
    {
        AnalyticsHandler_CaltaVo.SetReachedPage(page);
    }

    public void SetReachedPage(AnalyticsHandler_CaltaVo.Page page, int levelNo)
    {
        AnalyticsHandler_CaltaVo.SetReachedPage(page, levelNo);
    }
    #endregion

    #region InApp
    /// <summary>Writes the store price of a keyConstant_Caltavo.productName index.</summary>
    public void SetProductText(int index, Text text, InAppPriceType priceType)
    {
        // The text is the store's localized price string; asking for DisCount at an index with no
        // discount id shows the normal product's price.
        text.text = InappPurchaseHandler.Instance.GetProduct(index, priceType).metadata.localizedPriceString;
    }

    public void PurchaseProduct(int index, InAppPriceType priceType)
    {
        InappPurchaseHandler.Instance.BuyProduct(index, priceType);
    }
    #endregion

    #region Sign-in, achievements, leaderboard
    public void FacebookLogin(FacebookHandler_CaltaVo.SignIn signIn)
    {
        FacebookHandler_CaltaVo.Instance.Login(signIn);
    }

    public void UnlockAchievment(string achievementId)
    {
        GooglePlayGamesHandler.Instance.UnlockAchievement(achievementId);
    }

    public void ShowAcheivments()
    {
        GooglePlayGamesHandler.Instance.ShowAchievements();
    }

    public void ShowLeaderboard()
    {
        GooglePlayGamesHandler.Instance.ShowLeaderboard();
    }

    public void PushScoreToLeaderboard(string leaderboardId, long score)
    {
        GooglePlayGamesHandler.Instance.PushScoreToLeaderboard(leaderboardId, score);
    }
    #endregion

    #region Links
    public void MoreGames()
    {
        Application.OpenURL(moreGamesUrl);
    }

    public void ShowRatePopUp(int levelCount)
    {
        // The levelCount > 0 test matters because 0 % 3 is also 0; with RateEveryLevels at 3,
        // levels 3, 6 and 9 open the store page.
        if (levelCount > 0 && levelCount % RateEveryLevels == 0)
            Application.OpenURL("market://details?id=" + packageName);
    }

    public void ShowSharePopUp(int levelCount)
    {
        // The store link is escaped so it travels as a single query value, and it opens on levels
        // 5, 10, 15 and so on.
        if (levelCount > 0 && levelCount % ShareEveryLevels == 0)
            Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=" + Uri.EscapeDataString("https://play.google.com/store/apps/details?id=" + packageName));
    }
    #endregion
}
