/*
 * Receives purchase, subscription, rewarded-video, share and sign-in callbacks through a static
 * Instance and turns them into changes to player data, saved flags and UI. RestorePurchases maps a
 * product index to gold, a no-ads flag, or unlock calls whose reach depends on whether the "Level"
 * scene is active, and records unlocks in PlayerPrefs keys. Give_OfflineSubscriptionBenifit runs
 * only offline for a subscriber, compares the stored JSON expiry date with the current time, and
 * calls the matching daily-benefit method at most once per calendar day. Each daily-benefit method
 * stamps lastBenfitGivenDate with the current time, shows a toast and schedules a reminder.
 * MainThreadOnRewardedFinished resumes time and grants the reward for the current placement.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;

public class BridgeManager_Caltavo : MonoBehaviour
{
    /// <summary>
    /// Set in Awake with no duplicate check, so the last instance to wake wins; callers that run
    /// before any Awake see null.
    /// </summary>
    public static BridgeManager_Caltavo Instance;

    #region Purchases Index
    /// <summary>
    /// Subscription type values, matching the case labels 1, 2 and 3 used in the switches on
    /// GameData.SubscriptionType below.
    /// </summary>
    public const int Weekly = 1;
    public const int Monthly = 2;
    public const int Yearly = 3;
    #endregion

    private void Awake()
    {
        Instance = this;
    }

    #region INAPP-PURCHASES 
    /// <summary>
    /// Takes an int compared against casts of keyConstant_Caltavo.productName, and any unmatched
    /// value falls to default and changes nothing. No receipt or repeat check is made here, so
    /// calling it twice for a gold pack adds the gold twice. Gold amounts differ from the numbers
    /// in the enum names; for example, Coins_500 adds 4000.
    /// </summary>
    public void RestorePurchases(int index)
    {
        switch (index)
        {
            case (int)keyConstant_Caltavo.productName.Coins_500:
                    // Coins_500, Coins_7500 and Coins_15000 also unlock ACHIEVEMENT_ID_1, while
                    // Coins_1500 and Coins_4000 do not.
                    PlayerDataManager.inter.gold += 4000;
                    PluginManager.Instance.ShowToast("Gold Added Successfully");
                    PluginManager.Instance.UnlockAchievment("ACHIEVEMENT_ID_1");
                break;
            case (int)keyConstant_Caltavo.productName.Coins_1500:
                    PlayerDataManager.inter.gold += 9000;
                    PluginManager.Instance.ShowToast("Gold Added Successfully");  
                break;
            case (int)keyConstant_Caltavo.productName.Coins_4000:
                    PlayerDataManager.inter.gold += 20000;
                    PluginManager.Instance.ShowToast("Gold Added Successfully");  
                break; 
            case (int)keyConstant_Caltavo.productName.Coins_7500:
                    PlayerDataManager.inter.gold += 45000;
                    PluginManager.Instance.ShowToast("Gold Added Successfully");
                    PluginManager.Instance.UnlockAchievment("ACHIEVEMENT_ID_1");
                break; 
            case (int)keyConstant_Caltavo.productName.Coins_15000:
                    PlayerDataManager.inter.gold += 100000;
                    PluginManager.Instance.ShowToast("Gold Added Successfully");
                    PluginManager.Instance.UnlockAchievment("ACHIEVEMENT_ID_1");
                break; 
            case (int)keyConstant_Caltavo.productName.NO_ADS:
                    GameDataHandler.Instance.GameData.NoadsPurchased = true;
                    break;
            case (int)keyConstant_Caltavo.productName.ALLGUN_UNLOCK:

                    // In the "Level" scene, the data and graphics of the arsenal UI are both
                    // updated. In any other scene, only the data methods run, on whichever of
                    // UI_ArsenalManagerUI and GamePlayManager exist. Each instance is tested with
                    // Unity's object bool, so a missing or destroyed component is skipped.
                    if (SceneManager.GetActiveScene().name.Equals("Level"))
                    {
                        if (UI_ArsenalManagerUI.instance)
                        {
                            UI_ArsenalManagerUI.instance.UnlockAllGunsData();
                            UI_ArsenalManagerUI.instance.UnlockAllRedDotsData();

                            UI_ArsenalManagerUI.instance.UnlockAllGunsGraphic();
                            UI_ArsenalManagerUI.instance.UnlockAllRedDotsGraphic();
                        }
                    }
                    else
                    {
                        Debug.Log("Instance::::" + UI_ArsenalManagerUI.instance);
                        if (UI_ArsenalManagerUI.instance)
                        {
                            UI_ArsenalManagerUI.instance.UnlockAllGunsData();
                            UI_ArsenalManagerUI.instance.UnlockAllRedDotsData();
                        }
                        if (GamePlayManager.instance)
                        {
                            GamePlayManager.instance.UnlockAllGunsData();
                        }
                    }
                    // Written whichever branch ran and whether or not any instance existed, so the
                    // flag is saved even when no UI was updated.
                    PlayerPrefs.SetInt("UnlockAllGunsRedDotsOnly", 1);

                    break;
            case (int)keyConstant_Caltavo.productName.ALLRED_DOTS_UNLOCK:
                break;
            // Uses the same scene split as the gun unlock, applied to level data and graphics,
            // then saves its flag and unlocks ACHIEVEMENT_ID_2 unconditionally.
            case (int)keyConstant_Caltavo.productName.ALLLEVELS_UNLOCK:

                    Debug.LogError("name:::::" + UI_GameLevelListUI.instance);
                    if (SceneManager.GetActiveScene().name.Equals("Level"))
                    {
                        if (UI_GameLevelListUI.instance)
                        {
                            UI_GameLevelListUI.instance.UnlockAllLevelsData();
                            UI_GameLevelListUI.instance.UnlockAllLevelsGraphic();
                        }
                    }
                    else
                    {
                        if (UI_GameLevelListUI.instance)
                        {
                            UI_GameLevelListUI.instance.UnlockAllLevelsData();
                        }
                        if (GamePlayManager.instance)
                        {
                            GamePlayManager.instance.UnlockAllLevelsData();
                        }
                    }
                    PlayerPrefs.SetInt("UnlockAllLevelsOnly", 1);
                    PluginManager.Instance.UnlockAchievment("ACHIEVEMENT_ID_2");
                break;
            // Saves the flag first, then updates every present instance with no scene check, so
            // graphics are refreshed in whatever scene holds the UIs.
            case (int)keyConstant_Caltavo.productName.ALL_FEATURE_UNLOCK:

                    PlayerPrefs.SetInt("UnlockEveryThing", 1);

                    if (UI_ArsenalManagerUI.instance)
                    {
                        UI_ArsenalManagerUI.instance.UnlockAllGunsData();
                        UI_ArsenalManagerUI.instance.UnlockAllRedDotsData();

                        UI_ArsenalManagerUI.instance.UnlockAllGunsGraphic();
                        UI_ArsenalManagerUI.instance.UnlockAllRedDotsGraphic();
                    }
                    if (UI_GameLevelListUI.instance)
                    {
                        UI_GameLevelListUI.instance.UnlockAllLevelsData();
                        UI_GameLevelListUI.instance.UnlockAllLevelsGraphic();
                    }

                    if (GamePlayManager.instance)
                    {
                        GamePlayManager.instance.UnlockAllGunsData();
                    }
                    if (GamePlayManager.instance)
                    {
                        GamePlayManager.instance.UnlockAllLevelsData();
                    }

                    // This is the only case that checks Google Play Games sign-in before unlocking
                    // an achievement.
                    if (GooglePlayGamesHandler.Instance.isSignIn)
                        PluginManager.Instance.UnlockAchievment("ACHIEVEMENT_ID_1");
                break;

            default:
                break;
        }
    }
    /// <summary>
    /// Reached from Give_OfflineSubscriptionBenifit when the stored expiry date is not later than
    /// the current time, and selects by the stored type 1, 2 or 3.
    /// </summary>
    public void OnSubscriptionExpire()
    {
        switch (GameDataHandler.Instance.GameData.SubscriptionType)
        {
            case 1: //Weekly
                break;
            case 2: //Monthly
                break;
            case 3: //Yearly
                break;
        }
    }
    /// <summary>
    /// Clears NoadsPurchased only when InappPurchaseHandler.Instance exists and the product keyed
    /// by its InAppProducts[0] has no receipt.
    /// </summary>
    private void RemoveAdsFree()
    {
        if (InappPurchaseHandler.Instance && !InappPurchaseHandler.Instance.products[InappPurchaseHandler.Instance.InAppProducts[0]].hasReceipt)
        {
            GameDataHandler.Instance.GameData.NoadsPurchased = false;
        }
    }
    /// <summary>
    /// Does anything only when PluginManager reports no internet and IsSubscription50Purchased is
    /// set. The subscription counts as active only if the expiry compares strictly later than
    /// CurrentDateTime; for example, expiry 10:00 with the current time at 10:00 gives CompareTo 0,
    /// which goes to OnSubscriptionExpire.
    /// </summary>
    public void Give_OfflineSubscriptionBenifit()
    {
        if (!PluginManager.Instance.isInternetAvailable && GameDataHandler.Instance.GameData.IsSubscription50Purchased)
        {
            // Check Subscription Expiry Date
            switch (GameDataHandler.Instance.GameData.SubscriptionType)
            {
                case 1: //Weekly
                    // The expiry is stored as a JSON string of GameData.JsonDateTime and cast to
                    // DateTime before comparing.
                    if (((DateTime)JsonUtility.FromJson<GameData.JsonDateTime>(GameDataHandler.Instance.GameData.SubScriptionExpiryDate)).CompareTo(PluginManager.Instance.CurrentDateTime) > 0)
                    {
                        // lastBenfitGivenDate is parsed here without an empty check. The calendar
                        // dates are compared, so one benefit is given per day.
                        if (((DateTime)JsonUtility.FromJson<GameData.JsonDateTime>(GameDataHandler.Instance.GameData.lastBenfitGivenDate)).Date != PluginManager.Instance.CurrentDateTime.Date)
                        {
                            Weekly_Subscription_DailyBenifit();
                        }
                    }
                    else
                    {
                        OnSubscriptionExpire();
                    }
                    break;
                case 2: //Monthly
                    if (((DateTime)JsonUtility.FromJson<GameData.JsonDateTime>(GameDataHandler.Instance.GameData.SubScriptionExpiryDate)).CompareTo(PluginManager.Instance.CurrentDateTime) > 0)
                    {
                        if (((DateTime)JsonUtility.FromJson<GameData.JsonDateTime>(GameDataHandler.Instance.GameData.lastBenfitGivenDate)).Date != PluginManager.Instance.CurrentDateTime.Date)
                        {
                            Monthly_Subscription_DailyBenifit();
                        }
                    }
                    else
                    {
                        OnSubscriptionExpire();
                    }
                    break;
                case 3: //Yearly
                    if (((DateTime)JsonUtility.FromJson<GameData.JsonDateTime>(GameDataHandler.Instance.GameData.SubScriptionExpiryDate)).CompareTo(PluginManager.Instance.CurrentDateTime) > 0)
                    {
                        if (((DateTime)JsonUtility.FromJson<GameData.JsonDateTime>(GameDataHandler.Instance.GameData.lastBenfitGivenDate)).Date != PluginManager.Instance.CurrentDateTime.Date)
                        {
                            Yearly_Subscription_DailyBenifit();
                        }
                    }
                    else
                    {
                        OnSubscriptionExpire();
                    }
                    break;
            }
        }
    }

    #region WeeklyBenfit
    /// <summary>
    /// Grants the daily benefit and then the weekly benefit, in that order.
    /// </summary>
    public void WeeklyBenfit()
    {
        Weekly_Subscription_DailyBenifit();
        Weekly_Subscription_Benfit();
    }
    public void Weekly_Subscription_DailyBenifit()
    {
        int dayDiff=0;
        // An empty string means no benefit has been stamped yet, and only then is the parse
        // skipped and dayDiff set to 1. Otherwise TimeSpan.Days truncates; for example, last 23:00
        // and now 01:00 the next day gives 0.
        if (!(GameDataHandler.Instance.GameData.lastBenfitGivenDate.Equals(string.Empty)))
        {
            DateTime lastBenDate = ((DateTime)JsonUtility.FromJson<GameData.JsonDateTime>(GameDataHandler.Instance.GameData.lastBenfitGivenDate));
           dayDiff =  (PluginManager.Instance.CurrentDateTime - lastBenDate).Days;
        }
        else
        {
            dayDiff = 1;
        }

       // Overwrites the stamp with the current time, which is what the calendar-day check in
       // Give_OfflineSubscriptionBenifit reads on its next run.
       GameDataHandler.Instance.GameData.lastBenfitGivenDate = JsonUtility.ToJson((GameData.JsonDateTime)PluginManager.Instance.CurrentDateTime);
         PluginManager.Instance.ShowToast("Subcription Benifit Given Successfully");

        if (LocalNotificationHandler_CaltaVo.Instance)
        {
            // Runs only if the notification handler exists; all three daily methods schedule with
            // the same first argument and message.
            LocalNotificationHandler_CaltaVo.Instance.ScheduleNotification(1, "Hey!! Collect your subscription rewards for the day ...");
        }

    }
    public void Weekly_Subscription_Benfit()
    {

    }
    #endregion

    #region MonthlyBenfit
    public void MonthlyBenfit()
    {
        Monthly_Subscription_DailyBenifit();
        Monthly_Subscription_Benfit();

    }
    /// <summary>
    /// Follows the same steps as the weekly daily benefit, including the shared lastBenfitGivenDate
    /// stamp; only the subscription type that selects it differs.
    /// </summary>
    public void Monthly_Subscription_DailyBenifit()
    {
        int dayDiff = 0;
        if (!(GameDataHandler.Instance.GameData.lastBenfitGivenDate.Equals(string.Empty)))
        {
            DateTime lastBenDate = ((DateTime)JsonUtility.FromJson<GameData.JsonDateTime>(GameDataHandler.Instance.GameData.lastBenfitGivenDate));
            dayDiff = (PluginManager.Instance.CurrentDateTime - lastBenDate).Days;
        }
        else
        {
            dayDiff = 1;
        }

        GameDataHandler.Instance.GameData.lastBenfitGivenDate = JsonUtility.ToJson((GameData.JsonDateTime)PluginManager.Instance.CurrentDateTime);

        PluginManager.Instance.ShowToast("Subcription Benifit Given Successfully");

        if (LocalNotificationHandler_CaltaVo.Instance)
        {
            LocalNotificationHandler_CaltaVo.Instance.ScheduleNotification(1, "Hey!! Collect your subscription rewards for the day ...");
        }
    }
    public void Monthly_Subscription_Benfit()
    {

    }
    #endregion

    #region YearlyBenfit
    public void YearlyBenfit()
    {
        Yearly_Subscription_DailyBenifit();
        Yearly_Subscription_Benfit();
    }
    /// <summary>
    /// Follows the same steps as the weekly and monthly daily benefits, apart from the toast
    /// wording.
    /// </summary>
    public void Yearly_Subscription_DailyBenifit()
    {
        int dayDiff = 0;
        if (!(GameDataHandler.Instance.GameData.lastBenfitGivenDate.Equals(string.Empty)))
        {
            DateTime lastBenDate = ((DateTime)JsonUtility.FromJson<GameData.JsonDateTime>(GameDataHandler.Instance.GameData.lastBenfitGivenDate));
            dayDiff = (PluginManager.Instance.CurrentDateTime - lastBenDate).Days;
        }
        else
        {
            dayDiff = 1;
        }

        GameDataHandler.Instance.GameData.lastBenfitGivenDate = JsonUtility.ToJson((GameData.JsonDateTime)PluginManager.Instance.CurrentDateTime);

        PluginManager.Instance.ShowToast("Subcription Benfit Given Successfully");

        if (LocalNotificationHandler_CaltaVo.Instance)
        {
            LocalNotificationHandler_CaltaVo.Instance.ScheduleNotification(1, "Hey!! Collect your subscription rewards for the day ...");
        }
    }
    public void Yearly_Subscription_Benfit()
    {
        
    }
    #endregion

    #endregion

    #region REWARDED_VIDEO
    /// <summary>
    /// Restores timeScale to 1 if the game is paused, then grants the reward chosen by
    /// PluginManager.Instance.RewardPlacement.
    /// </summary>
    public void MainThreadOnRewardedFinished()
    {
        if(Time.timeScale == 0)
        {
            Time.timeScale = 1;
        }
        switch (PluginManager.Instance.RewardPlacement)
        {
            case RewardType_CaltaVo.Revive:
                    // Revive uses UI_LevelLoseUI.instance without a null check, so that UI must
                    // exist when this placement is active.
                    UI_LevelLoseUI.instance.RewardedVideo();
                    break;

            case RewardType_CaltaVo.DoubleReward:

                    break;

            case RewardType_CaltaVo.Gold:
                    PlayerDataManager.inter.gold += 500;
                    PluginManager.Instance.ShowToast("500 Gold Added Successfully");
                break;

            case RewardType_CaltaVo.Bullets:
                    // The bullet reward also records the Revive_Success analytics page after
                    // granting the bullets.
                    Time.timeScale = 1;
                    RewardHandler.instance.OnGetBulletClick();
                    PluginManager.Instance.ShowToast("2X bullets Added Successfully");
                    PluginManager.Instance.SetReachedPage(AnalyticsHandler_CaltaVo.Page.Revive_Success);
                break;
        }
        // Shown after every placement, including unmatched ones, so a gold reward produces two
        // toasts.
        PluginManager.Instance.ShowToast("Rewarded");
    }
    #endregion

    #region facebook
    public void OnFacebookShare(FacebookHandler_CaltaVo.SignIn signIn)
    {
        switch (signIn)
        {
            case FacebookHandler_CaltaVo.SignIn.SHARE:
                break;
            case FacebookHandler_CaltaVo.SignIn.SHAREPOPUP:
                break;
        }
    }
    #endregion

    #region GoogleSignIn
    public void OnSignInEvent(bool isSignIn)
    {
        if (isSignIn)
        {

        }
        else
        {

        }
    }
    #endregion
}
