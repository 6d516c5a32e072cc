using System;
using UnityEngine;

/// <summary>
/// A property an item brings into the game, e.g. power 15 shown as "+15% in game!".
/// </summary>
[Serializable]
public class ShootingPropertyValue
{
    public Sprite icon;
    public string name;
    public float value;
}

/// <summary>
/// Base of the upgrade items (gun, red dot, bullet) on their prefabs: icon, price, the model shown
/// in the upgrades screen, and the saved unlock (key: type name + "_" + object name). A price of
/// 0 means unlocked from the start.
/// </summary>
public class ShootingItem : MonoBehaviour
{
    public Sprite icon;
    public int price;
    public GameObject uiModel;
    [NonSerialized] public bool isUnlock;

    private string saveKey { get { return GetType().Name + "_" + name + "_Unlock"; } }

    public void Load()
    {
        isUnlock = price == 0 || PlayerPrefs.GetInt(saveKey) == 1;
    }

    public void Unlock()
    {
        PlayerPrefs.SetInt(saveKey, 1);
        isUnlock = true;
    }
}
