/*
 * Shows the Facebook friends leaderboard when the player is logged in and a login prompt
 * otherwise. Enabling the panel subscribes to button clicks, the SDK login callback and the
 * scores-updated notification, then calls ShowLeaderBoard to match the current login state. A
 * login tap shows the loading sign and starts a timeout; a successful callback cancels that
 * timeout, requests scores and shows the board, and each later scores notification redraws it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Facebook;


public class FacebookLeaderBoard : MonoBehaviour
{
	public tk2dUIItem loginButton;
	public tk2dTextMesh message;
	public tk2dSpriteAnimator loadingSign;
	public tk2dUIItem requestButton;
    public LeaderBoardN3 leaderboard;

	public bool differentColors = false;
	/// <summary>
	/// Seconds ConnectionTimeout waits before putting the login prompt back.
	/// </summary>
	public float timeoutAfter = 20;
	
	
	void OnEnable() 
	{ 
		loginButton.OnClick += loginButton_OnClick;
        requestButton.OnClick += request_OnClick;
        FacebookSDKSingleton.Instance.LoginDelegate += OnFacebookLogInSuccess;

        NotificationCenter.defaultCenter.addListener(OnFacebookScoresUpdated, NotificationType.OnFacebookScoresUpdated);
	
		ShowLeaderBoard();
	}
	void OnDisable() 
	{ 
		loginButton.OnClick -= loginButton_OnClick;
        requestButton.OnClick -= request_OnClick;
        FacebookSDKSingleton.Instance.LoginDelegate -= OnFacebookLogInSuccess;
        
        NotificationCenter.defaultCenter.removeListener(OnFacebookScoresUpdated, NotificationType.OnFacebookScoresUpdated);
	}
	
	void OnFacebookLogInSuccess( FBResult result )
	{
		if( FacebookSDKSingleton.Instance.isLoggedIn )
		{
			
			// Stops the pending ConnectionTimeout so it cannot bring the login prompt back over
			// the board.
			StopAllCoroutines();
			
			loadingSign.gameObject.SetActive( false );
			message.gameObject.SetActive( false );
			loginButton.gameObject.SetActive( false );
	
			
            // Scores are delivered to DataCenter.instance.UpdateUsersScores; the board is drawn
            // again when OnFacebookScoresUpdated fires.
            FacebookSDKSingleton.Instance.GetScores(10, DataCenter.instance.UpdateUsersScores);

            leaderboard.ShowLeaderBoard(differentColors);

        }
		else
		{
			loadingSign.gameObject.SetActive( false );
			message.gameObject.SetActive( true );
			loginButton.gameObject.SetActive( true );	
		}
		
	}

    void OnFacebookLogInFail(Notification note)
    {
        StopAllCoroutines();

        loadingSign.gameObject.SetActive(false);
        message.gameObject.SetActive(true);
        loginButton.gameObject.SetActive(true);	
    }

    void OnFacebookScoresUpdated(Notification note)
    {
        leaderboard.ShowLeaderBoard(differentColors);
    }

	void loginButton_OnClick()
	{
		// The timeout starts before Login so that a callback arriving at once still finds it
		// running and can stop it.
		StartCoroutine( ConnectionTimeout() );
		FacebookSDKSingleton.Instance.Login();
		
		loadingSign.gameObject.SetActive( true );
		message.gameObject.SetActive( false );
		loginButton.gameObject.SetActive( false );
	}
	
	void request_OnClick()
	{
	}
	
	IEnumerator ConnectionTimeout()
	{
		// Only the UI is reset; the login request itself is not cancelled, so a late success
		// callback can still show the board.
		yield return new WaitForSeconds( timeoutAfter );
		loadingSign.gameObject.SetActive( false );
		message.gameObject.SetActive( true );
		loginButton.gameObject.SetActive( true );
	}
	
	public void ShowLeaderBoard()
	{
		if( FacebookSDKSingleton.Instance.isLoggedIn )
		{
            leaderboard.ShowLeaderBoard(differentColors);
			
			loadingSign.gameObject.SetActive( false );
			message.gameObject.SetActive( false );
			loginButton.gameObject.SetActive( false );
		}
		else
		{
			HideLeaderBoard();
			loadingSign.gameObject.SetActive( false );
			message.gameObject.SetActive( true );
			loginButton.gameObject.SetActive( true );		
		}
	}
	
	public void HideLeaderBoard()
	{
        leaderboard.HideLeaderBoard();
	}
	
	// Use this for initialization
	void Start () {
		
	}
	

	
	// Update is called once per frame
	void Update () {
		
	}
}
