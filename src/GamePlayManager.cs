/*
 * A gameplay scene singleton. On start it clears the background clip, reports the game page,
 * requests an interstitial and sets MenuHandler.CanShowDailyBonus. Every enable activates one
 * random entry of AllSetsInScene. It can also unlock every level in levelManager and every item in
 * redDotDatas and gunDatas.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GamePlayManager : MonoBehaviour
{
	public static GamePlayManager instance;

	public GameObject[] AllSetsInScene;

	private int presentNum;

	public static int SetCount;

	public GameLevelManager levelManager;

	public List<UI_ArsenalManagerUI.ItemData> gunDatas = new List<UI_ArsenalManagerUI.ItemData>();

	public List<UI_ArsenalManagerUI.ItemData> redDotDatas = new List<UI_ArsenalManagerUI.ItemData>();

	private void Awake()
	{
		instance = this;
	}

	private void Start()
	{
		SoundManager.instance.BgAS.clip = null;
		PluginManager.Instance.SetReachedPage(AnalyticsHandler_CaltaVo.Page.Game_Page);
		PluginManager.Instance.RequestInterstitial(0);
		MenuHandler.CanShowDailyBonus = true;
	}

	private void OnEnable()
	{
		// Random.Range with ints excludes the upper bound, so the index falls between 0 and Length
		// − 1.
		this.presentNum = UnityEngine.Random.Range(0, this.AllSetsInScene.Length);
		GamePlayManager.SetCount = this.presentNum;
		// SetCount was just set to presentNum, so this check always holds. The set is then chosen
		// by a second random draw.
		if (GamePlayManager.SetCount == this.presentNum)
		{
			this.presentNum = UnityEngine.Random.Range(0, this.AllSetsInScene.Length);
			this.AllSetsInScene[this.presentNum].SetActive(true);
		}
		else
		{
			this.AllSetsInScene[this.presentNum].SetActive(true);
		}
	}

	public void UnlockAllLevelsData()
	{
		// This walks every group and every level within it, and empty groups add nothing.
		for (int i = 0; i < this.levelManager.groupCount; i++)
		{
			GameLevelGroup group = this.levelManager.GetGroup(i);
			for (int j = 0; j < group.levelCount; j++)
			{
				GameLevel level = group.GetLevel(j);
				level.Unlock();
			}
		}
	}

	public void UnlockAllGunsData()
	{
		// Red-dot items are unlocked first and guns after, and an empty list does nothing.
		foreach (UI_ArsenalManagerUI.ItemData redDot in this.redDotDatas)
		{
			redDot.Unlock();
		}
		foreach (UI_ArsenalManagerUI.ItemData gun in this.gunDatas)
		{
			gun.Unlock();
		}
	}
}
