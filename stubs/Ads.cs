// Stand-in for the ad SDKs (iAd, Chartboost, AdMob and the SmartAd mediator): no ad network here, so asking for an
// ad answers through the agent's failed-to-receive event. Not the SDKs' code.
using System;
using System.Reflection;
using UnityEngine;

public class AdAgent : MonoBehaviour
{
	// Keeps the first listener object across scenes and destroys later copies.
	public static void RetainGameObject(ref bool instanceFound, GameObject go, object options = null)
	{
		if (instanceFound)
		{
			Destroy(go);
			return;
		}
		instanceFound = true;
		DontDestroyOnLoad(go);
	}

	// Stand-in only: a test raises one of an agent's events by name, as the ad network would.
	public static void Raise<T>(string name, params object[] args) where T : AdAgent
	{
		((Delegate)typeof(T).GetField(name, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null))?.DynamicInvoke(args);
	}
}

public class AdSingleton<T> where T : class, new()
{
	static T instance;
	public static T Instance() { return instance ?? (instance = new T()); }
}

public class AppleIAdAgent : AdAgent
{
	public static event Action OnReceiveAd, OnPresentScreen, OnDismissScreen, OnLeaveApplication, OnReceiveAdInterstitial,
		OnPresentScreenInterstitial, OnDismissScreenInterstitial, OnLeaveApplicationInterstitial, OnAdShown, OnAdHidden;
	public static event Action<string> OnFailedToReceiveAd, OnFailedToReceiveAdInterstitial;
}

public class AppleIAd : AdSingleton<AppleIAd> { }

public class ChartboostAdAgent : AdAgent
{
	public string appIdAndroid, appSignatureAndroid, appIdIOS, appSignatureIOS;

	public static event Action<string> OnReceiveAdMoreApps, OnPresentScreenMoreApps, OnDismissScreenMoreApps,
		OnReceiveAdInterstitial, OnPresentScreenInterstitial, OnDismissScreenInterstitial, OnAdMoreAppsClicked,
		OnAdInterstitialClicked, OnReceiveAdRewardedVideo, OnPresentScreenRewardedVideo, OnDismissScreenRewardedVideo,
		OnAdRewardedVideoClicked;
	public static event Action<string, string> OnFailedToReceiveAdMoreApps, OnFailedToReceiveAdInterstitial,
		OnFailedToReceiveAdRewardedVideo;
	public static event Action<string, int> OnAdRewardedVideoCompleted;
}

public class ChartboostAd : AdSingleton<ChartboostAd>
{
	public void Init(string appId, string appSignature, bool debug) { }
}

public class AdmobAdAgent : AdAgent
{
	public string bannerAdUnitIdIOS, bannerAdUnitIdAndroid, interstitialAdUnitIdIOS, interstitialAdUnitIdAndroid;
}

public class AdmobAd : AdSingleton<AdmobAd>
{
	public void Init(string bannerAdUnitId, string interstitialAdUnitId, bool debug) { }
}

public class SmartAdAgent : AdAgent
{
	public static event Action<string> OnReceiveAd, OnPresentScreen, OnDismissScreen, OnLeaveApplication,
		OnReceiveAdInterstitial, OnPresentScreenInterstitial, OnDismissScreenInterstitial, OnLeaveApplicationInterstitial,
		OnAdShown, OnAdHidden;
	public static event Action<string, string> OnFailedToReceiveAd, OnFailedToReceiveAdInterstitial;

	internal static void Fail(bool interstitial)
	{
		(interstitial ? OnFailedToReceiveAdInterstitial : OnFailedToReceiveAd)?.Invoke("SmartAd", "no ad network");
	}
}

public class SmartAd : AdSingleton<SmartAd>
{
	public void LoadInterstitialAd() { SmartAdAgent.Fail(true); }
	public void ShowInterstitialAd() { SmartAdAgent.Fail(true); }
	public bool bannerShown;
	public void ShowBannerAd() { bannerShown = true; SmartAdAgent.Fail(false); }
	public void HideBannerAd() { bannerShown = false; }
}
