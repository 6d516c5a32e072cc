/*
 * Sends custom events and purchase records to Fabric Answers through a static Instance set in
 * Awake.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;

public class CrashlyticsHandler_CaltaVo : MonoBehaviour
{

    public static CrashlyticsHandler_CaltaVo Instance;

    public CrashlyticsHandler_CaltaVo()
    {
    }
    public void Awake()
    {
        Instance = this;
    }
    public void TrackCustomEvent(string page)
    {
        Dictionary<string, object> eventAttributes = new Dictionary<string, object>();

        // The one-argument form always sends the same single attribute pair, so only the event
        // name varies between calls.
        eventAttributes.Add("samba", "samba");

        Fabric.Answers.Answers.LogCustom(page, eventAttributes);
    }
    public void TrackCustomEvent(string page, int levelNo)
    {
        Dictionary<string, object> eventAttributes = new Dictionary<string, object>();

        // The attribute key is the page name and the value is the level as a string; for example,
        // TrackCustomEvent("Win", 3) logs event "Win" with {"Win": "3"}.
        eventAttributes.Add(page, levelNo.ToString());

        Fabric.Answers.Answers.LogCustom(page, eventAttributes);
    }
    public void TrackPurchase(Product product)
    {
        // Reports price, currency, title, product type and id read from the Unity IAP Product,
        // with the success argument fixed to true.
        Fabric.Answers.Answers.LogPurchase(
               product.metadata.localizedPrice,
               product.metadata.isoCurrencyCode,
               true,
               product.metadata.localizedTitle,
               product.definition.type.ToString(),
               product.definition.id);
    }


}
