// Stand-in for the in-app billing SDK: no store here. Connect prints that the store was reached;
// every purchase answers unpaid, so nothing is ever bought.
using System;
using UnityEngine;

namespace IAPC.Android.Util
{
    public class InApp : MonoBehaviour
    {
        public void Connect()
        {
            Console.WriteLine("store: connected");
        }
    }

    public class Purchase
    {
        public string ProductId;
    }

    public class IAPManager
    {
        public static readonly IAPManager Instance = new IAPManager();

        /// <summary>Calls back with a failed result (false) and a purchase of that product.</summary>
        public void PurchaseIAP(string productId, Action<bool, Purchase> callback)
        {
            Console.WriteLine("store: " + productId + " not paid");
            callback(false, new Purchase { ProductId = productId });
        }
    }
}
