// Stand-in for the ad network's manager (not its code): no ad is shown, it prints that one would be.
using UnityEngine;

public class AdBannerManager
{
	private static AdBannerManager _instance;

	public static AdBannerManager GetInstance()
	{
		if (_instance == null)
			_instance = new AdBannerManager();
		return _instance;
	}

	public void ShowInterstitialAD()
	{
		Debug.Log("AdBannerManager interstitial would show");
	}
}
