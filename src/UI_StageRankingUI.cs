/*
 * Builds the stage ranking list. Start feeds in 50 generated entries named "TestPlayer:1" to
 * "TestPlayer:50" with scores from 60 down to 11. ShowRanking reuses pooled item views, adding or
 * hiding rows as the data size changes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UI_StageRankingUI : MonoBehaviour
{
    public class RankingData
    {
        public int rank;
        public string playerName;
        public int score;
    }

    public BattleStageManager battleStageManager;

    public UI_StageRanking_ItemUI itemUI;
    public Transform itemRoot;

    private List<UI_StageRanking_ItemUI> itemUIs = new List<UI_StageRanking_ItemUI>();

    // Use this for initialization
    void Start()
    {
        RankingData[] test = new RankingData[50];

        for (int i = 0; i < test.Length; i++)
        {
            RankingData data = new RankingData();
            data.rank = i;
            data.playerName = "TestPlayer:" + (i + 1);
            data.score = 60 - i;
            test[i] = data;
        }
        ShowRanking(test);
    }

    void ShowRanking(RankingData[] rankingDatas)
    {
        // The loop covers whichever is larger, so new rows are created and surplus rows are
        // hidden; for example a pool of 50 given 30 entries hides rows 30 to 49.
        int maxLength = (itemUIs.Count > rankingDatas.Length) ? itemUIs.Count : rankingDatas.Length;

        for (int i = 0; i < maxLength; i++)
        {
            if (i >= itemUIs.Count)
            {
                GameObject go = Instantiate(itemUI.gameObject, itemRoot);
                UI_StageRanking_ItemUI ui = go.GetComponent<UI_StageRanking_ItemUI>();
                itemUIs.Add(ui);
            }

            if (i >= rankingDatas.Length)
            {
                itemUIs[i].gameObject.SetActive(false);
            }
            else
            {
                int starCount = 0;
                // GetStage maps the score to a stage and writes the star count through the ref
                // argument.
                BattleStage.Stage curStage = battleStageManager.GetStage(rankingDatas[i].score, ref starCount);
                itemUIs[i].gameObject.SetActive(true);
                // The row's position i is passed as the rank, not the entry's rank field.
                itemUIs[i].SetStage(curStage, rankingDatas[i].playerName, i, starCount);
            }

        }
    }
}
