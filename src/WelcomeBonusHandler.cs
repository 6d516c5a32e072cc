/*
 * Shows a welcome bonus panel with a pulsing cash bag and claim button. Claiming adds 1000 gold,
 * sets the "WelcomeBonus" preference to 1, reports an achievement and hides the panel.
 */
using UnityEngine;

public class WelcomeBonusHandler : MonoBehaviour
{
    public GameObject CashBag;
    public GameObject ClaimButton;
    void OnEnable()
    {
        iTween.PunchScale(CashBag, iTween.Hash("x", 0.5f, "y", 0.5f, "time", 1f, "looptype", iTween.LoopType.loop));
        iTween.PunchScale(ClaimButton, iTween.Hash("x", 0.3f, "y", 0.3f, "time", 0.5f, "looptype", iTween.LoopType.loop));
    }
    public void OnClaimClick()
    {
        PlayerDataManager.inter.gold += 1000;
        PlayerPrefs.SetInt("WelcomeBonus", 1);
        PluginManager.Instance.UnlockAchievment("YOUR_WELCOME_BONUS_ACHIEVEMENT_ID");
        gameObject.SetActive(false);
    }
}
