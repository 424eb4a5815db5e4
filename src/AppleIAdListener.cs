/*
 * Logs each banner, interstitial and visibility event raised by the static AppleIAdAgent events,
 * but only while the component is enabled. Awake hands a static flag and this GameObject to
 * AppleIAdAgent.RetainGameObject and then calls AppleIAd.Instance(). OnEnable and OnDisable add
 * and remove the same twelve handlers, so after disabling, no handler from this component stays
 * attached. Each handler writes one Debug.Log line, and only when _debug is set.
 */
using UnityEngine;

// this is not like other ad providers.
// Apple does not require multiple GameObjects listening
// for delegates, so we simply use the singleton pattern here
public class AppleIAdListener : MonoBehaviour
{
	/// <summary>
	/// Every handler below checks this flag before logging. It starts as true, so all twelve events
	/// are logged unless it is changed.
	/// </summary>
	private bool _debug = true;
	
	// Flag used to check whether there's already an instance of this prefab in the scene
	private static bool _instanceFound = false;
	
	
	void Awake()
	{
		// The flag is static and passed by ref, so RetainGameObject can read and update one value
		// that every AppleIAdListener in the process shares.
		AppleIAdAgent.RetainGameObject(ref _instanceFound, gameObject);
		AppleIAd.Instance();
	}
	
	
	/// <summary>
	/// The events are reached through the type, so they are static. A handler left attached would
	/// keep a reference to this component after it is destroyed, which is why each += here is
	/// matched by a -= in OnDisable.
	/// </summary>
	void OnEnable()
	{
		// Listen to all events for illustration purposes
		AppleIAdAgent.OnReceiveAd += OnReceiveAd;
		AppleIAdAgent.OnFailedToReceiveAd += OnFailedToReceiveAd;
		AppleIAdAgent.OnPresentScreen += OnPresentScreen;
		AppleIAdAgent.OnDismissScreen += OnDismissScreen;
		AppleIAdAgent.OnLeaveApplication += OnLeaveApplication;		
		
		AppleIAdAgent.OnReceiveAdInterstitial += OnReceiveAdInterstitial;
		AppleIAdAgent.OnFailedToReceiveAdInterstitial += OnFailedToReceiveAdInterstitial;
		AppleIAdAgent.OnPresentScreenInterstitial += OnPresentScreenInterstitial;
		AppleIAdAgent.OnDismissScreenInterstitial += OnDismissScreenInterstitial;
		AppleIAdAgent.OnLeaveApplicationInterstitial += OnLeaveApplicationInterstitial;
		
		AppleIAdAgent.OnAdShown += OnAdShown;
		AppleIAdAgent.OnAdHidden += OnAdHidden;
	}
	
	
	/// <summary>
	/// Any handler left out here stays on its static event after the component is disabled. The
	/// next OnEnable would then add it a second time, and that event would be logged twice.
	/// </summary>
	void OnDisable()
	{
		// Remove all event handlers
		AppleIAdAgent.OnReceiveAd -= OnReceiveAd;
		AppleIAdAgent.OnFailedToReceiveAd -= OnFailedToReceiveAd;
		AppleIAdAgent.OnPresentScreen -= OnPresentScreen;
		AppleIAdAgent.OnDismissScreen -= OnDismissScreen;
		AppleIAdAgent.OnLeaveApplication -= OnLeaveApplication;
		
		AppleIAdAgent.OnReceiveAdInterstitial -= OnReceiveAdInterstitial;
		AppleIAdAgent.OnFailedToReceiveAdInterstitial -= OnFailedToReceiveAdInterstitial;
		AppleIAdAgent.OnPresentScreenInterstitial -= OnPresentScreenInterstitial;
		AppleIAdAgent.OnDismissScreenInterstitial -= OnDismissScreenInterstitial;
		AppleIAdAgent.OnLeaveApplicationInterstitial -= OnLeaveApplicationInterstitial;

		AppleIAdAgent.OnAdShown -= OnAdShown;
		AppleIAdAgent.OnAdHidden -= OnAdHidden;
	}
	
	
	void OnReceiveAd()
	{
		if (_debug)
			Debug.Log(this.GetType() + " - OnReceiveAd() Fired.");
	}
	
	
	/// <summary>
	/// err is appended to the message unchanged. A null err joins as an empty string.
	/// </summary>
	void OnFailedToReceiveAd(string err)
	{
		if (_debug)
			Debug.Log(this.GetType() + " - OnFailedToReceiveAd() Fired. Error: " + err);
	}
	
	
	void OnPresentScreen()
	{
		if (_debug)
			Debug.Log(this.GetType() + " - OnPresentScreen() Fired.");
	}
	
	
	void OnDismissScreen()
	{
		if (_debug)
			Debug.Log(this.GetType() + " - OnDismissScreen() Fired.");
	}
	
	
	void OnLeaveApplication()
	{
		if (_debug)
			Debug.Log(this.GetType() + " - OnLeaveApplication() Fired.");
	}
	
	
	void OnReceiveAdInterstitial()
	{
		if (_debug)
			Debug.Log(this.GetType() + " - OnReceiveAdInterstitial() Fired.");
	}
	
	
	void OnFailedToReceiveAdInterstitial(string err)
	{
		if (_debug)
			Debug.Log(this.GetType() + " - OnFailedToReceiveAdInterstitial() Fired. Error: " + err);
	}
	
	
	void OnPresentScreenInterstitial()
	{
		if (_debug)
			Debug.Log(this.GetType() + " - OnPresentScreenInterstitial() Fired.");
	}
	
	
	void OnDismissScreenInterstitial()
	{
		if (_debug)
			Debug.Log(this.GetType() + " - OnDismissScreenInterstitial() Fired.");
	}
	
	
	void OnLeaveApplicationInterstitial()
	{
		if (_debug)
			Debug.Log(this.GetType() + " - OnLeaveApplicationInterstitial() Fired.");
	}


	/// <summary>
	/// OnAdShown and OnAdHidden are not split into banner and interstitial forms, unlike the two
	/// groups of five events above.
	/// </summary>
	void OnAdShown()
	{
		if (_debug)
			Debug.Log(this.GetType() + " - OnAdShown() Fired.");
	}


	void OnAdHidden()
	{
		if (_debug)
			Debug.Log(this.GetType() + " - OnAdHidden() Fired.");
	}
}
