// Stand-in for the Fabric Answers plug-in (Fabric.Answers): builds the Java event objects through the
// Android bridge stand-in and logs them through the project's AnswersSharedInstanceJavaObject.
using System.Collections.Generic;
using Fabric.Answers.Internal;
using UnityEngine;

namespace Fabric.Answers
{
    public static class Answers
    {
        static AnswersSharedInstanceJavaObject sharedInstance;

        static AnswersSharedInstanceJavaObject Shared
        {
            get { return sharedInstance ?? (sharedInstance = new AnswersSharedInstanceJavaObject()); }
        }

        public static void LogCustom(string eventName, Dictionary<string, object> customAttributes)
        {
            var e = new AnswersEventInstanceJavaObject("CustomEvent", eventName);
            if (customAttributes != null)
                foreach (var pair in customAttributes)
                    e.javaObject.Call("putCustomAttribute", pair.Key, pair.Value == null ? "" : pair.Value.ToString());
            Shared.Log("logCustom", e);
        }

        public static void LogPurchase(decimal? price, string currency, bool? success,
                                       string itemName, string itemType, string itemId)
        {
            var e = new AnswersEventInstanceJavaObject("PurchaseEvent");
            if (price != null)
                e.javaObject.Call("putItemPrice", new AndroidJavaObject("java.math.BigDecimal", price.Value.ToString(System.Globalization.CultureInfo.InvariantCulture)));
            if (currency != null)
                e.javaObject.Call("putCurrency", new AndroidJavaClass("java.util.Currency").CallStatic<AndroidJavaObject>("getInstance", currency));
            if (success != null)
                e.javaObject.Call("putSuccess", success.Value);
            if (itemName != null) e.javaObject.Call("putItemName", itemName);
            if (itemType != null) e.javaObject.Call("putItemType", itemType);
            if (itemId != null) e.javaObject.Call("putItemId", itemId);
            Shared.Log("logPurchase", e);
        }
    }
}

namespace Fabric.Answers.Internal
{
    /// <summary>One Answers event on the Java side (e.g. com.crashlytics.android.answers.CustomEvent).</summary>
    internal class AnswersEventInstanceJavaObject
    {
        public AndroidJavaObject javaObject;

        public AnswersEventInstanceJavaObject(string eventType, params object[] args)
        {
            javaObject = new AndroidJavaObject("com.crashlytics.android.answers." + eventType, args);
        }
    }
}
