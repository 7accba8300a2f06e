using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The handler for the result of the In App Purchase.
    /// </summary>
    public interface IInAppPurchaseHandler
    {
        // This function is called when a purchase request completes 
        // successfully or if a pending purchase becomes available.
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);

        // This function is called when a Rewarded Product is offered.
        // return true if the purchase is valid. otherwise, false.
        bool IsValidPurchase(string sku);

        // The base64 encoded public key for the application from the Play
        // Developer Console.
        string AndroidPublicKey { get; }
    }
}
