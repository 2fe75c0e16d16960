/*
 * Stands in for the analytics SDKs (Fabric Answers and the Firebase wrapper): the events are
 * printed with the prefix [Analytics], nothing is sent.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Fabric.Answers
{
    public static class Answers
    {
        public static void LogCustom(string eventName, Dictionary<string, object> customAttributes)
        {
            string attributes = customAttributes == null || customAttributes.Count == 0 ? ""
                : " {" + string.Join(", ", customAttributes.Select(a => a.Key + "=" + a.Value)) + "}";
            Debug.Log("[Analytics] Answers event " + eventName + attributes);
        }

        public static void LogPurchase(decimal price, string currency, bool success, string itemName, string itemType, string itemId)
        {
            // itemName and itemType are taken but never printed, while the Answers SDK records
            // both with the purchase event.
            Debug.Log("[Analytics] Answers purchase " + itemId + " " + price + (string.IsNullOrEmpty(currency) ? "" : " " + currency) + (success ? " succeeded" : " failed"));
        }
    }
}

public static class FirebaseAnalyticsHandler
{
    public static void TrackEvent(string eventName) { Debug.Log("[Analytics] Firebase event " + eventName); }

    public static void TrackEvent(int levelNum, string eventName)
    {
        Debug.Log("[Analytics] Firebase event " + eventName + " level " + levelNum);
    }
}
