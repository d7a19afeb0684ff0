// Stand-in for the Prime31 plugins' P31 namespace (MSCloudCtl has `using P31;`) and their Google Play billing calls: every purchase answers unpaid unless a test pays it.
using System;
using System.Collections.Generic;
using com.shephertz.app42.paas.sdk.csharp;
using UnityEngine;

namespace P31
{
    /// <summary>A purchase as Google Play reports it.</summary>
    public class GooglePurchase
    {
        public string productId;
        public string orderId;
        public string purchaseToken;
    }

    /// <summary>The billing events; a purchase's answer comes on a later frame.</summary>
    public static class GoogleIABManager
    {
        public static event Action<GooglePurchase> purchaseSucceededEvent;
        public static event Action<string, int> purchaseFailedEvent;

        internal static void Succeeded(GooglePurchase purchase)
        {
            if (purchaseSucceededEvent != null)
                foreach (Action<GooglePurchase> h in purchaseSucceededEvent.GetInvocationList())
                    if (Live(h)) h(purchase);
        }

        internal static void Failed(string error, int response)
        {
            if (purchaseFailedEvent != null)
                foreach (Action<string, int> h in purchaseFailedEvent.GetInvocationList())
                    if (Live(h)) h(error, response);
        }

        // Engine.Reset destroys listeners without OnDisable, so a destroyed one may still be subscribed: it hears nothing.
        static bool Live(Delegate h)
        {
            return !(h.Target is UnityEngine.Object o) || o != null;
        }
    }

    /// <summary>Google Play billing. Paid purchases are recorded; App42's InAppCheckGoogle accepts only their tokens.</summary>
    public static class GoogleIAB
    {
        static bool payNext;
        static int orders;
        static readonly HashSet<string> paid = new HashSet<string>();

        /// <summary>For tests only: the next purchase is paid.</summary>
        public static void PayNextPurchase()
        {
            payNext = true;
        }

        public static void init(string publicKey)
        {
            Debug.Log("Google billing: ready");
        }

        public static void purchaseProduct(string sku)
        {
            bool isPaid = payNext;
            payNext = false;
            Debug.Log("Google billing: purchase " + sku + (isPaid ? ": paid" : ": not paid"));
            DeviceCallbacks.Later(() =>
            {
                if (!isPaid)
                {
                    GoogleIABManager.Failed("User canceled.", 1);
                    return;
                }
                orders++;
                GooglePurchase purchase = new GooglePurchase { productId = sku, orderId = "GPA.order-" + orders, purchaseToken = "token-" + orders };
                paid.Add(purchase.purchaseToken);
                App42Server.IsPurchasePaid = token => paid.Contains(token);
                GoogleIABManager.Succeeded(purchase);
            });
        }

        public static void consumeProduct(string sku)
        {
            Debug.Log("Google billing: consumed " + sku);
        }
    }
}
