/*
 * Pause panel that freezes the game while it is open by setting the global Time.timeScale in Show
 * and restoring it in Hide. Its restart button only hides the panel, which resumes play.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UI_PauseUI : Jun_ComponentSingletonObject<UI_PauseUI>
{

    public GUI_Button mainButton;
    public GUI_Button restartButton;

    // Use this for initialization
    void Start()
    {
        mainButton.SetNewListener(mainButton_OnClick);
        restartButton.SetNewListener(restartButton_OnClick);
        Hide();
    }

    public override void Show()
    {
        base.Show();
        Time.timeScale = 0;
        PluginManager.Instance.SetReachedPage(AnalyticsHandler_CaltaVo.Page.PausePage);
    }
    public override void Hide()
    {
        base.Hide();
        Time.timeScale = 1;
    }

    void mainButton_OnClick(GameObject go)
    {
        ModesBilin.IsMenuClicked = true;
        PluginManager.Instance.ShowLevelCompletedInterstitialAd();
        // Time.timeScale is global and persists across scene loads, so it must be back at 1 before
        // the home scene loads through the win panel's handler below.
        Time.timeScale = 1;
        Hide();
        PluginManager.Instance.SetReachedPage(AnalyticsHandler_CaltaVo.Page.Pause_To_Home);
        UI_LevelCompleteUI.instance.mainButton_OnClick(go);
    }

    private void restartButton_OnClick(GameObject go)
    {
        Hide();
    }

    public void OnMoreGamesClick()
    {
        PluginManager.Instance.MoreGames();
    }
}
