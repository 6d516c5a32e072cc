using System;

/// <summary>A booster of the game HUD; its saved count is the PlayerPrefs int "Booster_" + type.</summary>
[Serializable]
public class ShootingGameBooster
{
    public enum BoosterType { ClearWind, MaxZoom, ScoreBouns }
    public BoosterType type;
}
