using System;

/// <summary>
/// The purchase and subscription state saved to GameConstants_CaltaVo.LocalGameDataPath as JSON.
/// Dates are kept as the JSON text of a JsonDateTime.
/// </summary>
[Serializable]
public class GameData
{
    public bool NoadsPurchased;
    /// <summary>1 weekly, 2 monthly, 3 yearly (BridgeManager_Caltavo.Weekly, Monthly, Yearly).</summary>
    public int SubscriptionType;
    public bool IsSubscription50Purchased;
    public string SubScriptionExpiryDate = string.Empty;
    public string lastBenfitGivenDate = string.Empty;

    /// <summary>A DateTime as JsonUtility can write it: its ticks (local time as given).</summary>
    [Serializable]
    public class JsonDateTime
    {
        public long value;

        /// <summary>No date (null, e.g. parsed from empty text) reads as DateTime.MinValue.</summary>
        public static implicit operator DateTime(JsonDateTime jdt)
        {
            return jdt == null ? DateTime.MinValue : new DateTime(jdt.value);
        }

        public static implicit operator JsonDateTime(DateTime dt)
        {
            return new JsonDateTime { value = dt.Ticks };
        }
    }
}
