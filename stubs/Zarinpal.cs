// Stand-in for the Zarinpal in-app payment SDK: the store initializes, every payment fails (no one pays).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ZarinpalIAB
{
    /// <summary>The store setting asset (Resources "IABSetting"): which store the game uses (0 Zarinpal, 1 Bazaar, 2 Myket).</summary>
    public class IABConfig : ScriptableObject
    {
        public int Enable;
    }

    public class PurchaseZrinPal
    {
        public string Authority;
        public string ProductID;
    }

    public class VerifyPayment { }

    public class SkuInfo { }

    public static class Zarinpal
    {
        // Test-only: the next payment request pays (and is consumed by it). Nothing else sets it.
        public static bool PayNext;
        static int nextAuthority;

        #pragma warning disable CS0067 // the scripts subscribe to every event; the stand-in never raises some
        public static event Action StoreInitialized;
        public static event Action<string> StoreInitializeFailed;
        public static event Action<PurchaseZrinPal> PurchaseSucceed;
        public static event Action<string> PurchaseFailed;
        public static event Action<string> PurchaseFailedToStart;
        public static event Action<VerifyPayment> PaymentVerificationSucceed;
        public static event Action<string> PaymentVerificationFailed;
        public static event Action<List<SkuInfo>> QuerySkuDetailsSucceeded;
        public static event Action<string> QuerySkuDetailsFailed;

        public static void Initialize()
        {
            Console.WriteLine("[billing] zarinpal init");
            StoreInitialized?.Invoke();
        }

        public static class BillingPlatform
        {
            public static void PaymentRequest(long amount, string description, string productID) => Pay(amount, productID);
        }

        public static void PaymentRequest(string productID) => Pay(0, productID);

        static void Pay(long amount, string productID)
        {
            bool pays = PayNext;
            PayNext = false;
            Console.WriteLine("[billing] zarinpal purchase " + productID + " amount=" + amount + ": " + (pays ? "paid" : "not paid"));
            if (!pays)
            {
                PurchaseFailed?.Invoke("payment not completed");
                return;
            }
            PurchaseSucceed?.Invoke(new PurchaseZrinPal { Authority = "A" + (++nextAuthority).ToString("D8"), ProductID = productID });
        }

        public static void VerifyPayment(string productID, string authority)
        {
            Console.WriteLine("[billing] zarinpal verify " + productID + " authority=" + authority + ": not paid");
            PaymentVerificationFailed?.Invoke("payment not found");
        }

        public static void QuerySkuDetails()
        {
            Console.WriteLine("[billing] zarinpal sku details: none");
            QuerySkuDetailsSucceeded?.Invoke(new List<SkuInfo>());
        }
    }
}
