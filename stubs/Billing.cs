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
    public class Product
    {
        public ProductMetadata metadata { get; private set; }
        public Product(ProductMetadata metadata) { this.metadata = metadata; }
    }

    public class ProductMetadata
    {
        public decimal localizedPrice { get; private set; }
        public string isoCurrencyCode { get; private set; }
        public ProductMetadata(decimal localizedPrice, string isoCurrencyCode)
        {
            this.localizedPrice = localizedPrice;
            this.isoCurrencyCode = isoCurrencyCode;
        }
    }
}

public class Purchaser : MonoBehaviour
{
    public static Purchaser Instance;
    readonly Dictionary<string, Product> products = new Dictionary<string, Product>();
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
            decimal price = i < Prices.Length ? Prices[i] : 0.99m;
            products[ads.productIds[i].id] = new Product(new ProductMetadata(price, "USD"));
            PlayerPrefs.SetString(ads.productIds[i].id, "$" + price.ToString("0.00", CultureInfo.InvariantCulture));
        }
    }

    /// <summary>The store's products: every id in AdsManager.productIds once it has loaded them.</summary>
    public Dictionary<string, Product> productsDict
    {
        get
        {
            AdsManager ads = AdsManager.Instance;
            if (ads != null && ads.productIds != null)
                foreach (var entry in ads.productIds)
                    if (entry != null && entry.id != null && !products.ContainsKey(entry.id))
                        products[entry.id] = new Product(new ProductMetadata(0m, ""));
            return products;
        }
    }

    public void BuyProductID(int productIndex)
    {
        AdsManager ads = AdsManager.Instance;
        if (ads == null || ads.productIds == null || productIndex < 0 || productIndex >= ads.productIds.Length)
        {
            Debug.Log("[Billing] no product at index " + productIndex + ", nothing bought");
            return;
        }
        string id = ads.productIds[productIndex].id;
        Debug.Log("[Billing] buy " + id + ": the store answered NOT PAID, nothing granted");
    }
}
