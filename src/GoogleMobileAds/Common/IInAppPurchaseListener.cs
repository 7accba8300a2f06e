/*
 * Internal mirror of IInAppPurchaseHandler's two callbacks, prefixed Fire, that forwards a
 * finished purchase and a SKU validity check.
 */
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Common
{
    internal interface IInAppPurchaseListener
    {
        // This function is called when a purchase request completes 
        // successfully or if a pending purchase becomes available.
        void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);

        // This function is called when a Rewarded Product is offered.
        // return true if the purchase is valid. otherwise, false.
        bool FireIsValidPurchase(string sku);
    }
}
