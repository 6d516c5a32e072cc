/*
 * Handles the three paid multiplayer entries. Each click first stores its mode in the static
 * MultiplayerMode (1, 2 or 3), which PlayerBoard reads when it is enabled. If the player can pay
 * 1000, 2000 or 3000 gold, the gold is spent, the battle UI starts, this object's first child is
 * swapped for its second and every AllDownButtons button is locked. Otherwise a toast is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class MultiPlayerSetUp : MonoBehaviour
{
	public static int MultiplayerMode;

	public GameObject[] AllDownButtons;

	private void Start()
	{
	}

	public void OnEasyClick()
	{
		// The mode is set before the gold check, so a failed attempt still leaves MultiplayerMode
		// at 1.
		MultiPlayerSetUp.MultiplayerMode = 1;
		Debug.LogError("Easy");
		// Exactly 1000 gold is enough and leaves 0.
		if (PlayerDataManager.inter.gold >= 1000)
		{
			PlayerDataManager.inter.gold -= 1000;
			Cyvotor_ComponentSingletonObject<UI_BattleUI>.instance.OnBattleClick();
			// The object needs at least two children: child 0 is hidden and child 1 is shown.
			base.gameObject.transform.GetChild(0).gameObject.SetActive(false);
			base.gameObject.transform.GetChild(1).gameObject.SetActive(true);
			for (int i = 0; i < this.AllDownButtons.Length; i++)
			{
				// Each entry needs a GUI_Button component.
				this.AllDownButtons[i].GetComponent<GUI_Button>().interactable = false;
			}
		}
        else
        {
            PluginManager.Instance.ShowToast("No Enough Gold");
        }
	}

	public void OnMediumClick()
	{
		MultiPlayerSetUp.MultiplayerMode = 2;
		if (PlayerDataManager.inter.gold >= 2000)
		{
			PlayerDataManager.inter.gold -= 2000;
			Cyvotor_ComponentSingletonObject<UI_BattleUI>.instance.OnBattleClick();
			base.gameObject.transform.GetChild(0).gameObject.SetActive(false);
			base.gameObject.transform.GetChild(1).gameObject.SetActive(true);
			for (int i = 0; i < this.AllDownButtons.Length; i++)
			{
				this.AllDownButtons[i].GetComponent<GUI_Button>().interactable = false;
			}
		}
		else
		{
            PluginManager.Instance.ShowToast("No Enough Gold");
        }
	}

	public void OnHardClick()
	{
		MultiPlayerSetUp.MultiplayerMode = 3;
		if (PlayerDataManager.inter.gold >= 3000)
		{
			PlayerDataManager.inter.gold -= 3000;
			Cyvotor_ComponentSingletonObject<UI_BattleUI>.instance.OnBattleClick();
			base.gameObject.transform.GetChild(0).gameObject.SetActive(false);
			base.gameObject.transform.GetChild(1).gameObject.SetActive(true);
			for (int i = 0; i < this.AllDownButtons.Length; i++)
			{
				this.AllDownButtons[i].GetComponent<GUI_Button>().interactable = false;
			}
		}
		else
		{
            PluginManager.Instance.ShowToast("No Enough Gold");
        }
	}
}
