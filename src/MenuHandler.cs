using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class LChandler : MonoBehaviour
{
	private void Start()
	{
	}

	public void OnMainClick()
	{
		SoundManager.instance.OnButtonClick(SoundManager.instance.ButtonClickk);
		SceneManager.LoadScene("Level");
	}

	public void OnMoreGamesClick()
	{
		PluginManager.Instance.MoreGames();
	}
}

public class MenuHandler : MonoBehaviour
{
	public GameObject PlayerNameCanvas;

	public GameObject PlayerNameInMenuu;

	public GameObject StoreBg;

	public GameObject WelcomeBonusBg;

	public GameObject DailyBonusBg;

	public Image MainAvatarImg;

	public Image OnlinePlayerImg;

	public Image MainBg;

	public Sprite[] AllImages;

	public Sprite[] AllAnimals;

	public GameObject DiscountPopUp;

	public Sprite Map;

	public Sprite BlueBg;

	public static MenuHandler instance = null;

    public static bool CanShowDailyBonus;

	/// <summary>
	/// Seeds missing PlayerPrefs flags with 0 so later GetInt checks act on an explicit value.
	/// </summary>
	private void Awake()
	{
		if (!PlayerPrefs.HasKey("WelcomeBonus"))
		{
			PlayerPrefs.SetInt("WelcomeBonus", 0);
		}
		if (!PlayerPrefs.HasKey("UnlockAllLevelsOnly"))
		{
			PlayerPrefs.SetInt("UnlockAllLevelsOnly", 0);
		}
		if (!PlayerPrefs.HasKey("UnlockAllGunsRedDotsOnly"))
		{
			PlayerPrefs.SetInt("UnlockAllGunsRedDotsOnly", 0);
		}
		if (!PlayerPrefs.HasKey("UnlockEveryThing"))
		{
			PlayerPrefs.SetInt("UnlockEveryThing", 0);
		}
		if (!PlayerPrefs.HasKey("LevelCompleteCount"))
		{
			PlayerPrefs.SetInt("LevelCompleteCount", 0);
		}
		if (!PlayerPrefs.HasKey("OnlyOnceDailyBonus"))
		{
			PlayerPrefs.SetInt("OnlyOnceDailyBonus", 0);
		}
		MenuHandler.instance = this;
		// A stored name skips the name-entry canvas; an empty or missing name shows it.
		if (PlayerPrefs.GetString("PlayerName").Length != 0)
		{
			this.PlayerNameInMenuu.GetComponent<Text>().text = PlayerPrefs.GetString("PlayerName");
			this.PlayerNameCanvas.SetActive(false);
		}
		else
		{
			this.PlayerNameCanvas.SetActive(true);
		}
	}

	public void OnAch()
	{
		PluginManager.Instance.ShowAcheivments();
	}

	public void OnLB()
	{
		PluginManager.Instance.ShowLeaderboard();
	}

	public void OnFreeCashClick()
	{
		PluginManager.Instance.ShowRewardedVideoAd(0, RewardType_CaltaVo.Gold);
	}

	public void LoadRandomImage()
	{
		this.OnlinePlayerImg.sprite = this.AllImages[UnityEngine.Random.Range(0, this.AllImages.Length)];
	}

	public void OnStoreClick()
	{
		this.StoreBg.SetActive(true);
	}

	public void LoadMplayerIcon(Image Img)
	{
		// Avatar numbers 0 to 9 map straight to AllImages entries; other values leave the image
		// unchanged.
		switch (PlayerPrefs.GetInt("AvatarNo"))
		{
		case 0:
			Img.sprite = this.AllImages[0];
			break;
		case 1:
			Img.sprite = this.AllImages[1];
			break;
		case 2:
			Img.sprite = this.AllImages[2];
			break;
		case 3:
			Img.sprite = this.AllImages[3];
			break;
		case 4:
			Img.sprite = this.AllImages[4];
			break;
		case 5:
			Img.sprite = this.AllImages[5];
			break;
		case 6:
			Img.sprite = this.AllImages[6];
			break;
		case 7:
			Img.sprite = this.AllImages[7];
			break;
		case 8:
			Img.sprite = this.AllImages[8];
			break;
		case 9:
			Img.sprite = this.AllImages[9];
			break;
		}
	}

