/*
 * Shows, each frame, how many rewarded-video claims of the chosen kind are left today and what one
 * claim gives. The remaining count is 10 minus the claims recorded in the player's new-day data.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_ShowVideoBounsInfo : MonoBehaviour
{
    public enum ShowType
    {
        Gold,
        Diamond,
        Moves,
        Energy,
    }

    public Text countText;
    public Text getCountText;

    public ShowType showType = ShowType.Diamond;

    void Update()
    {
        int count = 0;
        int getCount = 0;
        switch (showType)
        {
            case ShowType.Gold:
                // For example, 3 gold videos already watched shows "7" and "X100".
                count = 10 - PlayerDataManager.inter.playerNewDayData.videoGetGold;
                getCount = 100;
                break;
            case ShowType.Diamond:
                count = 10 - PlayerDataManager.inter.playerNewDayData.videoGetDiamond;
                getCount = 1;
                break;
            case ShowType.Moves:
                count = 10 - PlayerDataManager.inter.playerNewDayData.videoGetMoves;
                getCount = 1;
                break;
            case ShowType.Energy:
                count = 10 - PlayerDataManager.inter.playerNewDayData.videoGetEnergy;
                getCount = 1;
                break;
        }
        // countText is optional, but getCountText is always written and must be assigned.
        if (countText != null)
        {
            countText.text = count.ToString();
        }
        getCountText.text = "X" + getCount;
    }

}
