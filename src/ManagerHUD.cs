/*
 * Runs the in-game HUD. It keeps the score text current every frame and reacts to notifications
 * (new game, death, coin, revive result) and to button clicks by pausing or resuming the game and
 * switching the pause, revive and game-over windows. ShowHUD stores where the score, coins, lives
 * and pause widgets sit, then slides them down with iTween, and HideHUD slides them back to those
 * stored points; the hudShown flag keeps the two calls alternating. Progress bars are stacked
 * under one parent: each new bar tweens into its slot, and removing a bar moves its later siblings
 * up, though a removal that arrives while an entry tween runs waits in a queue until that tween
 * completes.
 */
using UnityEngine;
using System;
using System.Collections;

public class ManagerHUD : MonoBehaviour
{
	/// <summary>
	/// Set in OnEnable only while it is still null, so the first enabled HUD keeps the slot;
	/// OnDisable never clears it.
	/// </summary>
	public static ManagerHUD instance;
	
	public tk2dCamera hudCamera;
	
	public Window pauseWindow;
	public Window reviveWindow;
	public Window gameOverWindow;
	public Window buyMoreDatesWindow;
	
	public tk2dUIItem PauseButton;
	
	public tk2dUIItem ResumeButton;
	
	public tk2dUIItem HomeButton;
	
	public tk2dTextMesh score;
		
	public tk2dTextMesh coins;
	
	//high scores trackers
	public SocialScoresTracker scoresTracker;
	
	//Lives
	public GameObject livesParent;
	public tk2dSprite[] lives;
	
	public GameObject indicatorObject;
	public tk2dUIProgressBar progressBarTemplate;
	public Transform progressBarsParent;
	public float progressBarOffset;
	
	/// <summary>
	/// Guards ShowHUD and HideHUD so that positions are captured once per show and a second call in
	/// a row does nothing.
	/// </summary>
	bool hudShown = false;
	
	
	//creating Progress Bar tween
	private AbstractGoTween creatingBarTween;
	
	/// <summary>
	/// Holds bar GameObjects whose removal must wait for the running entry tween; tweenInComplete
	/// empties it.
	/// </summary>
	private Queue toBeDestroyed = new Queue();
	
	
	/// <summary>
	/// Only one tip is active at a time; while this is non-null, ShowTip ignores new requests until
	/// HideTip clears it.
	/// </summary>
	private GameObject shownTip = null;
	
	/// <summary>
	/// Each tip array is indexed by the current language cast to int, so it needs one entry per
	/// language value.
	/// </summary>
	public GameObject [] jumpTip;
	public GameObject [] jumpHighTip;
	public GameObject [] doubleJumpTip;
	public GameObject [] dashDownTip;
	
	/// <summary>
	/// Captured by ShowHUD before the slide-in, so HideHUD moves the widgets back to these exact
	/// world points rather than offsetting them upward.
	/// </summary>
	Vector3 originalScorePosition;
	Vector3 originalCoinsPosition;
	Vector3 originalLivesPosition;
	Vector3 originalPausePosition;
	
	
	/// <summary>
	/// When the app regains focus during play, the game is paused, so the player comes back to the
	/// pause window.
	/// </summary>
	void OnApplicationFocus(bool focusStatus) {
        if (focusStatus == true && ManagerState.instance.CurrentState == GameState.Playing)
		{
            PausePressed();
		}
		
	}
	
	void Start()
	{
		
		
	}
	
