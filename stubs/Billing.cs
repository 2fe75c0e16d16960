/*
 * Stands in for the store (Unity IAP and the game's Purchaser wrapper). The products are the ids
 * in AdsManager.productIds, each with a plain price whose text is kept under its id, where the game
 * reads its price labels. Every purchase is answered NOT PAID and nothing is granted:
 * PurchaseSuccess is never called from here.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.Purchasing;

namespace UnityEngine.Purchasing
{
    public class Product { public ProductMetadata metadata; }

    public class ProductMetadata
    {
        public decimal localizedPrice;
        public string isoCurrencyCode;
    }
}

public class Purchaser : MonoBehaviour
{
    public static Purchaser Instance;
    /// <summary>The store's products, by id, once the store has started.</summary>
    public readonly Dictionary<string, Product> productsDict = new Dictionary<string, Product>();
    /// <summary>In product order: the five unlocks, coin packs 1-6, the discount pack.</summary>
    static readonly decimal[] Prices = { 2.99m, 1.99m, 1.99m, 2.99m, 4.99m, 0.99m, 1.99m, 4.99m, 9.99m, 19.99m, 49.99m, 0.99m };
    bool initialized;

    void Awake() { Instance = this; }

    /// <summary>The store's start-up, once the ids are loaded: each product gets its price, and its
    /// price text is stored under its id.</summary>
    void Update()
    {
        AdsManager ads = AdsManager.Instance;
        if (initialized || ads == null || ads.productIds == null || ads.productIds.Length == 0) return;
        initialized = true;
        for (int i = 0; i < ads.productIds.Length; i++)
        {
            productsDict[ads.productIds[i].id] = new Product { metadata = new ProductMetadata { localizedPrice = Prices[i], isoCurrencyCode = "USD" } };
            PlayerPrefs.SetString(ads.productIds[i].id, "$" + Prices[i].ToString("0.00", CultureInfo.InvariantCulture));
        }
    }

    public void BuyProductID(int productIndex)
    {
        Debug.Log("[Billing] buy " + AdsManager.Instance.productIds[productIndex].id + ": the store answered NOT PAID, nothing granted");
    }
}
