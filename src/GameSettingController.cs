using UnityEngine;

public enum GameOperatingType
{
    Touch,
    Button,
}

/// <summary>
/// The saved game settings: how the player aims (PlayerPrefs "GameOperatingType").
/// </summary>
public class GameSettingController
{
    public static readonly GameSettingController inter = new GameSettingController();

    public GameOperatingType gameOperatingType
    {
        get { return (GameOperatingType)PlayerPrefs.GetInt("GameOperatingType"); }
        set { PlayerPrefs.SetInt("GameOperatingType", (int)value); }
    }
}
