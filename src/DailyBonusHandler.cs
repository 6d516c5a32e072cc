/*
 * Runs a seven-day gold bonus panel whose progress is kept in the "DailyBonusClaim" count and the
 * "DailyBonusTime" timestamp in PlayerPrefs. On enable it pops each entry of anims in with
 * staggered bounce tweens, then unlocks and pulses the one claim button whose index equals the
 * stored count. A claim adds 500 gold per day step (500 up to 3500), saves the current time, hides
 * the panel and advances the count, except on the last day. GetTimer reports fractional hours
 * since the saved time.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class DailyBonusHandler : MonoBehaviour
{
	/// <summary>
	/// Indexed by the claim count from 0 to 6, and each entry needs a Button component.
	/// </summary>
	public GameObject[] DaysClaimButtons;

	public GameObject[] anims;

	public void OnEnable()
	{
		// The delay grows by 0.15 s per entry, so the third entry (i = 2) starts at 0.30 s and
		// each one scales up from zero over 0.5 s.
		float delay = 0f;
		for (int i = 0; i < anims.Length; i++)
		{
			iTween.ScaleFrom(anims[i], iTween.Hash(new object[]
			{
				"x",
				0,
				"y",
				0,
				"time",
                0.5,
                "delay",
                delay,
                "easeType",
                iTween.EaseType.easeOutBounce
			}));
			delay += 0.15f;
		}
		// This runs on every enable, so the current day's button is unlocked each time the panel
		// opens.
		ClaimButtonCheck();
	}

	public void StartTimer()
	{
		DateTime now = System.DateTime.Now;
		// Saved in the current culture's DateTime.ToString format, which GetTimer reads back with
		// DateTime.Parse.
		PlayerPrefs.SetString("DailyBonusTime", now.ToString());
	}


    public static double GetTimer()
    {
        // A missing key falls back to the current time, so the result stays near 0 hours until
        // StartTimer has run once.
        DateTime dateTime = System.DateTime.Parse(PlayerPrefs.GetString("DailyBonusTime", System.DateTime.Now.ToString()));
        DateTime now = System.DateTime.Now;
        TimeSpan timeSpan = now.Subtract(dateTime);
        // The result is fractional, so a claim made 36 hours and 30 minutes ago yields 36.5.
        return timeSpan.TotalHours;
    }
	public void ClaimButtonCheck()
	{
		// Only the button that matches the count is made interactable and pulsed, and no other
		// button is changed here. A count outside 0 to 6 matches no case.
		switch (PlayerPrefs.GetInt("DailyBonusClaim"))
		{
		case 0:
			DaysClaimButtons[0].GetComponent<Button>().interactable = true;
			// With LoopType.loop the 0.5 punch repeats every 1 s.
			iTween.PunchScale(DaysClaimButtons[0], iTween.Hash(new object[]
			{
				"x",
				0.5f,
				"y",
				0.5f,
				"time",
				1f,
				"looptype",
                iTween.LoopType.loop
			}));
			break;
		case 1:
			DaysClaimButtons[1].GetComponent<Button>().interactable = true;
			iTween.PunchScale(DaysClaimButtons[1], iTween.Hash(new object[]
			{
				"x",
				0.5f,
				"y",
				0.5f,
				"time",
				1f,
				"looptype",
                iTween.LoopType.loop
			}));
			break;
		case 2:
			DaysClaimButtons[2].GetComponent<Button>().interactable = true;
			iTween.PunchScale(DaysClaimButtons[2], iTween.Hash(new object[]
			{
				"x",
				0.5f,
				"y",
				0.5f,
				"time",
				1f,
				"looptype",
                iTween.LoopType.loop
			}));
			break;
		case 3:
			DaysClaimButtons[3].GetComponent<Button>().interactable = true;
			iTween.PunchScale(DaysClaimButtons[3], iTween.Hash(new object[]
			{
				"x",
				0.5f,
				"y",
				0.5f,
				"time",
				1f,
				"looptype",
                iTween.LoopType.loop
			}));
			break;
		case 4:
			DaysClaimButtons[4].GetComponent<Button>().interactable = true;
			iTween.PunchScale(DaysClaimButtons[4], iTween.Hash(new object[]
			{
				"x",
				0.5f,
				"y",
				0.5f,
				"time",
				1f,
				"looptype",
                iTween.LoopType.loop
			}));
			break;
		case 5:
			DaysClaimButtons[5].GetComponent<Button>().interactable = true;
			iTween.PunchScale(DaysClaimButtons[5], iTween.Hash(new object[]
			{
				"x",
				0.5f,
				"y",
				0.5f,
				"time",
				1f,
				"looptype",
                iTween.LoopType.loop
			}));
			break;
		case 6:
			DaysClaimButtons[6].GetComponent<Button>().interactable = true;
			iTween.PunchScale(DaysClaimButtons[6], iTween.Hash(new object[]
			{
				"x",
				0.5f,
				"y",
				0.5f,
				"time",
				1f,
				"looptype",
                iTween.LoopType.loop
			}));
			break;
		}
	}

	public void ClaimButtonClick(int N)
	{
		// N is the day index and the reward is 500 × (N + 1), so N = 3 adds 2000. Each case saves
		// the time first and then hides the panel.
		switch (N)
		{
		case 0:
			StartTimer();
			PlayerDataManager.inter.gold += 500;
			PluginManager.Instance.ShowToast("500 Gold Added Successfully");
			base.gameObject.SetActive(false);
			// The count is read and then stored plus one, so the next opening offers the following
			// day's button.
			PlayerPrefs.SetInt("DailyBonusClaim", PlayerPrefs.GetInt("DailyBonusClaim") + 1);
			break;
		case 1:
			StartTimer();
			PlayerDataManager.inter.gold += 1000;
			PluginManager.Instance.ShowToast("1000 Gold Added Successfully");
			base.gameObject.SetActive(false);
			PlayerPrefs.SetInt("DailyBonusClaim", PlayerPrefs.GetInt("DailyBonusClaim") + 1);
			break;
		case 2:
			StartTimer();
			PlayerDataManager.inter.gold += 1500;
			PluginManager.Instance.ShowToast("1500 Gold Added Successfully");
			base.gameObject.SetActive(false);
			PlayerPrefs.SetInt("DailyBonusClaim", PlayerPrefs.GetInt("DailyBonusClaim") + 1);
			break;
		case 3:
			StartTimer();
			PlayerDataManager.inter.gold += 2000;
			PluginManager.Instance.ShowToast("2000 Gold Added Successfully");
			base.gameObject.SetActive(false);
			PlayerPrefs.SetInt("DailyBonusClaim", PlayerPrefs.GetInt("DailyBonusClaim") + 1);
			break;
		case 4:
			StartTimer();
			PlayerDataManager.inter.gold += 2500;
			PluginManager.Instance.ShowToast("2500 Gold Added Successfully");
			base.gameObject.SetActive(false);
			PlayerPrefs.SetInt("DailyBonusClaim", PlayerPrefs.GetInt("DailyBonusClaim") + 1);
			break;
		case 5:
			StartTimer();
			PlayerDataManager.inter.gold += 3000;
			PluginManager.Instance.ShowToast("3000 Gold Added Successfully");
			base.gameObject.SetActive(false);
			PlayerPrefs.SetInt("DailyBonusClaim", PlayerPrefs.GetInt("DailyBonusClaim") + 1);
			break;
		case 6:
			StartTimer();
			PlayerDataManager.inter.gold += 3500;
			PluginManager.Instance.ShowToast("3500 Gold Added Successfully");
			base.gameObject.SetActive(false);
			// Day 6 leaves the count at 6, so later openings offer this last button again.
			break;
		}
	}
}
