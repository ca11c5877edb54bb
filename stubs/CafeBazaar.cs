// Stand-in for the Cafe Bazaar SDKs: in-app billing (every purchase answers not paid) and the games sign-in.
using System;
using System.Collections.Generic;
using System.Linq;

namespace CafeBazaar.Billing
{
    public enum ProductType { Consumable, Subs }

    public class PurchaseInfo
    {
        public string ProductId;
        public ProductType ProductType;
    }

    public class ProductInfo
    {
        public string ProductId;
        public string Description;
    }

    public class Inventory
    {
        public List<PurchaseInfo> Purchases;
        public List<ProductInfo> Products;
    }

    public class Response<T>
    {
        public bool Successful;
        public T Body;
    }

    public static class BazaarBilling
    {
        public static bool IsInited { get; private set; }

        public static void Init(Action<Response<bool>> callback)
        {
            IsInited = true;
            Console.WriteLine("[billing] bazaar init");
            callback(new Response<bool> { Successful = true, Body = true });
        }

        /// <summary>
        /// Purchase and Subscribe never open a payment flow here: the callback runs before they
        /// return, unsuccessful and with no body, for any sku or payload, while the Cafe Bazaar SDK
        /// hands the purchase to the store app.
        /// </summary>
        public static void Purchase(string sku, string payload, Action<Response<PurchaseInfo>> callback) => NotPaid(sku, callback);

        public static void Subscribe(string sku, string payload, Action<Response<PurchaseInfo>> callback) => NotPaid(sku, callback);

        static void NotPaid(string sku, Action<Response<PurchaseInfo>> callback)
        {
            Console.WriteLine("[billing] bazaar purchase " + sku + ": not paid");
            callback(new Response<PurchaseInfo> { Successful = false });
        }

        public static void Consume(string sku, Action<Response<PurchaseInfo>> callback)
        {
            Console.WriteLine("[billing] bazaar consume " + sku + ": not owned");
            callback(new Response<PurchaseInfo> { Successful = false });
        }

        /// <summary>
        /// The inventory always lists no purchases, so a product is never found owned, unlike the
        /// SDK, which returns what the user bought.
        /// </summary>
        public static void GetInventory(string[] skus, Action<Response<Inventory>> callback)
        {
            Console.WriteLine("[billing] bazaar inventory: 0 owned");
            callback(new Response<Inventory> { Successful = true, Body = new Inventory { Purchases = new List<PurchaseInfo>(), Products = Products(skus) } });
        }

        public static void GetSkuDetails(string[] skus, Action<Response<List<ProductInfo>>> callback)
        {
            Console.WriteLine("[billing] bazaar sku details: " + string.Join(", ", skus));
            callback(new Response<List<ProductInfo>> { Successful = true, Body = Products(skus) });
        }

        public static void GetPurchases(Action<Response<List<PurchaseInfo>>> callback)
        {
            Console.WriteLine("[billing] bazaar purchases: 0 owned");
            callback(new Response<List<PurchaseInfo>> { Successful = true, Body = new List<PurchaseInfo>() });
        }

        // The store holds no texts for the products here.
        static List<ProductInfo> Products(string[] skus) => skus.Select(s => new ProductInfo { ProductId = s, Description = "" }).ToList();
    }
}

namespace CafeBazaar.Games
{
    public static class BazaarGamesPlatform
    {
        public static void InitializeInstance(BasicApi.BazaarGamesClientConfiguration configuration) =>
            Console.WriteLine("[signin] bazaar games configured, saved games " + (configuration.savedGames ? "on" : "off"));

        public static void Activate() => Console.WriteLine("[signin] bazaar games activated");
    }
}

namespace CafeBazaar.Games.BasicApi
{
    public class BazaarGamesClientConfiguration
    {
        internal bool savedGames;

        public class Builder
        {
            bool savedGames;
            public Builder EnableSavedGames() { savedGames = true; return this; }
            public BazaarGamesClientConfiguration Build() => new BazaarGamesClientConfiguration { savedGames = savedGames };
        }
    }
}
