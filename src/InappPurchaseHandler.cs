using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Defines the in-app products with the billing store and buys them. InAppProducts, productTypes and
/// prices are by keyConstant_Caltavo.productName index; DisCountInAppProducts holds, at the same
/// index, a discounted product's id (empty: no discount, the normal product is used).
/// </summary>
public class InappPurchaseHandler : MonoBehaviour
{
    public static InappPurchaseHandler Instance;

    public string[] InAppProducts =
    {
        "coins_500", "coins_1500", "coins_4000", "coins_7500", "coins_15000",
        "no_ads", "unlock_all_guns", "unlock_all_red_dots", "unlock_all_levels", "unlock_everything"
    };
    public float[] prices = { 0.99f, 1.99f, 3.99f, 5.99f, 9.99f, 2.99f, 3.99f, 1.99f, 3.99f, 7.99f };
    public string[] DisCountInAppProducts = { "", "", "", "", "", "", "", "", "", "unlock_everything_discount" };
    public float[] disCountPrices = { 0, 0, 0, 0, 0, 0, 0, 0, 0, 3.99f };

    /// <summary>The store's license key, sent with purchase events.</summary>
    public string Base64Key = "";

    /// <summary>Every product by its id.</summary>
    public Dictionary<string, Product> products = new Dictionary<string, Product>();

    private void Awake()
    {
        Instance = this;
        for (int i = 0; i < InAppProducts.Length; i++)
        {
            ProductType type = i <= (int)keyConstant_Caltavo.productName.Coins_15000 ? ProductType.Consumable : ProductType.NonConsumable;
            string title = ((keyConstant_Caltavo.productName)i).ToString();
            products[InAppProducts[i]] = BillingStore.AddProduct(InAppProducts[i], type, (decimal)prices[i], title);
            if (!string.IsNullOrEmpty(DisCountInAppProducts[i]))
                products[DisCountInAppProducts[i]] = BillingStore.AddProduct(DisCountInAppProducts[i], type, (decimal)disCountPrices[i], title);
        }
    }

    public Product GetProduct(int index, PluginManager.InAppPriceType priceType)
    {
        if (priceType == PluginManager.InAppPriceType.DisCount && !string.IsNullOrEmpty(DisCountInAppProducts[index]))
            return products[DisCountInAppProducts[index]];
        return products[InAppProducts[index]];
    }

    /// <summary>A paid purchase is applied by BridgeManager_Caltavo and tracked; an unpaid one only shows a toast.</summary>
    public void BuyProduct(int index, PluginManager.InAppPriceType priceType)
    {
        BillingStore.InitiatePurchase(GetProduct(index, priceType), (product, paid) =>
        {
            if (!paid)
            {
                PluginManager.Instance.ShowToast("Purchase Failed");
                return;
            }
            BridgeManager_Caltavo.Instance.RestorePurchases(index);
            GameDataHandler.Instance.Save();
            if (CrashlyticsHandler_CaltaVo.Instance)
                CrashlyticsHandler_CaltaVo.Instance.TrackPurchase(product);
            if (GameAnalytics_Handler_Caltavo.Instance)
                GameAnalytics_Handler_Caltavo.Instance.TrackPurchase(product);
        });
    }
}
