/*
 * Logs page visits and purchases to Fabric Answers through static calls from AdsManager.
 */
using UnityEngine;
using System.Collections.Generic;
using Fabric.Answers;

public class CrashlyticsHandler : MonoBehaviour {

    /// <summary>
    /// One dictionary is reused and cleared on each call.
    /// </summary>
    static Dictionary<string, object> customAttributes = new Dictionary<string, object>();
    public static void TrackEvent (ReachedPage page, int levelNum)
    {
        customAttributes.Clear();
        switch (page)
        {
            // Menu carries a reached attribute. Level pages use names like "Level_5_Complete",
            // "Level_5_Fail" and "Level_5InGame", the last with no underscore before InGame.
            case ReachedPage.Menu:
                customAttributes.Add("reached", true);
                Answers.LogCustom(page.ToString(), customAttributes);
                break;
            case ReachedPage.InGame:
                Answers.LogCustom("Level_" + levelNum + "InGame", null);
                break;
            case ReachedPage.LevelComplete:
                Answers.LogCustom("Level_" + levelNum + "_Complete", null);
                break;
            case ReachedPage.LevelFail:
                Answers.LogCustom("Level_" + levelNum + "_Fail", null);
                break;
        }
    }

    public static void TrackPurchaseEvent(string productId)
    {
        // Only products known to Purchaser are logged, with their localized price and currency.
        if (Purchaser.Instance.productsDict.ContainsKey(productId))
        {
            Answers.LogPurchase(Purchaser.Instance.productsDict[productId].metadata.localizedPrice, Purchaser.Instance.productsDict[productId].metadata.isoCurrencyCode, true, null, null, productId);
        }
    }
}
