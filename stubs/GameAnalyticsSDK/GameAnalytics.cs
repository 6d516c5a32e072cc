// Stand-in for the GameAnalytics SDK (GameAnalyticsSDK.GameAnalytics): prints each event it would send.
namespace GameAnalyticsSDK
{
    public static class GameAnalytics
    {
        public static void NewDesignEvent(string eventName)
        {
            UnityEngine.EngineHost.Print("[gameanalytics] design " + eventName);
        }

        public static void NewDesignEvent(string eventName, float eventValue)
        {
            UnityEngine.EngineHost.Print("[gameanalytics] design " + eventName + " = " + eventValue);
        }

        public static void NewBusinessEventGooglePlay(string currency, int amount, string itemType, string itemId, string cartType, string receipt, string signature)
        {
            // Ignores signature, which the real SDK validates.
            UnityEngine.EngineHost.Print("[gameanalytics] business " + itemId + " (" + itemType + ") " + amount + " " + currency + " cart " + cartType + " receipt " + receipt);
        }
    }
}
