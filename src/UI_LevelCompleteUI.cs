/*
 * Runs the win panel. Start hides it and wires its three buttons. Show is called when a level is
 * won: it fills the panel in for the level's mode and goal, then runs audio, ads, analytics, rate
 * and share prompts and a leaderboard push through PluginManager. The button handlers leave
 * through scene loads; mainButton_OnClick and restartButton_OnClick are public because the lose
 * and pause panels reuse them. CheckForVisibleButtons sets the two unlock-offer buttons from
 * purchase flags stored in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UI_LevelCompleteUI : Jun_ComponentSingletonObject<UI_LevelCompleteUI>
{
   public Text scoreText;
   public Image starLevelImage;
    public GUI_Button mainButton;
    public GUI_Button restartButton;
    public GUI_Button nextButton;
    public GameObject gameLevelUI;
    public GameObject battleUI;
    public GameObject UnlockAllLevels;
    public GameObject UnlockAllGuns;
    public Sprite[] starLevelIcon;
    public Jun_AudioSetting completeAudio;
    private static int Count;

    // Use this for initialization
    void Start()
    {
        // Hiding first keeps the panel closed in every scene until Show is called; the listeners
        // are attached afterwards.
        Hide();

        mainButton.SetNewListener(mainButton_OnClick);
        restartButton.SetNewListener(restartButton_OnClick);
        nextButton.SetNewListener(nextButton_OnClick);
    }

    public override void Show()
    {
        base.Show();
        // The mode decides which sub-panel is visible: restart and next exist only in Levels mode,
        // and Battle hands its details to the battle complete panel.
        switch (GameController.instance.gameLevel.gameMode)
        {
            case ShootingGameMode.Levels:
                gameLevelUI.SetActive(true);
                battleUI.SetActive(false);
                restartButton.gameObject.SetActive(true);
                nextButton.gameObject.SetActive(true);


                Debug.Log("Star:" + GameController.instance.gamingData.starLevel);
			// Star levels start at 1, so level 3 reads icon index 2; a level of 0 or one above the
			// icon count fails the check below and leaves the previous sprite in place.
			int specImageStar = GameController.instance.gamingData.starLevel-1;
			if (specImageStar < starLevelIcon.Length && specImageStar >= 0) {
				starLevelImage.sprite = starLevelIcon [specImageStar];
			} 

                // Count is static, as UI_LevelLoseUI.LFcount is, so it carries over scene reloads.
                Count++;
            // Fires on the 3rd, 6th, 9th win shown since the game started.
            if (Count % 3 == 0)
            {
                PluginManager.Instance.UnlockAchievment("YOUR_ACHIEVEMENT_ID");
            }
            break;
            case ShootingGameMode.Battle:
                gameLevelUI.SetActive(false);
                battleUI.SetActive(true);
                restartButton.gameObject.SetActive(false);
                nextButton.gameObject.SetActive(false);
                battleUI.GetComponent<UI_Game_BattleCompleteUI>().Show();
                break;
        }

        // This runs after the mode switch, so a Kill goal hides the next button even in Levels
        // mode.
        switch (GameController.instance.gameLevel.goalType)
        {
            case ShootingGameGoalType.Score:
                // The score is shown against the three-star threshold, for example 1500/2000.
                scoreText.text = GameController.instance.gamingData.gameScore + "/" + GameController.instance.gameLevel.GetStarScore(3);
                break;
            case ShootingGameGoalType.Kill:
                nextButton.gameObject.SetActive(false);
                scoreText.text = "Kill:" + GameController.instance.gamingData.curKillCout + "/" + GameController.instance.gamingData.maxKillCount;
                break;
        }

        if (ThemeSounds.instance)
        {
            ThemeSounds.instance.ThemeSoundsMange(false);
        }
        Jun_AudioManager.inter.Play(completeAudio);

        PluginManager.Instance.SetReachedPage(AnalyticsHandler_CaltaVo.Page.Level_Completed);

        PluginManager.Instance.ShowLevelCompletedInterstitialAd();
        CheckForVisibleButtons();

        // PlayerPrefs.GetInt returns 0 for a missing key, so the first completion ever stores 1;
        // the count persists across sessions and is passed to the rate and share prompts and to
        // the final analytics call.
        PlayerPrefs.SetInt("LevelCompleteCount", PlayerPrefs.GetInt("LevelCompleteCount") + 1);
        PluginManager.Instance.ShowRatePopUp(PlayerPrefs.GetInt("LevelCompleteCount"));
        PluginManager.Instance.ShowSharePopUp(PlayerPrefs.GetInt("LevelCompleteCount"));

        // The leaderboard receives the player's gold total, not this level's score.
        PluginManager.Instance.PushScoreToLeaderboard("YOUR_LEADERBOARD_ID", PlayerDataManager.inter.gold);

        PluginManager.Instance.SetReachedPage(AnalyticsHandler_CaltaVo.Page.Level_Completed_Levels, PlayerPrefs.GetInt("LevelCompleteCount"));
    }

    /// <summary>
    /// Sets the menu flag, then loads the scene named Level; it is public so the lose and pause
    /// panels can reuse it.
    /// </summary>
    public void mainButton_OnClick(GameObject go)
    {
        ModesBilin.IsMenuClicked = true;
        SceneManager.LoadScene("Level");
    }

    public void restartButton_OnClick(GameObject go)
    {
        // Reloads the scene the current level names, which restarts that level.
        SceneManager.LoadScene(GameController.instance.gameLevel.loadSceneName);
    }

    private void nextButton_OnClick(GameObject go)
    {
        GameLevel level = GameController.instance.gameLevel.GetNextLevel();
        // The next level goes into the static GameController.gameLevelPrefab because static fields
        // outlive the scene load that follows.
        GameController.gameLevelPrefab = level;
        ModesBilin.IsMenuClicked = true;
        SceneManager.LoadScene("Level");
    }

    public void OnUnlockAllLevelsClick()
    {
        PluginManager.Instance.PurchaseProduct((int)InAppID.UNLOCK_ALL_GAMES, PluginManager.InAppPriceType.Normal);
    }

    public void OnUnlockAllGunsClick()
    {
        PluginManager.Instance.PurchaseProduct((int)InAppID.UNLOCK_ALL_WEAPONS, PluginManager.InAppPriceType.Normal);
    }
    /// <summary>
    /// A PlayerPrefs value of 0, which a missing key also reads as, means not yet bought. When
    /// UnlockEveryThing is set, both buttons are disabled; otherwise each button is enabled with a
    /// looping punch-scale tween unless its own flag is set.
    /// </summary>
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
