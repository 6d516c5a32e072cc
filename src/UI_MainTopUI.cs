/*
 * Keeps the top bar in step with player data every frame: gold, player level and experience
 * progress. Its buttons open the store tab, the settings panel or the settings background.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_MainTopUI : MonoBehaviour {

	public Text goldText;
	public Text levelText;
	public Text expText;
	public Slider expScrollbar;
    public GameObject SettingsBg;
	public GUI_Button moreCoinButton;
	public GUI_Button settingButton;

	public UI_ButtonTabGroup buttonGroup;

	// Update is called once per frame
	void Update () {
		goldText.text = PlayerDataManager.inter.gold.ToString();
		int[] levelData = PlayerDataManager.inter.playerLevelData;
		// The stored level is zero-based and shown one-based; for example {4, 30, 120} shows level
		// 5, "30/120" and a slider at 0.25.
		levelText.text = (levelData[0]+1).ToString();
		expText.text = levelData[1] + "/" + levelData[2];
		// The float cast avoids integer division, which would give 30/120 = 0.
		expScrollbar.value = (float)levelData[1]/levelData[2];

		moreCoinButton.SetNewListener(moreCoinButton_OnClick);
		settingButton.SetNewListener(settingButton_OnClick);
	}

	private void moreCoinButton_OnClick(GameObject go)
	{
        buttonGroup.ShowUI(UI_ButtonTab.UIType.Store);
	}

	private void settingButton_OnClick(GameObject go)
	{
		UI_GameSettingUI.instance.Show();
	}

    public void OnSettingsClick()
    {
        SettingsBg.SetActive(true);
    }
}
