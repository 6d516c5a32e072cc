// Stand-in for Unity IAP (UnityEngine.Purchasing): products with their store metadata and a small
// billing store. No store is reachable here, so every purchase answers unpaid (failed) unless a test
// itself sets BillingStore.PayNextPurchases.
using System;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable }

    public class ProductMetadata
    {
        public decimal localizedPrice;
        public string localizedPriceString;
        public string isoCurrencyCode;
        public string localizedTitle;
    }

    public class ProductDefinition
    {
        public string id;
        public ProductType type;
    }

    public class Product
    {
        public ProductMetadata metadata = new ProductMetadata();
        public ProductDefinition definition = new ProductDefinition();
        public string receipt;
        public bool hasReceipt { get { return !string.IsNullOrEmpty(receipt); } }
    }

    /// <summary>The billing stand-in: knows the products it was given and answers each purchase.</summary>
    public static class BillingStore
    {
        /// <summary>Only tests set this; while false every purchase fails.</summary>
        public static bool PayNextPurchases;

        static int orderCount;

        /// <summary>Defines a product by id with its price in US dollars.</summary>
        public static Product AddProduct(string id, ProductType type, decimal price, string title)
        {
            Product product = new Product();
            product.definition.id = id;
            product.definition.type = type;
            product.metadata.localizedPrice = price;
            product.metadata.localizedPriceString = "$" + price.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
            product.metadata.isoCurrencyCode = "USD";
            product.metadata.localizedTitle = title;
            return product;
        }

        /// <summary>Asks to buy the product; the answer comes through onResult (true = paid).</summary>
        public static void InitiatePurchase(Product product, Action<Product, bool> onResult)
        {
            bool paid = PayNextPurchases;
            EngineHost.Print("[billing] purchase " + product.definition.id + " " + product.metadata.localizedPriceString + ": " + (paid ? "paid" : "failed (unpaid)"));
            if (paid)
                product.receipt = "{\"Store\":\"BillingStore\",\"TransactionID\":\"order-" + (++orderCount) + "\",\"Payload\":\"" + product.definition.id + "\"}";
            onResult(product, paid);
        }
    }
}
