// Stand-in for the ad service: an interstitial request is only logged.
using UnityEngine;

public static class AdManager
{
	public static void RequestAdMobInterstitial ()
	{
		Debug.Log ("Ad: interstitial requested");
	}
}
