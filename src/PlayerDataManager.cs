using System;
using UnityEngine;

/// <summary>
/// The player's gold, battle wins, level and experience, and today's video counts. Every value is
/// read from and written to PlayerPrefs at each use, so nothing is cached.
/// </summary>
public class PlayerDataManager
{
    public static readonly PlayerDataManager inter = new PlayerDataManager();

    public readonly PlayerNewDayData playerNewDayData = new PlayerNewDayData();

    public int gold
    {
        get { return PlayerPrefs.GetInt("Gold"); }
        set { PlayerPrefs.SetInt("Gold", value); }
    }

    public int winCount
    {
        get { return PlayerPrefs.GetInt("WinCount"); }
        set { PlayerPrefs.SetInt("WinCount", value); }
    }

    public int preWinCount
    {
        get { return PlayerPrefs.GetInt("PreWinCount"); }
        set { PlayerPrefs.SetInt("PreWinCount", value); }
    }

    /// <summary>Experience needed to pass a level index: 100 for level 0, 200 for level 1, ...</summary>
    public static int ExpNeeded(int level)
    {
        return 100 * (level + 1);
    }

    /// <summary>{ level index, exp in this level, exp needed for the next level }.</summary>
    public int[] playerLevelData
    {
        get
        {
            int level = PlayerPrefs.GetInt("PlayerLevel");
            return new[] { level, PlayerPrefs.GetInt("PlayerExp"), ExpNeeded(level) };
        }
    }

    /// <summary>Adds experience, going up a level each time it reaches the needed amount.</summary>
    public void AddExp(int exp)
    {
        int level = PlayerPrefs.GetInt("PlayerLevel");
        int total = PlayerPrefs.GetInt("PlayerExp") + exp;
        while (total >= ExpNeeded(level))
        {
            total -= ExpNeeded(level);
            level++;
        }
        PlayerPrefs.SetInt("PlayerLevel", level);
        PlayerPrefs.SetInt("PlayerExp", total);
    }

    /// <summary>Counts of videos watched today; they read 0 on a new day and restart from there.</summary>
    public class PlayerNewDayData
    {
        private static readonly string[] keys = { "VideoGetGold", "VideoGetDiamond", "VideoGetMoves", "VideoGetEnergy" };

        private static string Today
        {
            get { return DateTime.Now.ToString("yyyy-MM-dd"); }
        }

        private static int Get(string key)
        {
            return PlayerPrefs.GetString("NewDayDate") == Today ? PlayerPrefs.GetInt(key) : 0;
        }

        private static void Set(string key, int value)
        {
            if (PlayerPrefs.GetString("NewDayDate") != Today)
            {
                foreach (string k in keys)
                    PlayerPrefs.SetInt(k, 0);
                PlayerPrefs.SetString("NewDayDate", Today);
            }
            PlayerPrefs.SetInt(key, value);
        }

        public int videoGetGold { get { return Get(keys[0]); } set { Set(keys[0], value); } }
        public int videoGetDiamond { get { return Get(keys[1]); } set { Set(keys[1], value); } }
        public int videoGetMoves { get { return Get(keys[2]); } set { Set(keys[2], value); } }
        public int videoGetEnergy { get { return Get(keys[3]); } set { Set(keys[3], value); } }
    }
}
