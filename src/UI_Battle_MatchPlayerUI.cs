/*
 * Fills the match panel with the local player's saved name and icon, a random name and avatar for
 * the opponent, and the elapsed search time. It also holds a searching indicator that Matching
 * turns on and Matched turns off. Awake stores the object in a static instance.
 */
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;

public class UI_Battle_MatchPlayerUI : MonoBehaviour
{
    public Image mPlayerIcon;
    public Text mPlayerName;
    public Image oPlayerIcon;
    public Text oPlayerName;

    public Text matchTimeText;
    public GameObject matchingUI;

    private int matchTime = 0;

    public static UI_Battle_MatchPlayerUI instance;

    public static int OplayerProfileNum = 0;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        matchingUI.SetActive(false);
    }

    public void SetMatchTime(int setTime)
    {
        matchTime = setTime;
        matchTimeText.text = Cyvotor_Tools.TimeString(matchTime, 2);
    }

    public void SetMPlayerData(ShootingPlayer data)
    {
        mPlayerName.text = PlayerPrefs.GetString("PlayerName");
        MenuHandler.instance.LoadMplayerIcon(mPlayerIcon);
    }

    /// <summary>
    /// Integer RandomRange excludes its upper bound, so the index is valid for any non-empty
    /// AllImages. The index is kept in OplayerProfileNum, and the same name and avatar are copied
    /// to PlayerBoard.
    /// </summary>
    public void SetOPlayerData(ShootingPlayer data)
    {

        oPlayerName.text = data.playerName;
        PlayerBoard.instance.O_PlayerTxt.text = data.playerName;

        OplayerProfileNum = UnityEngine.Random.RandomRange(0, MenuHandler.instance.AllImages.Length);


        oPlayerIcon.sprite = MenuHandler.instance.AllImages[OplayerProfileNum];
        PlayerBoard.instance.O_PlayerAvatar.sprite = MenuHandler.instance.AllImages[OplayerProfileNum];
    }

    public void Matching()
    {
        MenuHandler.instance.LoadRandomImage();
        matchingUI.SetActive(true);
    }

    public void Matched()
    {
        matchingUI.SetActive(false);
    }
}
