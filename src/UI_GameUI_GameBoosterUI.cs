using UnityEngine;

/// <summary>A booster button of the game HUD.</summary>
public class UI_GameUI_GameBoosterUI : MonoBehaviour
{
    public ShootingGameBooster booster;

    /// <summary>Spends one saved booster and applies it; false when none is left.</summary>
    public bool UseBooster()
    {
        string key = "Booster_" + booster.type;
        int count = PlayerPrefs.GetInt(key);
        if (count <= 0)
            return false;
        PlayerPrefs.SetInt(key, count - 1);
        switch (booster.type)
        {
            case ShootingGameBooster.BoosterType.ClearWind:
                // No wind for the coming shot; the next shot picks a new wind.
                GameController.instance.wind = Vector3.zero;
                break;
            case ShootingGameBooster.BoosterType.MaxZoom:
                ShootingPlayerController.instance.getAimValue = 1;
                break;
            case ShootingGameBooster.BoosterType.ScoreBouns:
                GameController.instance.scoreBouns = true;
                break;
        }
        return true;
    }
}