	public void ChangeToMap()
	{
		this.MainBg.GetComponent<Image>().sprite = this.Map;
	}

	public void CangeToBlue()
	{
		this.MainBg.GetComponent<Image>().sprite = this.BlueBg;
	}

	private void OnEnable()
	{
		// Reopens the daily bonus once 24 hours or more have passed since the stored start time.
		double timer = TimeCal.GetTimer();
		if (timer >= 24.0)
		{
			this.DailyBonusBg.SetActive(true);
		}
	}

	public void Start()
	{
		// The first-time bonus needs both the persisted one-shot flag and the static flag, which
		// GamePlayManager.Start sets after gameplay has been entered.
		if (PlayerPrefs.GetInt("OnlyOnceDailyBonus") == 0 && MenuHandler.CanShowDailyBonus)
		{
			// Starts the 24-hour window at first display so OnEnable does not show it again
			// straight away.
			TimeCal.StartTimer();
			PlayerPrefs.SetInt("OnlyOnceDailyBonus", 1);
			this.DailyBonusBg.SetActive(true);
		}
		if (PlayerPrefs.GetInt("WelcomeBonus") == 0)
		{
			this.WelcomeBonusBg.SetActive(true);
		}
		else
		{
			this.WelcomeBonusBg.SetActive(false);
		}
		SoundManager.instance.OnMenuBgPlay(SoundManager.instance.MenuBg);
		// Same 0 to 9 avatar mapping as LoadMplayerIcon, applied to the main menu avatar.
		switch (PlayerPrefs.GetInt("AvatarNo"))
		{
		case 0:
			this.MainAvatarImg.sprite = this.AllImages[0];
			break;
		case 1:
			this.MainAvatarImg.sprite = this.AllImages[1];
			break;
		case 2:
			this.MainAvatarImg.sprite = this.AllImages[2];
			break;
		case 3:
			this.MainAvatarImg.sprite = this.AllImages[3];
			break;
		case 4:
			this.MainAvatarImg.sprite = this.AllImages[4];
			break;
		case 5:
			this.MainAvatarImg.sprite = this.AllImages[5];
			break;
		case 6:
			this.MainAvatarImg.sprite = this.AllImages[6];
			break;
		case 7:
			this.MainAvatarImg.sprite = this.AllImages[7];
			break;
		case 8:
			this.MainAvatarImg.sprite = this.AllImages[8];
			break;
		case 9:
			this.MainAvatarImg.sprite = this.AllImages[9];
			break;
		}
		PluginManager.Instance.SetReachedPage(AnalyticsHandler_CaltaVo.Page.Menu_Page);
	}

	private void Update()
	{
#if UNITY_EDITOR
		if (Input.GetKeyDown(KeyCode.Space))
		{
			// In the editor only, pressing Space wipes every saved PlayerPrefs key, including
			// gold-related flags, the name and the daily bonus state.
			PlayerPrefs.DeleteAll();
		}
#endif
	}

	public void UnlockAllLevels()
	{
		// Each loop reads its groups from the same UI's levelManager that bounds it.
		for (int i = 0; i < Cyvotor_ComponentSingletonObject<UI_HuntUI>.instance.levelManager.groupCount; i++)
		{
			GameLevelGroup group = Cyvotor_ComponentSingletonObject<UI_HuntUI>.instance.levelManager.GetGroup(i);
			for (int j = 0; j < group.levelCount; j++)
			{
				GameLevel level = group.GetLevel(j);
				level.Unlock();
			}
		}
		for (int k = 0; k < Cyvotor_ComponentSingletonObject<UI_GameLevelListUI>.instance.levelManager.groupCount; k++)
		{
			GameLevelGroup group2 = Cyvotor_ComponentSingletonObject<UI_GameLevelListUI>.instance.levelManager.GetGroup(k);
			for (int l = 0; l < group2.levelCount; l++)
			{
				GameLevel level2 = group2.GetLevel(l);
				level2.Unlock();
			}
		}
	}
}