	void Update()
	{
		
		// tk2d text meshes rebuild only on Commit, so each text change is followed by a Commit
		// call.
		score.text = ManagerGame.instance.Score.ToString();
		score.Commit();
		
		// check for android back button (Escape key on the editor)
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			// Escape toggles pause: Playing pauses and Paused resumes, while any other state,
			// including FAR, is ignored here.
			if (ManagerState.instance.CurrentState == GameState.Playing)
			{
				PausePressed();
			}else if (ManagerState.instance.CurrentState == GameState.Paused)
			{
				ResumePressed();
			}
		}
		
		
	}
	
	public void ShowTip(HUDTipType tip)
	{
		if(shownTip == null)
		{
			switch(tip)
			{
			case HUDTipType.Jump:
				shownTip = jumpTip[(int)GameTextsManager.instance.CurrentLanguage];
				break;
			case HUDTipType.HighJump:
				shownTip = jumpHighTip[(int)GameTextsManager.instance.CurrentLanguage];
				break;
			case HUDTipType.DoubleJump:
				shownTip = doubleJumpTip[(int)GameTextsManager.instance.CurrentLanguage];
				break;
			case HUDTipType.DashDown:
				shownTip = dashDownTip[(int)GameTextsManager.instance.CurrentLanguage];
				break;
			}
			
			shownTip.SetActive(true);
		}
	}
	
	public void HideTip()
	{
		if(shownTip != null)
		{
			shownTip.SetActive(false);
			shownTip = null;
		}
	}
	
	/// <summary>
	/// The pooled indicator is parented to the HUD camera, so the given position is camera-local;
	/// it goes back to the pool through RemoveEnemyIndicator.
	/// </summary>
	public GameObject  CreatEnemyIndicator(Vector3 position)
	{
		
		GameObject indicator =  PoolManager.Spawn("EnemyIndicator") ;
		indicator.transform.parent = hudCamera.transform;
		indicator.transform.localPosition = position;
		
		return indicator;
		
	}
	
	public void RemoveEnemyIndicator(GameObject indicator)
	{
		PoolManager.Despawn(indicator) ;
	}
	
	public void ShowBuyMoreDates(int neededDates)
	{
		
		buyMoreDatesWindow.Show();
	}
		
	#region callbacks
	/// <summary>
	/// The game is paused before the revive window opens, and the pause window is closed in case it
	/// was open.
	/// </summary>
	private void PlayerDead()
	{
		ManagerGame.instance.PauseGame();
		
		reviveWindow.Show();
		
		HideHUD();
		
		pauseWindow.Hide();
	}
	
	private void GameOver()
	{
		
		
		reviveWindow.Hide();
		pauseWindow.Hide();
		
		
		gameOverWindow.Show();
		
		// The score is calculated before it is passed to SetTopScore, so the stored top score uses
		// the final value.
		ManagerGame.instance.CalculateScore();
		
		DataCenter.instance.SetTopScore(ManagerGame.instance.Score);
		
		
	}
	
	// pause button pressed
	void PausePressed()
	{
		// Pausing is allowed from FAR as well as from Playing.
		if(ManagerState.instance.CurrentState == GameState.Playing || ManagerState.instance.CurrentState == GameState.FAR)
		{
			
			
			ManagerGame.instance.PauseGame();
			
			
			pauseWindow.Show();
			
			HideHUD();
		}
	}
	
	// Resume button pressed
	void ResumePressed()
	{
		if(ManagerState.instance.CurrentState == GameState.Paused)
		{
			// ResumeGame runs 0.5 s later, the same length as the HUD slide-in, so play restarts
			// once the widgets are back in view.
			ManagerGame.instance.Invoke("ResumeGame",0.5f);
			
			pauseWindow.Hide();
			
			ShowHUD();
			
		}
	}
	#endregion
	
	
	
	void OnEnable()
	{
		if(instance == null)
		{
			instance = this;
		}
		
		PauseButton.OnClickUIItem += PauseButton_OnClickUIItem;
		ResumeButton.OnClickUIItem += BackButton_OnClickUIItem;
		HomeButton.OnClickUIItem += HomeButton_OnClickUIItem;
		
		
		// Each listener and click handler added here is removed in OnDisable, so a disabled HUD
		// gets no further callbacks.
		NotificationCenter.defaultCenter.addListener( OnNewGame, NotificationType.OnNewGame );
		NotificationCenter.defaultCenter.addListener( OnPlayerDead, NotificationType.OnPlayerDead );
		NotificationCenter.defaultCenter.addListener( OnCollectCoin, NotificationType.OnCollectCoin );
		
		NotificationCenter.defaultCenter.addListener( OnPlayerReviveSuccess, NotificationType.OnPlayerReviveSuccess );
		NotificationCenter.defaultCenter.addListener( OnPlayerReviveFail, NotificationType.OnPlayerReviveFail );
		
    }
	
	void OnDisable()
	{
		PauseButton.OnClickUIItem -= PauseButton_OnClickUIItem;
		ResumeButton.OnClickUIItem -= BackButton_OnClickUIItem;
		HomeButton.OnClickUIItem -= HomeButton_OnClickUIItem;
		
		NotificationCenter.defaultCenter.removeListener( OnNewGame, NotificationType.OnNewGame );
		NotificationCenter.defaultCenter.removeListener( OnPlayerDead, NotificationType.OnPlayerDead );
		NotificationCenter.defaultCenter.removeListener( OnCollectCoin, NotificationType.OnCollectCoin );
		NotificationCenter.defaultCenter.removeListener( OnPlayerReviveSuccess, NotificationType.OnPlayerReviveSuccess );
		NotificationCenter.defaultCenter.removeListener( OnPlayerReviveFail, NotificationType.OnPlayerReviveFail );
	}
	
	void OnPlayerReviveFail(Notification note)
	{
		GameOver();
	}
	
	void OnPlayerReviveSuccess(Notification note)
	{
		ShowHUD();
	}
	
	public tk2dUIProgressBar  CreatProgressBar()
	{
		tk2dUIProgressBar progressBarObject = GameObject.Instantiate(progressBarTemplate);
		
		
		progressBarObject.transform.parent = progressBarsParent;
		progressBarObject.transform.localPosition = Vector3.zero;
		
		// The bar is parented first, so childCount includes it. The first bar targets local y = -3
		// - 1×1.5 = -4.5; a second bar targets -3 - 2×1.5 = -6.
		Vector3 bossBarPosition = progressBarObject.transform.TransformPoint(new Vector3(0, -3f  -  progressBarsParent.childCount * 1.5f, 0));
		
		
		// Only the latest entry tween is kept, and RemoveProgressBar checks it to decide whether
		// to defer a removal.
		creatingBarTween = Go.to(progressBarObject.transform, 0.5f, new GoTweenConfig()
		    .setEaseType(GoEaseType.ElasticOut)
		    .position(bossBarPosition, false)
			.onComplete( tweenInComplete ));
		
		return progressBarObject;
	}
	
	
	void tweenInComplete(AbstractGoTween tween)
	{
		if(toBeDestroyed.Count > 0)
		{
			// The count is read once, so the loop removes exactly the bars that were queued when
			// the tween finished.
			int num = toBeDestroyed.Count;
			
			for(int i = 0 ; i < num ; i++)
			{
				
				GameObject go = toBeDestroyed.Dequeue() as GameObject;
				
				
				DestroyBarObject(go);
			}
		}
	}
	
	public void RemoveProgressBar(tk2dUIProgressBar progressBar)
	{
		
		// The last child is destroyed straight away because no bars below it need to move.
		int index = progressBar.transform.GetSiblingIndex();
		
		if(index == progressBarsParent.childCount - 1)
		{
			GameObject.Destroy(progressBar.gameObject);
		}
		else
		{
			// Removing a middle bar moves the bars below it, so this waits if a new bar is still
			// tweening into place.
			if(creatingBarTween.state == GoTweenState.Running )
			{
				toBeDestroyed.Enqueue(progressBar.gameObject);
			}
			else
			{
				DestroyBarObject(progressBar.gameObject);
			}
			
		}
		
	}
	
	/// <summary>
	/// Heart i is full while health - i &gt; 0. With health 2 and three hearts: i=0 full, i=1 full,
	/// i=2 empty. Zero or negative health empties every heart.
	/// </summary>
	public void UpdateHealth(int health)
	{
		for(int i = 0 ; i <lives.Length; i++)
		{
			
			if(health - i > 0)
			{
				lives[i].SetSprite("heart_full");
			}
			else
			{
				lives[i].SetSprite("heart_empty");
			}
		}
	}
		
	private void DestroyBarObject(GameObject Bar)
	{
		// The index is read before Destroy, and Unity's Destroy takes effect only after the
		// current frame, so the bar still counts as a child while later siblings are being moved.
		int index = Bar.transform.GetSiblingIndex();
		
		CheckBarsPositions(index);
		
		GameObject.Destroy(Bar);
	}
	
	/// <summary>
	/// Every bar after the removed slot moves up by the 1.5 local units that bars are stacked
	/// apart, to the point given by TransformPoint(0, 1.5, 0), closing the gap.
	/// </summary>
	private void CheckBarsPositions(int index)
	{
		// The loop starts after the removed slot, so only the bars below it move and the removed
		// bar stays in place until it is destroyed.
		for(int i = index + 1; i < progressBarsParent.childCount ; i++)
		{
		
			Transform child = progressBarsParent.GetChild(i);
			
			Vector3 barPosition = child.TransformPoint(new Vector3(0, 1.5f, 0));
			
			
			iTween.MoveTo(child.gameObject, barPosition, iTween.EaseType.spring,0.5f);
			
		}
	}

	#region callbacks

	/// <summary>
	/// Both counters are reset and the scores tracker is initialized before the HUD slides in.
	/// </summary>
	void OnNewGame(Notification note)
	{
		score.text = "0";
		score.Commit();
		
		coins.text = "0";
		coins.Commit();
		
		scoresTracker.Init();
		
		ShowHUD();
		
	}
	
	void OnPlayerDead(Notification note)
	{
		PlayerDead();
	}
	#endregion
	
	void BackButton_OnClickUIItem (tk2dUIItem obj)
	{
		GA.API.Design.NewEvent("Game:ResumePressed");
		
		ResumePressed();
	}

	void PauseButton_OnClickUIItem (tk2dUIItem obj)
	{
		GA.API.Design.NewEvent("Game:PausePressed");
		
		PausePressed();
	}
	
	void HomeButton_OnClickUIItem (tk2dUIItem obj)
	{
		// Home acts only while paused. It ends the game to the menu, shows an interstitial ad,
		// then closes the pause window and hides the HUD.
		if(ManagerState.instance.CurrentState == GameState.Paused)
		{
			GA.API.Design.NewEvent("Game:QuitPressed");
			
			ManagerGame.instance.EndGame(EndGameState.Menu);
			ManagerMainMenu.instance.AdsManager.ShowAdsInterstitial();
			
			pauseWindow.Hide();
			
			HideHUD();
		}
	}
	
	void OnCollectCoin(Notification note)
	{
		// The coin text is read from the game's running total rather than counted from
		// notifications.
		coins.text = ManagerGame.instance.currentGameCoins.ToString();
		coins.Commit();
	}
	
	
	void ShowHUD()
	{
		if(!hudShown)
		{
			
			Debug.Log("show first");
			
			originalScorePosition = score.transform.position;
			originalCoinsPosition = coins.transform.position;
			originalLivesPosition = livesParent.transform.position;
			originalPausePosition = PauseButton.transform.position;
			
			// Score and coins drop 2.7 units and lives and pause drop 2, each over 0.5 s, measured
			// from the positions just stored.
			iTween.MoveTo(score.gameObject, new Vector3(0,-2.7f,0) + score.transform.position, iTween.EaseType.spring,0.5f);
			iTween.MoveTo(coins.gameObject, new Vector3(0,-2.7f,0) + coins.transform.position, iTween.EaseType.spring,0.5f);
			iTween.MoveTo(livesParent.gameObject, new Vector3(0,-2,0) + livesParent.transform.position, iTween.EaseType.spring,0.5f);
			iTween.MoveTo(PauseButton.gameObject, new Vector3(0,-2,0) + PauseButton.transform.position, iTween.EaseType.spring,0.5f);
			
			scoresTracker.Show();
			
			hudShown = true;
		}
	}
	
	void HideHUD()
	{
		if(hudShown)
		{
			
			Debug.Log("hide first");
			
			iTween.MoveTo(score.gameObject, originalScorePosition, iTween.EaseType.easeInBack,0.5f);
			iTween.MoveTo(coins.gameObject, originalCoinsPosition, iTween.EaseType.easeInBack,0.5f);
			iTween.MoveTo(livesParent.gameObject, originalLivesPosition, iTween.EaseType.easeInBack,0.5f);
			iTween.MoveTo(PauseButton.gameObject, originalPausePosition, iTween.EaseType.easeInBack,0.5f);
			
			scoresTracker.Hide();
			
			hudShown = false;
		}
	}
}
