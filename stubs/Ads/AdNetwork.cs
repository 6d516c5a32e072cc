// Stand-in for a mobile ad network SDK: loads and shows interstitials and rewarded videos, printing
// "[ad] ..."; a rewarded video plays to its end and reports finished through its callback.
using System;

namespace Ads
{
    public static class AdNetwork
    {
        public static void LoadInterstitial(string placement)
        {
            UnityEngine.EngineHost.Print("[ad] load interstitial " + placement);
        }

        public static void ShowInterstitial(string placement)
        {
            UnityEngine.EngineHost.Print("[ad] show interstitial " + placement);
        }

        public static void ShowRewardedVideo(string placement, Action<bool> onFinished)
        {
            UnityEngine.EngineHost.Print("[ad] show rewarded video " + placement);
            UnityEngine.EngineHost.Print("[ad] rewarded video finished " + placement);
            onFinished(true);
        }
    }
}
