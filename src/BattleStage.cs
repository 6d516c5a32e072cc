using System;
using UnityEngine;

/// <summary>
/// The ranks of multiplayer.
/// </summary>
public class BattleStage
{
    /// <summary>
    /// A rank: starCount wins pass it; 0 marks the last, open-ended rank.
    /// </summary>
    [Serializable]
    public class Stage
    {
        public Sprite icon;
        public string name;
        public int starCount;
    }
}
