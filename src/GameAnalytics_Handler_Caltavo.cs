/*
 * Forwards design events and Google Play business events to GameAnalytics through a static
 * Instance set in Awake.
 */
using UnityEngine;
using GameAnalyticsSDK;

using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;

public class GameAnalytics_Handler_Caltavo : MonoBehaviour
{

    public static GameAnalytics_Handler_Caltavo Instance;

    public GameAnalytics_Handler_Caltavo()
    {

    }

    private void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {

    }

    public void TrackCustomEvent(string page)
    {
        GameAnalytics.NewDesignEvent(page);
    }
    public void TrackCustomEvent(string page,int levelNo)
    {
        GameAnalytics.NewDesignEvent(page, levelNo);
    }
    public void TrackPurchase(Product product)
    {
        // The decimal localizedPrice is cast to int, which truncates; for example, 4.99 becomes 4.
        // The store receipt and InappPurchaseHandler.Instance.Base64Key are passed along, so that
        // handler must exist.
        GameAnalytics.NewBusinessEventGooglePlay(product.metadata.isoCurrencyCode, (int)(product.metadata.localizedPrice), product.definition.type.ToString(), product.definition.id, "InApp", product.receipt, InappPurchaseHandler.Instance.Base64Key);
    }

}
