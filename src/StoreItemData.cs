using System;
using UnityEngine;

/// <summary>
/// One entry of the Store tab: a coin pack bought with money (productIndex is a
/// keyConstant_Caltavo.productName index) or a booster count bought with gold (price).
/// </summary>
[Serializable]
public class StoreItemData
{
    public enum StoreItemBuyType
    {
        Coin,
        Money,
    }

    public StoreItemBuyType buyType;
    public string priceString;
    public int price;
    public int productIndex;
    public ShootingGameBooster.BoosterType boosterType;
    public Sprite icon;
    public float iconSize = 1f;
    public string name;
    public int count;
}
