/*
 * Calls each PluginManager entry point once when the object starts: interstitial requests and
 * shows, a rewarded video, two Facebook logins, an analytics page and a read of the current time.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

public class CheckList : MonoBehaviour
{

    /// <summary>
    /// PluginManager.Instance must already be set when this Start runs, or the first call throws.
    /// </summary>
    private void Start()
    {
        PluginManager.Instance.RequestInterstitial(0);
        PluginManager.Instance.ShowLevelCompletedInterstitialAd();
        PluginManager.Instance.ShowLevelFailedInterstitialAd();
        PluginManager.Instance.ShowPauseToHomeInterstitalAd();
        PluginManager.Instance.ShowRewardedVideoAd(0, RewardType_CaltaVo.DoubleReward);
        PluginManager.Instance.FacebookLogin(FacebookHandler_CaltaVo.SignIn.NONE);
        PluginManager.Instance.FacebookLogin(FacebookHandler_CaltaVo.SignIn.SHARE);
        PluginManager.Instance.SetReachedPage(AnalyticsHandler_CaltaVo.Page.Game_Page);
        DateTime CurrentDateTime = PluginManager.Instance.CurrentDateTime;
    }
}
