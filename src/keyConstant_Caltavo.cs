public class keyConstant_Caltavo
{
    /// <summary>
    /// In-app products by index; src/ buys some by literal (6 all guns, 8 all levels, 9 everything),
    /// so the order must not change.
    /// </summary>
    public enum productName
    {
        Coins_500,
        Coins_1500,
        Coins_4000,
        Coins_7500,
        Coins_15000,
        NO_ADS,
        ALLGUN_UNLOCK,
        ALLRED_DOTS_UNLOCK,
        ALLLEVELS_UNLOCK,
        ALL_FEATURE_UNLOCK
    }
}
