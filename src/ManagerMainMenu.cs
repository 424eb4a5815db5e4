/*
 * Drives the main menu by turning button clicks, the Escape key and end-game notifications into
 * slide animations of the buttons, title, splash and windows, along with music, ad calls and menu
 * notifications. Each show or hide of the buttons, title and splash is guarded by a flag, so its
 * iTween offset is applied only once per state. Posting OnMenuMain, OnMenuStore or OnMenuLeader
 * lets ManagerState track which menu is open, and Update reads that for Escape. Many steps are
 * delayed 0.5 seconds with Invoke so that hide animations run before the next view appears.
 */
using UnityEngine;

public class ManagerMainMenu : MonoBehaviour {
	
	
	public static ManagerMainMenu instance;
	
	public tk2dCamera mainMenuCamera;
	
	public ManagerStore store;
	
	public LeaderBoardWindow leaderBoard;
	
	public AdsManager AdsManager;
	
	public Window settingsWindow;
	public Window helpWindow;
	
	public tk2dSprite splashScreen;
	public GameObject gameTitle;
	
	public tk2dUIItem[] backButtons;
	public tk2dUIItem storeButton;
	public tk2dUIItem startGameButton;
	public tk2dUIItem leaderBoearButton;
	public tk2dUIItem settingButton;
	public tk2dUIItem helpButton;
	public GameObject skinButtons;
	
	public AudioClip gameSound;
	public AudioClip menuSound;
	
	private bool adIsCached = false;
	
	private bool isShowingSplash;
	private bool isShowingButtons;
	private bool isShowingTitle;
	
	#region MonoBehaviour
	
	/// <summary>
	/// Only the first enabled instance becomes the static instance. Each handler subscribed here is
	/// removed one for one in OnDisable.
	/// </summary>
	void OnEnable() {
		if (instance == null) {
			instance = this;
		}
		
		storeButton.OnClickUIItem += storeButton_OnClickUIItem;
		startGameButton.OnClickUIItem += startGameButton_OnClickUIItem;
		leaderBoearButton.OnClickUIItem += leaderBoearButton_OnClickUIItem;
		settingButton.OnClick += settingButton_OnClick;
		helpButton.OnClick += helpButton_OnClick;
		
		foreach (tk2dUIItem a in backButtons) {
			a.OnClickUIItem += backButton_OnClickUIItem;
		}
		
		NotificationCenter.defaultCenter.addListener(OnEndGame, NotificationType.OnEndGame);
		NotificationCenter.defaultCenter.addListener(OnGamePlaying, NotificationType.OnGamePlaying);
	}

	
	void OnDisable() {
		
		storeButton.OnClickUIItem -= storeButton_OnClickUIItem;
		startGameButton.OnClickUIItem -= startGameButton_OnClickUIItem;
		leaderBoearButton.OnClickUIItem -= leaderBoearButton_OnClickUIItem;
		settingButton.OnClick -= settingButton_OnClick;
		helpButton.OnClick -= helpButton_OnClick;
		
		foreach (tk2dUIItem a in backButtons) {
			a.OnClickUIItem -= backButton_OnClickUIItem;
		}
		
		NotificationCenter.defaultCenter.removeListener(OnEndGame, NotificationType.OnEndGame);
		NotificationCenter.defaultCenter.removeListener(OnGamePlaying, NotificationType.OnGamePlaying);
	}
	
	#endregion

	#region button clicked
	
	void helpButton_OnClick() {
		HideButtons();
		HideTitle();
		
		// Invoke calls Show by name on the window once the 0.5-second button and title hide
		// animations have run.
		helpWindow.Invoke("Show", 0.5f);
	}

	void settingButton_OnClick(){
		settingsWindow.Show();
	}
	
	void backButton_OnClickUIItem (tk2dUIItem obj)
	{
		GoBack();
	}

	void startGameButton_OnClickUIItem (tk2dUIItem obj)
	{
		StartNewGame();
	}

	void storeButton_OnClickUIItem (tk2dUIItem obj)
	{
		OpenStore();
	}
	
	void leaderBoearButton_OnClickUIItem (tk2dUIItem obj)
	{
		print("LEADERBOARD OPENED .... !");
		instance.AdsManager.ShowAdsInterstitial();
		OpenLeaderBoard();
	}
	
	#endregion
	
	#region public methods
	
	/// <summary>
	/// Hides the menu at once, then after 0.5 seconds hides the splash and calls NewGame on
	/// ManagerGame. Both are string-based Invoke calls, so they must match those method names
	/// exactly.
	/// </summary>
	void StartNewGame(){
		store.Hide();
		HideButtons();
		HideTitle();
		DataCenter.instance.canShowBannerAds = false;
		this.AdsManager.ShowAdsBanner(true);
		SoundManager.Play(gameSound,true);
		
		SoundManager.PlaySFX(SoundManager.Load("Yalla"),false);
		Invoke("HideSplash",0.5f);
		ManagerGame.instance.Invoke("NewGame",0.5f);
		
	}
	
