using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Result panel shown when a level is lost, with a one-time continue offer and occasional purchase
/// pop-ups.
/// </summary>
public class UI_LevelLoseUI : Jun_ComponentSingletonObject<UI_LevelLoseUI>
{
    /// <summary>
    /// Static, so it survives scene reloads; starting at 3 makes the very first loss show the
    /// pop-up.
    /// </summary>
    public static int LFcount = 3;
    public GameObject watchVideoUI;
    public GameObject gameOverUI;
    public GUI_Button mainButton;
    public GUI_Button restartButton;
    public GUI_Button watchVideoButton;
    public GameObject UnlockAllLevels;
    public GameObject UnlockAllGuns;
    public Jun_AudioSetting loseAudio;
    public GameObject[] UnlockAllLevelsAndGuns;
    bool watchVideo;

    void Start()
    {
        mainButton.SetNewListener(mainButton_OnClick);
        restartButton.SetNewListener(restartButton_OnClick);
        watchVideoButton.SetNewListener(watchVideoButton_OnClick);
        Hide();

    }
    public void LevelFailUnlockAllPopUp()
    {
        // The random index covers the whole array but only 0 and 1 are handled, so a longer array
        // sometimes shows nothing.
        int rand = Random.Range(0, UnlockAllLevelsAndGuns.Length);
        switch (rand)
        {
            case 0:
                // A pop-up stays hidden when its item or the full bundle is already owned.
                if (PlayerPrefs.GetInt("UnlockAllLevelsOnly") == 0 && PlayerPrefs.GetInt("UnlockEveryThing") == 0)
                {
                    UnlockAllLevelsAndGuns[0].SetActive(true);
                }
                break;

            case 1:
                if (PlayerPrefs.GetInt("UnlockAllGunsRedDotsOnly") == 0 && PlayerPrefs.GetInt("UnlockEveryThing") == 0)
                {
                    UnlockAllLevelsAndGuns[1].SetActive(true);
                }
                break;
        }


    }

    public override void Show()
    {
        base.Show();
        if (ThemeSounds.instance)
        {
            ThemeSounds.instance.ThemeSoundsMange(false);
        }
        Jun_AudioManager.inter.Play(loseAudio);


        PluginManager.Instance.SetReachedPage(AnalyticsHandler_CaltaVo.Page.Level_Failed);

        PluginManager.Instance.ShowLevelFailedInterstitialAd();
        CheckForVisibleButtons();
        // Together with the increment below, the pop-up appears on losses 1, 4, 7 and so on, half
        // a second after the panel.
        if (LFcount % 3 == 0)
        {
            Invoke("LevelFailUnlockAllPopUp", .5f);
        }

        LFcount++;
        // Kill goals never get the continue offer; the game-over panel shows straight away.
        if (GameController.instance.gameLevel.goalType == ShootingGameGoalType.Kill)
        {
            watchVideo = true;
        }

        // watchVideo is set to true only after a reward has been granted, so the continue offer
        // appears at most once per panel instance.
        if (watchVideo == false)
        {
            watchVideoUI.SetActive(true);
            gameOverUI.SetActive(false);
        }
        else
        {
            watchVideoUI.SetActive(false);
            gameOverUI.SetActive(true);
        }
    }

    private void mainButton_OnClick(GameObject go)
    {
        // Both buttons reuse the win panel's handlers, so that singleton must exist in the scene.
        UI_LevelCompleteUI.instance.mainButton_OnClick(go);
    }

    private void restartButton_OnClick(GameObject go)
    {
        UI_LevelCompleteUI.instance.restartButton_OnClick(go);
    }

    private void watchVideoButton_OnClick(GameObject go)
    {
        PluginManager.Instance.ShowRewardedVideoAd(0, RewardType_CaltaVo.Revive);
    }

    public void RewardedVideo()
    {
        GetReward();
    }
    void Update()
    {
#if UNITY_EDITOR
        // In the editor only, pressing X grants the continue directly.
        if (Input.GetKeyDown(KeyCode.X))
        {
            WatchVideoSuccess();
        }
#endif
    }
    private void GetReward()
    {
        // Two shots are taken off the used count, e.g. 10 used becomes 8, which gives the player
        // two bullets back.
        GameController.instance.gamingData.fireCount = GameController.instance.gamingData.fireCount - 2;
        // The game is set back to Gaming and the player re-enabled before the game UI is shown
        // again.
        GameController.instance.gameStatus = GameController.GameStatus.Gaming;
        ShootingPlayerController.instance.enabled = true;
        ShootingPlayerController.instance.ResetPlayer();
        UI_GameUI.instance.Show();
        Hide();
        watchVideo = true;
    }
    /// <summary>
    /// Same as GetReward, except it does not use up the one-time continue offer.
    /// </summary>
    public void WatchVideoSuccess()
    {
        GameController.instance.gamingData.fireCount = GameController.instance.gamingData.fireCount - 2;
        GameController.instance.gameStatus = GameController.GameStatus.Gaming;
        ShootingPlayerController.instance.enabled = true;
        ShootingPlayerController.instance.ResetPlayer();
        UI_GameUI.instance.Show();
        Hide();
    }

    public void OnMoreGamesClick()
    {
        PluginManager.Instance.MoreGames();
    }

    public void OnUnlockAllLevelsClick()
    {
        PluginManager.Instance.PurchaseProduct((int)InAppID.UNLOCK_ALL_GAMES, PluginManager.InAppPriceType.Normal);
    }

    public void OnUnlockAllGunsClick()
    {
        PluginManager.Instance.PurchaseProduct((int)InAppID.UNLOCK_ALL_WEAPONS, PluginManager.InAppPriceType.Normal);
    }
    public void CheckForVisibleButtons()
    {

        if (PlayerPrefs.GetInt("UnlockEveryThing") == 0)
        {
            if (PlayerPrefs.GetInt("UnlockAllLevelsOnly") == 0)
            {
                UnlockAllLevels.GetComponent<UnityEngine.UI.Button>().interactable = true;
                iTween.PunchScale(UnlockAllLevels, iTween.Hash("x", .3f, "y", .3f, "time", 0.5f, "looptype", iTween.LoopType.loop));

            }
            else
            {
                UnlockAllLevels.GetComponent<UnityEngine.UI.Button>().interactable = false;
            }

            if (PlayerPrefs.GetInt("UnlockAllGunsRedDotsOnly") == 0)
            {
                UnlockAllGuns.GetComponent<UnityEngine.UI.Button>().interactable = true;
                iTween.PunchScale(UnlockAllGuns, iTween.Hash("x", .3f, "y", .3f, "time", 0.5f, "looptype", iTween.LoopType.loop));

            }
            else
            {
                UnlockAllGuns.GetComponent<UnityEngine.UI.Button>().interactable = false;
            }
        }
        else
        {
            UnlockAllGuns.GetComponent<UnityEngine.UI.Button>().interactable = false;
            UnlockAllLevels.GetComponent<UnityEngine.UI.Button>().interactable = false;
        }

    }



}
