using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The game server's common data. Read at Awake from the file that the env var GAME_SERVER_DATA
/// names, else from serverDataPath; a relative path is looked for from the working folder and the
/// program's folder upwards. Without a file the defaults stay (no discount).
/// </summary>
public class ServerDataHandler : MonoBehaviour
{
    public static ServerDataHandler Instance;

    public string serverDataPath = "stubs/server/CommonData.json";

    public CommonData CommonData = new CommonData();

    private void Awake()
    {
        Instance = this;
        string path = Environment.GetEnvironmentVariable("GAME_SERVER_DATA");
        if (string.IsNullOrEmpty(path))
            path = FindUpwards(serverDataPath);
        if (path != null && File.Exists(path))
            CommonData = JsonUtility.FromJson<CommonData>(File.ReadAllText(path));
        else
            Debug.LogError("Server data not found: " + serverDataPath);
    }

    private static string FindUpwards(string relativePath)
    {
        if (Path.IsPathRooted(relativePath))
            return relativePath;
        foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
        {
            for (DirectoryInfo dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
            {
                string candidate = Path.Combine(dir.FullName, relativePath);
                if (File.Exists(candidate))
                    return candidate;
            }
        }
        return null;
    }
}

[Serializable]
public class CommonData
{
    public DiscountData Discount = new DiscountData();
}

[Serializable]
public class DiscountData
{
    public bool isAvailable;
}
