using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A player of a multiplayer match: a name and the result of each round. The local player's own
/// name is the saved "PlayerName"; SetRandomName is for the simulated players, and the last name
/// drawn (the opponent's, drawn after the local player's) is AiName.
/// </summary>
public class ShootingPlayer
{
    public class RoundData
    {
        public bool isWin;
        public int ring;
    }

    private static readonly string[] names = { "Hunter", "Ranger", "Tracker", "Falcon", "Wolf", "Sniper", "Scout", "Archer" };

    public static string AiName = "";

    public string playerName;
    private List<RoundData> rounds = new List<RoundData>();

    public void SetRandomName()
    {
        playerName = names[Random.Range(0, names.Length)] + Random.Range(10, 100);
        AiName = playerName;
    }

    /// <summary>
    /// The data of round i (from 0); a round not yet played is a lost round with ring 0.
    /// </summary>
    public RoundData GetRoundData(int i)
    {
        while (rounds.Count <= i)
            rounds.Add(new RoundData());
        return rounds[i];
    }

    public void SetRoundData(int round, int ring, bool isWin)
    {
        RoundData data = GetRoundData(round);
        data.ring = ring;
        data.isWin = isWin;
    }
}
