/*
 * Writes a debug log line for each Chartboost callback for more-apps, interstitial and
 * rewarded-video ads. Awake hands the GameObject to ChartboostAdAgent, together with a static flag
 * shared by all instances, and then calls ChartboostAd.Instance(). OnEnable subscribes every
 * handler to the agent's static events, and OnDisable removes each one again. Each handler only
 * logs the location, plus the error text or reward amount where the event supplies one. It logs
 * only while the inspector-visible debug flag is true.
 */
using UnityEngine;

// Chartboost specific listener
public class ChartboostAdListener : MonoBehaviour
{

	// Enable/disable debug logging
	public bool debug = true;

	/// <summary>
	/// Static, so one value is shared by every copy of this component in any scene; it lives for
	/// the whole process, not per object.
	/// </summary>
	private static bool _instanceFound = false;

	void Awake()
	{
		// The flag is passed by reference, so the agent's method can both read it and change the
		// one shared value before later instances reach this line.
		ChartboostAdAgent.RetainGameObject (ref _instanceFound, gameObject, null);
		// The return value is discarded; the call is made here only for what it does, after the
		// GameObject has been handed to the agent.
		ChartboostAd.Instance ();
	}

	void OnEnable()
	{
		// The agent's events are static, so a subscription keeps this component referenced until
		// it is removed. Subscribing here and unsubscribing in OnDisable ties event delivery to
		// the component's enabled state.
		ChartboostAdAgent.OnReceiveAdMoreApps += OnReceiveAdMoreApps;
		ChartboostAdAgent.OnFailedToReceiveAdMoreApps += OnFailedToReceiveAdMoreApps;
		ChartboostAdAgent.OnPresentScreenMoreApps += OnPresentScreenMoreApps;
		ChartboostAdAgent.OnDismissScreenMoreApps += OnDismissScreenMoreApps;
		ChartboostAdAgent.OnReceiveAdInterstitial += OnReceiveAdInterstitial;
		ChartboostAdAgent.OnFailedToReceiveAdInterstitial += OnFailedToReceiveAdInterstitial;
		ChartboostAdAgent.OnPresentScreenInterstitial += OnPresentScreenInterstitial;
		ChartboostAdAgent.OnDismissScreenInterstitial += OnDismissScreenInterstitial;
		ChartboostAdAgent.OnAdMoreAppsClicked += OnAdMoreAppsClicked;
		ChartboostAdAgent.OnAdInterstitialClicked += OnAdInterstitialClicked;
		ChartboostAdAgent.OnReceiveAdRewardedVideo += OnReceiveAdRewardedVideo;
		ChartboostAdAgent.OnFailedToReceiveAdRewardedVideo += OnFailedToReceiveAdRewardedVideo;
		ChartboostAdAgent.OnPresentScreenRewardedVideo += OnPresentScreenRewardedVideo;
		ChartboostAdAgent.OnDismissScreenRewardedVideo += OnDismissScreenRewardedVideo;
		ChartboostAdAgent.OnAdRewardedVideoCompleted += OnAdRewardedVideoCompleted;
		ChartboostAdAgent.OnAdRewardedVideoClicked += OnAdRewardedVideoClicked;
	}
	void OnDisable()
	{
		// Each removal must match an addition in OnEnable. A handler left subscribed would still
		// be invoked on this component after it is disabled or destroyed.
		ChartboostAdAgent.OnReceiveAdMoreApps -= OnReceiveAdMoreApps;
		ChartboostAdAgent.OnFailedToReceiveAdMoreApps -= OnFailedToReceiveAdMoreApps;
		ChartboostAdAgent.OnPresentScreenMoreApps -= OnPresentScreenMoreApps;
		ChartboostAdAgent.OnDismissScreenMoreApps -= OnDismissScreenMoreApps;
		ChartboostAdAgent.OnReceiveAdInterstitial -= OnReceiveAdInterstitial;
		ChartboostAdAgent.OnFailedToReceiveAdInterstitial -= OnFailedToReceiveAdInterstitial;
		ChartboostAdAgent.OnPresentScreenInterstitial -= OnPresentScreenInterstitial;
		ChartboostAdAgent.OnDismissScreenInterstitial -= OnDismissScreenInterstitial;
		ChartboostAdAgent.OnAdMoreAppsClicked -= OnAdMoreAppsClicked;
		ChartboostAdAgent.OnAdInterstitialClicked -= OnAdInterstitialClicked;
		ChartboostAdAgent.OnReceiveAdRewardedVideo -= OnReceiveAdRewardedVideo;
		ChartboostAdAgent.OnFailedToReceiveAdRewardedVideo -= OnFailedToReceiveAdRewardedVideo;
		ChartboostAdAgent.OnPresentScreenRewardedVideo -= OnPresentScreenRewardedVideo;
		ChartboostAdAgent.OnDismissScreenRewardedVideo -= OnDismissScreenRewardedVideo;
		ChartboostAdAgent.OnAdRewardedVideoCompleted -= OnAdRewardedVideoCompleted;
		ChartboostAdAgent.OnAdRewardedVideoClicked -= OnAdRewardedVideoClicked;
	}

