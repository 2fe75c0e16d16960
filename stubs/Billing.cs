/*
 * Stands in for the store (Unity IAP and the game's Purchaser wrapper). The products are the ids
 * in AdsManager.productIds, with no price. Every purchase is answered NOT PAID and nothing is
 * granted: PurchaseSuccess is never called from here.
 */
using System.Collections.Generic;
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

    void Awake() { Instance = this; }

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
