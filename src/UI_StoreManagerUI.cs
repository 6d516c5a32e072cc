/*
 * Fills the store list on Show and handles each row's buy click. Rows are built lazily and kept in
 * rows. A click finds the clicked object's UI_Store_ItemUI and then does one of three things: it
 * starts an in-app purchase, trades gold for boosters, or shows the tip panel.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The Store tab: one UI_Store_ItemUI row per entry of items. Money rows ask the in-app store
/// for their coin pack; Coin rows buy their booster count with gold.
/// </summary>
public class UI_StoreManagerUI : Cyvotor_ComponentSingletonObject<UI_StoreManagerUI>
{
    public UI_Store_ItemUI itemUI;
    public Transform itemRoot;
    public List<StoreItemData> items = new List<StoreItemData>();

    private List<UI_Store_ItemUI> rows = new List<UI_Store_ItemUI>();

    public override void Show()
    {
        base.Show();
        // Starts at rows.Count, so each Show builds rows only for items added since the last one.
        // With 3 rows and 5 items, only items 3 and 4 get rows, and the rows already built are not
        // refreshed.
        for (int i = rows.Count; i < items.Count; i++)
        {
            UI_Store_ItemUI row = Instantiate(itemUI.gameObject, itemRoot).GetComponent<UI_Store_ItemUI>();
            row.gameObject.SetActive(true);
            row.SetData(items[i]);
            if (items[i].buyType == StoreItemData.StoreItemBuyType.Money)
                PluginManager.Instance.SetProductText(items[i].productIndex, row.price, PluginManager.InAppPriceType.Normal);
            row.SetNewListener(BuyButton_OnClick);
            rows.Add(row);
        }
        PluginManager.Instance.SetReachedPage(AnalyticsHandler_CaltaVo.Page.ShopPage);
    }

    private void BuyButton_OnClick(GameObject go)
    {
        StoreItemData data = go.GetComponentInParent<UI_Store_ItemUI>().getData;
        if (data.buyType == StoreItemData.StoreItemBuyType.Money)
        {
            PluginManager.Instance.PurchaseProduct(data.productIndex, PluginManager.InAppPriceType.Normal);
        }
        else if (PlayerDataManager.inter.gold >= data.price)
        {
            PlayerDataManager.inter.gold -= data.price;
            // This is the same key form that UI_GameUI_GameBoosterUI.UseBooster spends from. A
            // missing key reads as 0, so the first purchase stores just count.
            string key = "Booster_" + data.boosterType;
            PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key) + data.count);
        }
        else
        {
            Cyvotor_ComponentSingletonObject<UI_TipsUI>.instance.Show();
        }
    }
}
