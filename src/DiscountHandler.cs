/*
 * Shows the discounted unlock-all-upgrades offer: both price labels refresh on every enable, and
 * the panel hides itself once a purchase starts or it is closed.
 */
using UnityEngine;
using UnityEngine.UI;
public class DiscountHandler : MonoBehaviour {

	public Text OldCost;
	public Text NewText;

	void OnEnable(){
		PluginManager.Instance.SetProductText ((int)InAppID.UNLOCK_ALL_UPGRADES,OldCost, PluginManager.InAppPriceType.Normal);
		PluginManager.Instance.SetProductText ((int)InAppID.UNLOCK_ALL_UPGRADES,NewText, PluginManager.InAppPriceType.DisCount);
	}

	public void OnDiscountClick()
	{
		PluginManager.Instance.PurchaseProduct ((int)InAppID.UNLOCK_ALL_UPGRADES, PluginManager.InAppPriceType.DisCount);
		// Hides as soon as the purchase call returns; its outcome is not checked here.
		gameObject.SetActive (false);
	}

	public void Close()
	{
		gameObject.SetActive (false);
	}
}
