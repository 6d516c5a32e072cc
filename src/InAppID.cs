/// <summary>The store panels' names for keyConstant_Caltavo.productName indexes.</summary>
public enum InAppID
{
    /// <summary>
    /// Each member takes its value from a productName member, so an InAppID cast to int indexes
    /// InappPurchaseHandler's product arrays.
    /// </summary>
    REMOVE_ADS = keyConstant_Caltavo.productName.NO_ADS,
    UNLOCK_ALL_WEAPONS = keyConstant_Caltavo.productName.ALLGUN_UNLOCK,
    UNLOCK_ALL_GAMES = keyConstant_Caltavo.productName.ALLLEVELS_UNLOCK,
    UNLOCK_ALL_UPGRADES = keyConstant_Caltavo.productName.ALL_FEATURE_UNLOCK
}
