using System;
using UnityEngine;

/// <summary>
/// One level: the scene it plays in, its rules, star scores and rewards (inspector content), and
/// the player's saved progress (best score, stars, unlock) under a key made of myGroupID and
/// levelID. It sits under a GameLevelGroup, which sits under a GameLevelManager.
/// Unlock rule: a level is unlocked when it has no unlockPremise, when Unlock() was saved for it,
/// or when its unlockPremise level has at least one star.
/// </summary>
public class GameLevel : MonoBehaviour
{
    [Serializable]
    public class KillGoalData
    {
        public bool isFixedOrgan;
        public ShootingTarget.OrganType fixedOrgan;
        public int killCount;
    }

    public string loadSceneName;
    public int levelID;
    public int myGroupID;
    public GameLevel unlockPremise;

    public ShootingGameMode gameMode;
    public ShootingGameLimitType limitType;
    public ShootingGameGoalType goalType;
    public int bulletLimit;
    // Seconds, for a Time limit.
    public int timeLimit;
    public KillGoalData killGoalData = new KillGoalData();
    public bool haveWind;
    public GameObject targetPrefab;
    // Scores needed for one, two and three stars.
    public int[] starScores = new int[3];
    public int rewardCoin;
    public int rewardExp;

    // Saved progress, read by LoadData.
    [NonSerialized] public int bestScore;
    [NonSerialized] public int starCount;
    [NonSerialized] public bool isUnlock;

    private string saveKey { get { return "GameLevel_" + myGroupID + "_" + levelID; } }

    public void LoadData()
    {
        bestScore = PlayerPrefs.GetInt(saveKey + "_BestScore");
        starCount = PlayerPrefs.GetInt(saveKey + "_Star");
        isUnlock = unlockPremise == null || PlayerPrefs.GetInt(saveKey + "_Unlock") == 1;
        if (!isUnlock)
        {
            unlockPremise.LoadData();
            isUnlock = unlockPremise.starCount > 0;
        }
    }

    public void Unlock()
    {
        PlayerPrefs.SetInt(saveKey + "_Unlock", 1);
        LoadData();
    }

    /// <summary>
    /// Saves a played result, keeping the best score and the most stars.
    /// </summary>
    public void SaveResult(int score, int stars)
    {
        LoadData();
        if (score > bestScore)
            PlayerPrefs.SetInt(saveKey + "_BestScore", score);
        if (stars > starCount)
            PlayerPrefs.SetInt(saveKey + "_Star", stars);
        LoadData();
    }

    /// <summary>
    /// The score needed for star 1, 2 or 3.
    /// </summary>
    public int GetStarScore(int star)
    {
        return starScores[star - 1];
    }

    /// <summary>
    /// The next level of this group, else the first level of the next group, else null (also for a level
    /// outside a GameLevelManager).
    /// </summary>
    public GameLevel GetNextLevel()
    {
        GameLevelManager manager = GetComponentInParent<GameLevelManager>();
        if (manager == null)
            return null;
        bool found = false;
        for (int i = 0; i < manager.groupCount; i++)
        {
            GameLevelGroup group = manager.GetGroup(i);
            for (int j = 0; j < group.levelCount; j++)
            {
                GameLevel level = group.GetLevel(j);
                if (found)
                    return level;
                found = level == this;
            }
        }
        return null;
    }
}
