/*
 * Drives a shop panel that sells four in-app products through PluginManager. Each time the panel
 * is enabled, it fills the four price labels and records the shop page as reached. Buy buttons
 * pass an index that selects the product, and closing only hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;
public class StoreHandler : MonoBehaviour
{
    public Text NoAdsTxt;
    public Text UnlockAllLevelsTxt;
    public Text UnlockAllGuns;
    public Text UnlockAllUpGrades;
    /// <summary>
    /// This runs on every activation, so the prices and the page report are refreshed each time the
    /// shop reopens.
    /// </summary>
    private void OnEnable()
    {
        PluginManager.Instance.SetProductText((int)InAppID.REMOVE_ADS, NoAdsTxt, PluginManager.InAppPriceType.Normal);
        PluginManager.Instance.SetProductText((int)InAppID.UNLOCK_ALL_GAMES, UnlockAllLevelsTxt, PluginManager.InAppPriceType.Normal);
        PluginManager.Instance.SetProductText((int)InAppID.UNLOCK_ALL_WEAPONS, UnlockAllGuns, PluginManager.InAppPriceType.Normal);
        PluginManager.Instance.SetProductText((int)InAppID.UNLOCK_ALL_UPGRADES, UnlockAllUpGrades, PluginManager.InAppPriceType.Normal);

        PluginManager.Instance.SetReachedPage(AnalyticsHandler_CaltaVo.Page.ShopPage);
    }
    public void OnCloseClick()
    {
        gameObject.SetActive(false);
    }
    public void OnBuyClick(int N)
    {
        // The index order follows the labels above: 0 is remove ads, 1 is all levels, 2 is all
        // weapons and 3 is all upgrades. Any other index does nothing, and the shop stays open
        // after a purchase starts.
        switch (N)
        {
            case 0:
                PluginManager.Instance.PurchaseProduct((int)InAppID.REMOVE_ADS, PluginManager.InAppPriceType.Normal);
                break;
            case 1:
                PluginManager.Instance.PurchaseProduct((int)InAppID.UNLOCK_ALL_GAMES, PluginManager.InAppPriceType.Normal);
                break;
            case 2:
                PluginManager.Instance.PurchaseProduct((int)InAppID.UNLOCK_ALL_WEAPONS, PluginManager.InAppPriceType.Normal);
                break;
            case 3:
                PluginManager.Instance.PurchaseProduct((int)InAppID.UNLOCK_ALL_UPGRADES, PluginManager.InAppPriceType.Normal);
                break;               
        }
    }
}