	void OnReceiveAdMoreApps(string location)
	{
		// Every handler checks debug at call time, so switching the flag in the inspector takes
		// effect on the next event. GetType() prefixes the runtime type name, which is how a log
		// line can be traced back to this listener.
		if (debug)
			Debug.Log(this.GetType().ToString() + " - OnReceiveAdMoreApps() Fired. Location: " + location );
	}

	void OnFailedToReceiveAdMoreApps(string location, string err)
	{
		// The failure handlers are the only ones that take an error string, and they append it
		// after the location.
		if (debug)
			Debug.Log(this.GetType().ToString() + " - OnFailedToReceiveAdMoreApps() Fired. Location: " + location + ", Error: " + err);
	}

	void OnPresentScreenMoreApps(string location)
	{
		if (debug)
			Debug.Log(this.GetType().ToString() + " - OnPresentScreenMoreApps() Fired. Location: " + location);
	}

	void OnDismissScreenMoreApps(string location)
	{
		if (debug)
			Debug.Log(this.GetType().ToString() + " - OnDismissScreenMoreApps() Fired. Location: " + location);
	}

	void OnReceiveAdInterstitial(string location)
	{
		if (debug)
			Debug.Log(this.GetType().ToString() + " - OnReceiveAdInterstitial() Fired. Location: " + location );
	}

	void OnFailedToReceiveAdInterstitial(string location, string err)
	{
		if (debug)
			Debug.Log(this.GetType().ToString() + " - OnFailedToReceiveAdInterstitial() Fired. Location: " + location + ", Error: " + err);
	}

	void OnPresentScreenInterstitial(string location)
	{
		if (debug)
			Debug.Log(this.GetType().ToString() + " - OnPresentScreenInterstitial() Fired. Location: " + location);
	}

	void OnDismissScreenInterstitial(string location)
	{
		if (debug)
			Debug.Log(this.GetType().ToString() + " - OnDismissScreenInterstitial() Fired. Location: " + location);
	}

	void OnAdMoreAppsClicked(string location)
	{
		if (debug)
			Debug.Log(this.GetType().ToString() + " - OnAdMoreAppsClicked() Fired. Location: " + location);
	}

	void OnAdInterstitialClicked(string location)
	{
		if (debug)
			Debug.Log(this.GetType().ToString() + " - OnAdInterstitialClicked() Fired. Location: " + location);
	}

	void OnReceiveAdRewardedVideo(string location)
	{
		if (debug)
			Debug.Log(this.GetType().ToString() + " - OnReceiveAdRewardedVideo() Fired. Location: " + location );
	}
	
	void OnFailedToReceiveAdRewardedVideo(string location, string err)
	{
		if (debug)
			Debug.Log(this.GetType().ToString() + " - OnFailedToReceiveAdRewardedVideo() Fired. Location: " + location + ", Error: " + err);
	}

	void OnPresentScreenRewardedVideo(string location)
	{
		if (debug)
			Debug.Log(this.GetType().ToString() + " - OnPresentScreenRewardedVideo() Fired. Location: " + location);
	}

	void OnDismissScreenRewardedVideo(string location)
	{
		if (debug)
			Debug.Log(this.GetType().ToString() + " - OnDismissScreenRewardedVideo() Fired. Location: " + location);
	}

	void OnAdRewardedVideoCompleted(string location, int reward)
	{
		// The only handler with a numeric payload; the reward int is concatenated into the message
		// as decimal text.
		if (debug)
			Debug.Log(this.GetType().ToString() + " - OnAdRewardedVideoCompleted() Fired. Location: " + location + ", reward: " + reward);
	}

	void OnAdRewardedVideoClicked(string location)
	{
		if (debug)
			Debug.Log(this.GetType().ToString() + " - OnAdRewardedVideoClicked() Fired. Location: " + location);
	}
}
