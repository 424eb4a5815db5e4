/*
 * A settings panel that routes button clicks to music and sound muting, language switching and
 * Facebook logout, and a scrollbar to the swipe tolerance. Show activates the object, and that
 * activation runs OnEnable, which subscribes every handler; OnDisable removes the same handlers so
 * that repeated openings never stack them. Show also syncs the icons and labels with
 * SoundManager's mute flags, EasyTouch's tolerance and DataCenter's login state. Hide only
 * deactivates the object.
 */
using UnityEngine;

public class SettingsWindow : Window
{
	public tk2dUIItem backButton;
	public tk2dUIItem musicButton;
	public tk2dUIItem soundButton;
	public tk2dUIItem facebookLogOutButton;
	public tk2dUIItem languageButton;

	public tk2dSprite musicIcon;
	public tk2dSprite soundIcon;

	public tk2dTextMesh musicText;
	public tk2dTextMesh soundText;

	public tk2dSprite languageIcon;

	public tk2dTextMesh swipSensitivity;
	public tk2dUIScrollbar swipScrollBar;

	private Language currentLanguage;

	void OnEnable()
	{
		backButton.OnClick+=backButton_OnClick;
		musicButton.OnClick+=musicButton_OnClick;
		soundButton.OnClick+=soundButton_OnClick;
		languageButton.OnClick +=languageButton_OnClick;
		facebookLogOutButton.OnClick+=logoutButton_OnClick;
		FacebookSDKSingleton.Instance.LogoutDelegate+=OnUserLoggedOut;

		swipScrollBar.OnScroll +=swipScrollBar_OnScroll;

		// Any language other than Arabic gets the English sprite.
		if (GameTextsManager.instance.currentLanguage == Language.Arabic)
		{
			languageIcon.SetSprite ("Arabic");
		}
		else
		{
			languageIcon.SetSprite ("English");
		}
	}


	void OnDisable()
	{
		backButton.OnClick -= backButton_OnClick;
		musicButton.OnClick -= musicButton_OnClick;
		soundButton.OnClick -= soundButton_OnClick;
		languageButton.OnClick -= languageButton_OnClick;
		facebookLogOutButton.OnClick -= logoutButton_OnClick;
		// This removal balances the add in OnEnable on the shared singleton.
		FacebookSDKSingleton.Instance.LogoutDelegate -= OnUserLoggedOut;

		swipScrollBar.OnScroll -=swipScrollBar_OnScroll ;
	}

	void swipScrollBar_OnScroll (tk2dUIScrollbar obj)
	{
		// The same value is shown and passed to EasyTouch, so the label always matches the
		// tolerance in use.
		swipSensitivity.text= obj.Value.ToString();
		swipSensitivity.Commit();

		EasyTouch.SetSwipeTolerance(obj.Value);
	}

	void OnUserLoggedOut()
	{
		// The button hides on the logout callback, not on the click itself.
		facebookLogOutButton.gameObject.SetActive(false);
	}

	void logoutButton_OnClick()
	{
		FacebookSDKSingleton.Instance.Logout();
	}

	void languageButton_OnClick()
	{

		// The language is switched before the texts refresh, so the refresh and the icon check
		// below both read the new language.
		GameTextsManager.instance.SwitchLanguage();
		GameTextsManager.instance.ChangeTextOnTheRun();

		if (GameTextsManager.instance.currentLanguage == Language.Arabic)
		{
			languageIcon.SetSprite ("Arabic");
		}
		else
		{
			languageIcon.SetSprite ("English");
		}
	}

	void backButton_OnClick()
	{
		Hide();
	}

	/// <summary>
	/// Commit rebuilds the text mesh after the text changes.
	/// </summary>
	void SetMusicButton(bool musicMuted)
	{
		if (musicMuted)
		{
			musicIcon.SetSprite(0); 
			musicText.text="Music ^Cffc0c0ffOFF";
			musicText.Commit();
		}
		else
		{
			musicIcon.SetSprite(7);
			musicText.text="Music ^c0f0fON";
			musicText.Commit();
		}
	}

	void SetSoundButton(bool sfxMuted)
	{
		if (sfxMuted)
		{
			soundIcon.SetSprite(3);
			soundText.text="Sound ^Cffc0c0ffOFF";
			soundText.Commit();

		}
		else
		{
			soundIcon.SetSprite(1);
			soundText.text="Sound ^c0f0fON";
			soundText.Commit();
		}
	}

	void musicButton_OnClick()
	{
		// The returned value is taken as the new muted state.
		bool muted=SoundManager.MuteMusic();
		SetMusicButton(muted);
	}

	void soundButton_OnClick()
	{
		bool muted = SoundManager.MuteSFX();
		SetSoundButton(muted);
	}
	
	public override void Show ()
	{
		this.gameObject.SetActive(true);
		SetMusicButton(SoundManager.Instance.mutedMusic);
		SetSoundButton(SoundManager.Instance.mutedSFX);

		swipScrollBar.Value = EasyTouch.GetSwipeTolerance();
		swipSensitivity.text=swipScrollBar.Value.ToString();

		// The logout button is visible only while the user is logged in.
		if(DataCenter.instance.IsLoggedIn)
		{
			facebookLogOutButton.gameObject.SetActive(true);
		}
		else
		{
			facebookLogOutButton.gameObject.SetActive(false);
		}


		
	}
	
	public override void Hide ()
	{
		this.gameObject.SetActive(false);
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
