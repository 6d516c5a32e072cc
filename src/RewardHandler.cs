/*
 * A revive offer popup that pauses play while it is shown. Enabling it sets Time.timeScale to 0
 * and pulses the get button with ignoretimescale so the button still animates. Disabling it
 * restores the scale to 1. Taking the offer lowers fireCount by 2 and resumes play, closing it
 * marks the level lost and shows the lose screen, and OnRequestVideo asks for a bullets rewarded
 * video.
 */
using UnityEngine;

public class RewardHandler : MonoBehaviour
{
	public static RewardHandler instance;

	public GameObject GetButton;

	private void Awake()
	{
		RewardHandler.instance = this;
	}

	private void OnEnable()
	{
		iTween.PunchScale(this.GetButton, iTween.Hash(new object[]
		{
			"x",
			0.5f,
			"y",
			0.5f,
			"time",
			1f,
			"looptype",
            iTween.LoopType.loop,
			"ignoretimescale",
			true
		}));
		Time.timeScale = 0f;
	}

	private void OnDisable()
	{
		Time.timeScale = 1f;
	}

	public void OnGetBulletClick()
	{
		Cyvotor_ComponentSingletonObject<GameController>.instance.gamingData.fireCount -= 2;
		// The status is set back to Gaming and the player controller is re-enabled and reset
		// before the popup hides. OnDisable then sets the time scale to 1 again.
		Cyvotor_ComponentSingletonObject<GameController>.instance.gameStatus = GameController.GameStatus.Gaming;
		Cyvotor_ComponentSingletonObject<ShootingPlayerController>.instance.enabled = true;
		Cyvotor_ComponentSingletonObject<ShootingPlayerController>.instance.ResetPlayer();
		Time.timeScale = 1f;
		base.gameObject.SetActive(false);
	}

	public void OnCloseClick()
	{
		// The status is set to LevelLose and time is restored before the game UI is swapped for
		// the lose screen.
		Cyvotor_ComponentSingletonObject<GameController>.instance.gameStatus = GameController.GameStatus.LevelLose;
		Time.timeScale = 1f;
		Cyvotor_ComponentSingletonObject<UI_GameUI>.instance.Hide();
		Cyvotor_ComponentSingletonObject<UI_LevelLoseUI>.instance.Show();
		base.gameObject.SetActive(false);
	}

	public void OnRequestVideo()
	{
		PluginManager.Instance.SetReachedPage(AnalyticsHandler_CaltaVo.Page.Revive_Clicked);
		PluginManager.Instance.ShowRewardedVideoAd(0, RewardType_CaltaVo.Bullets);
	}
}
