using System.IO;
using UnityEngine;

/// <summary>
/// Holds GameData: read at Awake from GameConstants_CaltaVo.LocalGameDataPath (a new GameData when
/// there is no file) and written back by Save, which the services call after each change.
/// </summary>
public class GameDataHandler : MonoBehaviour
{
    public static GameDataHandler Instance;

    public GameData GameData;

    private void Awake()
    {
        Instance = this;
        string path = GameConstants_CaltaVo.LocalGameDataPath;
        GameData = File.Exists(path) ? JsonUtility.FromJson<GameData>(File.ReadAllText(path)) : new GameData();
    }

    public void Save()
    {
        string path = GameConstants_CaltaVo.LocalGameDataPath;
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, JsonUtility.ToJson(GameData));
    }
}
