/*
 * Logs every event raised by SmartAdAgent, covering banner-style callbacks, interstitial callbacks
 * and ad shown or hidden changes. Awake passes this GameObject and a static flag shared by all
 * instances to the agent. Handlers are attached to the agent's static events while the component
 * is enabled and detached when it is disabled. Each handler only writes a message naming the
 * provider, and the failure handlers also include the error text.
 */
using UnityEngine;

// Cross-platform ad listener
public class SmartAdListener : MonoBehaviour
{

    // Debug message logging
    private bool _debug = true;

    /// <summary>
    /// Static, so the value is shared by every instance and persists across scene loads for the
    /// life of the process.
    /// </summary>
    private static bool _instanceFound = false;

    void Awake()
    {
        // Passing the flag by reference lets the agent's method change the shared value. A second
        // listener reaching this line sees whatever the first call left in it.
        SmartAdAgent.RetainGameObject(ref _instanceFound, gameObject, null);
    }

    void OnEnable()
    {
        // Static events hold a reference to this component through each delegate. Pairing these
        // additions with the removals in OnDisable stops callbacks to a disabled or destroyed
        // listener.
        SmartAdAgent.OnReceiveAd += OnReceiveAd;
        SmartAdAgent.OnFailedToReceiveAd += OnFailedToReceiveAd;
        SmartAdAgent.OnPresentScreen += OnPresentScreen;
        SmartAdAgent.OnDismissScreen += OnDismissScreen;
        SmartAdAgent.OnLeaveApplication += OnLeaveApplication;
        SmartAdAgent.OnReceiveAdInterstitial += OnReceiveAdInterstitial;
        SmartAdAgent.OnFailedToReceiveAdInterstitial += OnFailedToReceiveAdInterstitial;
        SmartAdAgent.OnPresentScreenInterstitial += OnPresentScreenInterstitial;
        SmartAdAgent.OnDismissScreenInterstitial += OnDismissScreenInterstitial;
        SmartAdAgent.OnLeaveApplicationInterstitial += OnLeaveApplicationInterstitial;
        SmartAdAgent.OnAdShown += OnAdShown;
        SmartAdAgent.OnAdHidden += OnAdHidden;
    }

    void OnDisable()
    {
        // Every event added in OnEnable is removed here, in the same order; a new event needs both
        // lines.
        SmartAdAgent.OnReceiveAd -= OnReceiveAd;
        SmartAdAgent.OnFailedToReceiveAd -= OnFailedToReceiveAd;
        SmartAdAgent.OnPresentScreen -= OnPresentScreen;
        SmartAdAgent.OnDismissScreen -= OnDismissScreen;
        SmartAdAgent.OnLeaveApplication -= OnLeaveApplication;
        SmartAdAgent.OnReceiveAdInterstitial -= OnReceiveAdInterstitial;
        SmartAdAgent.OnFailedToReceiveAdInterstitial -= OnFailedToReceiveAdInterstitial;
        SmartAdAgent.OnPresentScreenInterstitial -= OnPresentScreenInterstitial;
        SmartAdAgent.OnDismissScreenInterstitial -= OnDismissScreenInterstitial;
        SmartAdAgent.OnLeaveApplicationInterstitial -= OnLeaveApplicationInterstitial;
        SmartAdAgent.OnAdShown -= OnAdShown;
        SmartAdAgent.OnAdHidden -= OnAdHidden;
    }

    void OnReceiveAd(string provider)
    {
        // _debug is private and set only by its initializer, so unlike the Chartboost listener it
        // cannot be switched off from the inspector.
        if (_debug) Debug.Log(this.GetType().ToString() + " - OnReceiveAd() Fired by provider: " + provider + ".");
    }

    void OnFailedToReceiveAd(string provider, string err)
    {
        // Only the two failure callbacks carry a second argument, which is appended after the
        // provider name.
        if (_debug) Debug.Log(this.GetType().ToString() + " - OnFailedToReceiveAd() Fired by provider: " + provider + ". Error: " + err);
    }

    void OnPresentScreen(string provider)
    {
        if (_debug) Debug.Log(this.GetType().ToString() + " - OnPresentScreen() Fired by provider: " + provider + ".");
    }

    void OnDismissScreen(string provider)
    {
        if (_debug) Debug.Log(this.GetType().ToString() + " - OnDismissScreen() Fired by provider: " + provider + ".");
    }

    void OnLeaveApplication(string provider)
    {
        if (_debug) Debug.Log(this.GetType().ToString() + " - OnLeaveApplication() Fired by provider: " + provider + ".");
    }

    void OnReceiveAdInterstitial(string provider)
    {
        if (_debug) Debug.Log(this.GetType().ToString() + " - OnReceiveAdInterstitial() Fired by provider: " + provider + ".");
    }

    void OnFailedToReceiveAdInterstitial(string provider, string err)
    {
        if (_debug) Debug.Log(this.GetType().ToString() + " - OnFailedToReceiveAdInterstitial() Fired by provider: " + provider + ". Error: " + err);
    }

    void OnPresentScreenInterstitial(string provider)
    {
        if (_debug) Debug.Log(this.GetType().ToString() + " - OnPresentScreenInterstitial() Fired by provider: " + provider + ".");
    }

    void OnDismissScreenInterstitial(string provider)
    {
        if (_debug) Debug.Log(this.GetType().ToString() + " - OnDismissScreenInterstitial() Fired by provider: " + provider + ".");
    }

    void OnLeaveApplicationInterstitial(string provider)
    {
        if (_debug) Debug.Log(this.GetType().ToString() + " - OnLeaveApplicationInterstitial() Fired by provider: " + provider + ".");
    }

    void OnAdShown(string provider)
    {
        if (_debug) Debug.Log(this.GetType().ToString() + " - OnAdShown() Fired by provider: " + provider + ".");
    }

    void OnAdHidden(string provider)
    {
        if (_debug) Debug.Log(this.GetType().ToString() + " - OnAdHidden() Fired by provider: " + provider + ".");
    }
}
