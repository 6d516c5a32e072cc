using System;
using UnityEngine;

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
