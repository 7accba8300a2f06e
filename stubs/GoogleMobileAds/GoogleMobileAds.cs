/*
 * Stand-in for the Google Mobile Ads plug-in: no ad network is reached. GoogleMobileAdsScript prints
 * that an interstitial ran; AdSize and AdRequest are here for the build only.
 */
using UnityEngine;

public class GoogleMobileAdsScript : MonoBehaviour
{
	public void ShowInterstitial()
	{
		Debug.Log("Google Mobile Ads: an interstitial ad ran");
	}
}

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
	}

	public class AdRequest
	{
	}
}
