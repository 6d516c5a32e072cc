/*
 * Fills the end-of-battle screen. Show counts the rounds each player won over three rounds, lights
 * the matching trophies and writes the score as "mine:theirs". When the counts differ, the flash
 * and win marker move onto the winner's panel. A local win also shows the reward and unlocks the
 * achievement for multiplayer modes 1 to 3, while a loss shows the fourth CostsInOurLc entry.
 * Equal counts hide both effects and show a tie title.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Game_BattleCompleteUI : MonoBehaviour
{
    public UI_Game_BattlePlayerUI mPlayerUI;
    public UI_Game_BattlePlayerUI oPlayerUI;

    public Text titleText;
    public Text scoreText;
    public GameObject flash;
    public GameObject winUI;
    public GameObject[] Costs;
    public GameObject[] CostsInOurLc;

    [Header("BattleLC")]
    public GameObject Our_BattleLC;

    public GameObject M_PlayerWinnerImg;
    public GameObject O_PlayerWinnerImg;

    public GameObject M_PlayerWinnerImgGlow;
    public GameObject O_PlayerWinnerImgGlow;

    public void Show()
    {
        Our_BattleLC.SetActive(true);
        int mPlayerWinRoundCount = 0;
        int oPlayerWinRoundCount = 0;

        for (int i = 0; i < 3; i++)
        {
            // Exactly rounds 0 to 2 are read, so each player must have round data for three
            // rounds.
            ShootingPlayer.RoundData mPlayerRoundData = GameController.mPlayer.GetRoundData(i);
            ShootingPlayer.RoundData oPlayerRoundData = GameController.oPlayer.GetRoundData(i);

            mPlayerUI.playerNameText.text = "Me";
            oPlayerUI.playerNameText.text = GameController.oPlayer.playerName;

            if (mPlayerRoundData.isWin)
            {
                mPlayerUI.SetRoundWin(i);
                mPlayerWinRoundCount++;
            }

            // Each player is checked on their own, so a round flagged as won for both counts for
            // both.
            if (oPlayerRoundData.isWin)
            {
                oPlayerUI.SetRoundWin(i);
                oPlayerWinRoundCount++;
            }
        }

        // For example, rounds won, lost, won for the local player give "2:1" and lead to the win
        // branch.
        scoreText.text = mPlayerWinRoundCount + ":" + oPlayerWinRoundCount;

        if (mPlayerWinRoundCount != oPlayerWinRoundCount)
        {
            flash.SetActive(true);
            winUI.SetActive(true);

            if (mPlayerWinRoundCount > oPlayerWinRoundCount)
            {
                // One chained assignment moves both the flash and the win marker to the local
                // panel's world position.
                flash.transform.position = winUI.transform.position = mPlayerUI.transform.position;

                M_PlayerWinnerImg.SetActive(true);
                O_PlayerWinnerImg.SetActive(false);

                M_PlayerWinnerImgGlow.SetActive(true);
                O_PlayerWinnerImgGlow.SetActive(false);

                titleText.text = "YOU WIN!";
                Debug.LogError(MultiPlayerSetUp.MultiplayerMode);
                if(MultiPlayerSetUp.MultiplayerMode  == 1)
                {
                    // Modes 1, 2 and 3 pick index 0, 1 and 2 of both reward arrays. Any other mode
                    // shows no reward.
                    Costs[0].SetActive(true);
                    CostsInOurLc[0].SetActive(true);
                    PluginManager.Instance.UnlockAchievment("ACHIEVEMENT_ID_MULTIPLAYER_10");
                }
                if (MultiPlayerSetUp.MultiplayerMode == 2)
                {
                    Costs[1].SetActive(true);
                    CostsInOurLc[1].SetActive(true);
                    PluginManager.Instance.UnlockAchievment("ACHIEVEMENT_ID_MULTIPLAYER_50");
                }
                if (MultiPlayerSetUp.MultiplayerMode == 3)
                {
                    Costs[2].SetActive(true);
                    CostsInOurLc[2].SetActive(true);
                    PluginManager.Instance.UnlockAchievment("ACHIEVEMENT_ID_MULTIPLAYER_100");

                }
            }
            else
            {
                flash.transform.position = winUI.transform.position = oPlayerUI.transform.position;

                titleText.text = "YOU LOSE!";

                M_PlayerWinnerImg.SetActive(false);
                O_PlayerWinnerImg.SetActive(true);

                M_PlayerWinnerImgGlow.SetActive(false);
                O_PlayerWinnerImgGlow.SetActive(true);

                // Index 3 is used only on a loss, so CostsInOurLc needs four entries.
                CostsInOurLc[3].SetActive(true);
            }
        }
        else
        {
            flash.SetActive(false);
            winUI.SetActive(false);

            if (titleText)
                titleText.text = "LEVEL THE SCORE";
        }
    }
}
