/*
 * Keeps a persistent Social API helper that authenticates the local user on start and, once logged
 * in, reports DataCenter's top score to the "TopScore" leaderboard.
 */
using UnityEngine;

public class GameCenterLeaderboard : MonoBehaviour
{
	public static GameCenterLeaderboard instance;
	void OnEnable()
	{
		// Only the first enabled instance becomes instance.
		if( instance == null )
			instance = this;
		DontDestroyOnLoad( gameObject );
	}
	
	void Start()
	{
		
		AuthenticateUser();
	}
	
	void Update()
	{
	
	}
	
	void AuthenticateUser()
	{
		Social.localUser.Authenticate( OnUserConnectCallBack );
	}
	
	public void PostScore( int score )
	{
		Social.ReportScore( score, "TopScore", ReportScoreCallBack );
	}
	
	public void ShowLeaderBoard()
	{
		Social.ShowLeaderboardUI();
	}
	
	void ReportScoreCallBack( bool success )
	{
	}
	
	public void OnUserConnectCallBack( bool isLoggedIn )
	{
		if( isLoggedIn == true )
		{
			PostScore( DataCenter.instance.TopScore );
		}
	}
}
