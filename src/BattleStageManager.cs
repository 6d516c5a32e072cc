using UnityEngine;

/// <summary>
/// The ranks in order (inspector content). Each needs its starCount wins before the next; a rank
/// with starCount 0 is the last, open-ended one.
/// </summary>
public class BattleStageManager : MonoBehaviour
{
    public BattleStage.Stage[] stages;

    /// <summary>
    /// The rank reached with wins wins; count gets the wins inside that rank (for the last,
    /// open-ended rank, the wins beyond the earlier ones). Past the end of a list with no
    /// open-ended rank, the last rank is full.
    /// </summary>
    public BattleStage.Stage GetStage(int wins, ref int count)
    {
        for (int i = 0; i < stages.Length; i++)
        {
            BattleStage.Stage stage = stages[i];
            if (stage.starCount == 0 || wins < stage.starCount)
            {
                count = wins;
                return stage;
            }
            wins -= stage.starCount;
        }
        BattleStage.Stage last = stages[stages.Length - 1];
        count = last.starCount;
        return last;
    }
}
