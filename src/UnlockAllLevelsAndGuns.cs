/*
 * Runs a popup that offers either the all-levels or the all-weapons purchase, chosen by
 * IsUnlockAllLevels. When enabled, it fills the price label and scales each anim object up from
 * zero. One second later it starts a looping pulse on the buy button. A buy click starts the
 * purchase and hides the popup.
 */
using UnityEngine;
using UnityEngine.UI;
public class UnlockAllLevelsAndGuns : MonoBehaviour
{
    public bool IsUnlockAllLevels;
    public Text AmountText;

    public GameObject[] anims;
    public GameObject BuyButton;
    void OnEnable()
    {
        if (IsUnlockAllLevels)
        {
            PluginManager.Instance.SetProductText((int)InAppID.UNLOCK_ALL_GAMES, AmountText, PluginManager.InAppPriceType.Normal);
        }
        else
        {
            PluginManager.Instance.SetProductText((int)InAppID.UNLOCK_ALL_WEAPONS, AmountText, PluginManager.InAppPriceType.Normal);
        }
        float DelayTime = 0;
        for (int i = 0; i < anims.Length; i++)
        {
            // The delay grows by 0.01 s per object. With three anims, for example, the delays are
            // 0, 0.01 and 0.02 s, and each scale-in lasts 0.5 s.
            iTween.ScaleFrom(anims[i], iTween.Hash("scale", Vector3.zero, "time", 0.5, "delay", DelayTime, "easeType", iTween.EaseType.easeOutBack));
            DelayTime += 0.01f;
        }
        // Invoke finds punchBuy by its name string, so renaming that method silently stops the
        // button pulse.
        Invoke("punchBuy", 1);
    }
    public void punchBuy()
    {
        iTween.PunchScale(BuyButton, iTween.Hash("x", 0.5f, "y", 0.5f, "time", 1f, "looptype", iTween.LoopType.loop));
    }
    public void OnBuyClick(int N)
    {
        switch (N)
        {
            case 0:
                PluginManager.Instance.PurchaseProduct((int)InAppID.UNLOCK_ALL_GAMES, PluginManager.InAppPriceType.Normal);
                OnCloseClick();
                break;
            case 1:
                PluginManager.Instance.PurchaseProduct((int)InAppID.UNLOCK_ALL_WEAPONS, PluginManager.InAppPriceType.Normal);
                OnCloseClick();
                break;
        }
    }
    public void OnCloseClick()
    {
        gameObject.SetActive(false);
    }
}
