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
