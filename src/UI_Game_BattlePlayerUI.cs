/*
 * Fills one player panel of the battle screens. On enable, a non-AI panel takes the name and
 * avatar number saved in PlayerPrefs. An AI panel takes the static AI name and the opponent
 * profile number from the match screen. SetRoundWin colours the trophy for a won round.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Game_BattlePlayerUI : MonoBehaviour
{
    public Image playerIcon;
    public Image[] trophys;
    public Text playerNameText, scoreText;
    public Sprite[] AllSprites;

    public bool IsAi;
    public Image M_PlayerAvatar, O_PlayerAvatar;

    public Text OurPlayerName, O_PlayerName;

    public void OnEnable()
    {
        if (IsAi == false)
        {
            playerNameText.text = PlayerPrefs.GetString("PlayerName");
            OurPlayerName.text = PlayerPrefs.GetString("PlayerName");
            // GetInt returns 0 when no avatar was saved, which selects the first sprite.
            LoadMplayerIcon(PlayerPrefs.GetInt("AvatarNo"));
        }
        else
        {
            playerNameText.text = ShootingPlayer.AiName;
            O_PlayerName.text = ShootingPlayer.AiName;
            // LoadMplayerIcon always writes M_PlayerAvatar, so an AI panel also sets that image.
            LoadMplayerIcon(UI_Battle_MatchPlayerUI.OplayerProfileNum);
        }
    }

    public void SetRoundWin(int round)
    {
        // Rounds beyond the trophy count are ignored rather than indexing out of range.
        if (round < trophys.Length)
        {
            trophys[round].color = Color.yellow;
        }
    }

    public void LoadMplayerIcon(int N)
    {
        // Numbers 0 to 9 select the sprite at the same index, so AllSprites needs an entry for
        // each number used. Any other number leaves both images unchanged.
        switch (N)
        {
            case 0:
                playerIcon.sprite = AllSprites[0];
                M_PlayerAvatar.sprite = AllSprites[0];
                break;
            case 1:
                playerIcon.sprite = AllSprites[1];
                M_PlayerAvatar.sprite = AllSprites[1];
                break;
            case 2:
                playerIcon.sprite = AllSprites[2];
                M_PlayerAvatar.sprite = AllSprites[2];
                break;
            case 3:
                playerIcon.sprite = AllSprites[3];
                M_PlayerAvatar.sprite = AllSprites[3];
                break;
            case 4:
                playerIcon.sprite = AllSprites[4];
                M_PlayerAvatar.sprite = AllSprites[4];
                break;
            case 5:
                playerIcon.sprite = AllSprites[5];
                M_PlayerAvatar.sprite = AllSprites[5];
                break;
            case 6:
                playerIcon.sprite = AllSprites[6];
                M_PlayerAvatar.sprite = AllSprites[6];
                break;
            case 7:
                playerIcon.sprite = AllSprites[7];
                M_PlayerAvatar.sprite = AllSprites[7];
                break;
            case 8:
                playerIcon.sprite = AllSprites[8];
                M_PlayerAvatar.sprite = AllSprites[8];
                break;
            case 9:
                playerIcon.sprite = AllSprites[9];
                M_PlayerAvatar.sprite = AllSprites[9];
                break;
            default:
                break;
        }
    }
}
