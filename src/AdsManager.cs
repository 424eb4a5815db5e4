/*
 * Keeps an interstitial ad loaded unless the player owns the RemoveAds hat. SmartAdAgent's receive
 * and fail events set a cached flag, which is mirrored to the main menu. Showing an ad clears the
 * flag first. Banners show only if ads are not removed and DataCenter allows them.
 */
using UnityEngine;

public class AdsManager : MonoBehaviour
{
	bool cached;

	bool AdsRemoved
	{
		get
		{
			HatData removeAds = DataCenter.instance.hatList["RemoveAds"];
			// A hat counts as owned only when isOwned is 1.
			return removeAds != null && removeAds.isOwned == 1;
		}
	}

	void OnEnable()
	{
		SmartAdAgent.OnReceiveAdInterstitial += OnReceiveAdInterstitial;
		SmartAdAgent.OnFailedToReceiveAdInterstitial += OnFailedToReceiveAdInterstitial;
	}

	void OnDisable()
	{
		SmartAdAgent.OnReceiveAdInterstitial -= OnReceiveAdInterstitial;
		SmartAdAgent.OnFailedToReceiveAdInterstitial -= OnFailedToReceiveAdInterstitial;
	}

	void Start()
	{
		if (!AdsRemoved)
			SmartAd.Instance().LoadInterstitialAd();
	}

	void OnReceiveAdInterstitial(string provider)
	{
		SetCached(true);
	}

	void OnFailedToReceiveAdInterstitial(string provider, string error)
	{
		SetCached(false);
	}

	void SetCached(bool value)
	{
		cached = value;
		ManagerMainMenu.instance.SetAdCahced(value);
	}

	// Shows the cached interstitial, if any, and asks for the next one.
	public void ShowAdsInterstitial()
	{
		if (AdsRemoved)
			return;
		if (cached)
		{
			SetCached(false);
			SmartAd.Instance().ShowInterstitialAd();
		}
		// A new load is requested even when nothing was cached to show.
		SmartAd.Instance().LoadInterstitialAd();
	}

	public void ShowAdsBanner(bool hide)
	{
		if (hide || AdsRemoved || !DataCenter.instance.canShowBannerAds)
			SmartAd.Instance().HideBannerAd();
		else
			SmartAd.Instance().ShowBannerAd();
	}
}