	public void OpenStore(){
		// Posting OnMenuStore first moves ManagerState to MenuStore, which is what lets Escape in
		// Update route back through GoBack.
		NotificationCenter.defaultCenter.postNotification(new Notification(NotificationType.OnMenuStore));
		
		GA.API.Design.NewEvent("Store-Open");
		
		// The store slides in after 0.5 seconds, once the buttons and title have started leaving.
		store.Invoke("Show",0.5f);
		
		
		HideButtons();
		HideTitle();
	}
	
	void OpenLeaderBoard() {
		NotificationCenter.defaultCenter.postNotification(new Notification(NotificationType.OnMenuLeader));
		
		leaderBoard.Invoke("Show",0.5f);
		
		HideButtons();
		HideTitle();
	}
	
	#endregion
	/// <summary>
	/// Scales the splash back to one over 2 seconds and pushes it 15 units along z. The flag stops
	/// a second call from adding another 15.
	/// </summary>
	void ShowSplash() {
		if (isShowingSplash == false) {
			iTween.ScaleTo(splashScreen.gameObject,Vector3.one,2);
			iTween.MoveTo(splashScreen.gameObject,new Vector3(0,0,15)+splashScreen.transform.position,iTween.EaseType.linear,0.5f);

			isShowingSplash = true;
		}
	}
	
	/// <summary>
	/// Reverses ShowSplash by scaling the splash to 4 and moving it by minus its current z. This
	/// brings z to 0 when no other tween is moving it.
	/// </summary>
	void HideSplash() {
		if (isShowingSplash) {
			iTween.ScaleTo(splashScreen.gameObject,new Vector3(4,4,4),2);
			iTween.MoveTo(splashScreen.gameObject,new Vector3(0,0,-splashScreen.transform.position.z)+splashScreen.transform.position,iTween.EaseType.linear,0.5f);
			isShowingSplash = false;
		}
	}
	
	/// <summary>
	/// Re-enables the colliders so the buttons accept clicks again, then springs each button back
	/// by the opposite of the offset HideButtons applied: 20 units on x, or 20 and 25 on y for the
	/// start and skin buttons.
	/// </summary>
	void ShowButtons() {
		if (isShowingButtons == false) {
			storeButton.collider.enabled = true;
			startGameButton.collider.enabled = true;
			leaderBoearButton.collider.enabled = true;
			settingButton.collider.enabled = true;
			helpButton.collider.enabled = true;
			
			iTween.MoveTo(storeButton.gameObject,new Vector3(20,0,0)+storeButton.transform.position,iTween.EaseType.spring,0.5f);
			iTween.MoveTo(startGameButton.gameObject,new Vector3(0,20,0)+startGameButton.transform.position,iTween.EaseType.spring,0.5f);
			iTween.MoveTo(skinButtons,new Vector3(0,25,0)+skinButtons.transform.position,iTween.EaseType.spring,0.5f);
			iTween.MoveTo(leaderBoearButton.gameObject,new Vector3(20,0,0)+leaderBoearButton.transform.position,iTween.EaseType.spring,0.5f);
			iTween.MoveTo(settingButton.gameObject,new Vector3(20,0,0)+settingButton.transform.position,iTween.EaseType.spring,0.5f);
			iTween.MoveTo(helpButton.gameObject,new Vector3(20,0,0)+helpButton.transform.position,iTween.EaseType.spring,0.5f);
			
			isShowingButtons = true;
		}
	}
	
	void HideButtons() {
		
		if (isShowingButtons) {
			// The colliders are disabled first so no button can be clicked while it slides away.
			storeButton.collider.enabled = false;
			startGameButton.collider.enabled = false;
			leaderBoearButton.collider.enabled = false;
			settingButton.collider.enabled = false;
			helpButton.collider.enabled = false;
			
			iTween.MoveTo(storeButton.gameObject,new Vector3(-20,0,0)+storeButton.transform.position,iTween.EaseType.easeInBack,0.5f);
			iTween.MoveTo(startGameButton.gameObject,new Vector3(0,-20,0)+startGameButton.transform.position,iTween.EaseType.easeInBack,0.5f);
			iTween.MoveTo(skinButtons,new Vector3(0,-25,0)+skinButtons.transform.position,iTween.EaseType.easeInBack,0.5f);
			iTween.MoveTo(leaderBoearButton.gameObject,new Vector3(-20,0,0)+leaderBoearButton.transform.position,iTween.EaseType.easeInBack,0.5f);
			iTween.MoveTo(settingButton.gameObject,new Vector3(-20,0,0)+settingButton.transform.position,iTween.EaseType.easeInBack,0.5f);
			iTween.MoveTo(helpButton.gameObject,new Vector3(-20,0,0)+helpButton.transform.position,iTween.EaseType.easeInBack,0.5f);
			
			isShowingButtons = false;
		}
	}
	
