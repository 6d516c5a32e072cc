using UnityEngine;
using UnityEngine.UI;
public class DiscountHandler : MonoBehaviour {

	public Text OldCost;
	public Text NewText;

	/// <summary>
	/// Both prices refresh each time the popup is shown.
	/// </summary>
	void OnEnable(){
		PluginManager.Instance.SetProductText (9,OldCost, PluginManager.InAppPriceType.Normal);
		PluginManager.Instance.SetProductText (9,NewText, PluginManager.InAppPriceType.DisCount);
	}

	public void OnDiscountClick()
	{
		PluginManager.Instance.PurchaseProduct (9, PluginManager.InAppPriceType.DisCount);
		// Hides immediately; the purchase result is not awaited here.
		gameObject.SetActive (false);
	}

	public void Close()
	{
		gameObject.SetActive (false);
	}
}