	void ShowTitle() {
		if (isShowingTitle == false) {
			// Moves the title by (-10,-20), undoing the (10,20) shift from HideTitle.
			iTween.MoveTo(gameTitle.gameObject,new Vector3(-10,-20,0)+gameTitle.transform.position,iTween.EaseType.spring,0.5f);
			isShowingTitle = true;
		}
	}
	
	void HideTitle() {
		if (isShowingTitle) {
			iTween.MoveTo(gameTitle.gameObject,new Vector3(10,20,0)+gameTitle.transform.position,iTween.EaseType.easeInBack,0.5f);
			isShowingTitle = false;
		}
	}
	
	void GoBack() {
		NotificationCenter.defaultCenter.postNotification(new Notification(NotificationType.OnMenuMain));
		
		// IsStoreOpened is read before store.Hide below clears it, so the interstitial is shown
		// only when leaving the store.
		if (store.IsStoreOpened) {
			print("BACK FROM STORE ... !");
			instance.AdsManager.ShowAdsInterstitial();
		}
		
		store.Hide();
		leaderBoard.Hide();
		helpWindow.Hide();
		Invoke("ShowButtons",0.5f);		
		Invoke("ShowTitle",0.5f);
		
	}
	
	void Awake() {
	}
	
	#region AdsCallbacks
	
	void OnFullscreenLoaded (){
		Debug.Log("INTERSTITIAL RECIEVED!!!!");
	}
	
	#endregion
	
	void Start () {
		SoundManager.SetVolumeMusic(0.3f);
		
		// All three elements start on screen, so the flags begin true and the first Hide calls
		// actually move them.
		isShowingSplash = true;
		isShowingButtons = true;
		isShowingTitle = true;
	}
	
	void Update () {
		// Android Back Button
		if (Input.GetKeyUp(KeyCode.Escape)) {
			// Escape quits from the main menu and goes back from the store or leaderboard. In any
			// other state it does nothing.
			if (ManagerState.instance.CurrentState == GameState.MenuMain) {
				Application.Quit();
			}
			else if (ManagerState.instance.CurrentState == GameState.MenuStore || ManagerState.instance.CurrentState == GameState.MenuLeader){
				GoBack();
			}
		}
	}
	
	#region Notification Callbacks
	void OnGamePlaying(Notification note) {
		mainMenuCamera.gameObject.SetActive(false);
	}
	
	void OnEndGame(Notification note) {
		// userInfo is unboxed as an int before the conversion, so it has to carry the end-game
		// choice. A null userInfo here throws NullReferenceException.
		EndGameState state = (EndGameState)(int)note.userInfo;
		
		// Menu restores banner permission, the menu camera, splash and music, and posts OnMenuMain
		// so ManagerState returns to MenuMain. It shows an interstitial if a cached one was
		// reported, then brings the buttons and title back after 0.5 seconds.
		if (state == EndGameState.Menu) {
			DataCenter.instance.canShowBannerAds = true;
			mainMenuCamera.gameObject.SetActive(true);
			this.AdsManager.ShowAdsBanner(false);
			ShowSplash();
		
			NotificationCenter.defaultCenter.postNotification(new Notification(NotificationType.OnMenuMain));
			
			SoundManager.Play(menuSound,true);
			
			if(adIsCached){
			  SmartAd.Instance().ShowInterstitialAd();	
			}
			
			Invoke("ShowButtons",0.5f);
			Invoke("ShowTitle",0.5f);
		}
		else if (state == EndGameState.Replay) {
			SoundManager.Play(gameSound,true);
			SoundManager.PlaySFX(SoundManager.Load("Yalla"),false);
			ManagerGame.instance.NewGame();
		}
		else if (state == EndGameState.Shop) {
			mainMenuCamera.gameObject.SetActive(true);
			SoundManager.Play(menuSound,true);
			ShowSplash();
			OpenStore();
			if(adIsCached){
			  SmartAd.Instance().ShowInterstitialAd();
			}
		}
    }
    #endregion

   /// <summary>
   /// Sets the flag that OnEndGame checks before showing an interstitial on the Menu and Shop
   /// paths.
   /// </summary>
   public void SetAdCahced(bool isCached){
   	  adIsCached = isCached;
   }
}
