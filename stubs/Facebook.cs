// Stand-in for the Facebook SDK and its FacebookSDKSingleton wrapper: a sign-in service with no network here. A local
// user signs in and only the scores posted in this run are known. Not the SDK's code.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook
{
	public class FBResult
	{
		public string Text, Error;
	}
}

public class FB
{
	public static string appId;

	public static void Init(object onInitComplete, string appId, bool cookie, bool logging, bool status, bool xfbml,
		bool frictionlessRequests, object onHideUnity, string authResponse) { FB.appId = appId; }
}

public class FBSettings
{
	public static readonly FBSettings Instance = new FBSettings();
	public int appIndex;
	public void SetAppIndex(int index) { appIndex = index; }
}

public class FacebookSDKSingleton
{
	public delegate void FacebookLoginDelegate(Facebook.FBResult result);
	public delegate void FacebookLogoutDelegate();
	public delegate void FacebookScoresDelegate(List<FacebookScore> scores);

	public class FacebookUser { public string id, name; }
	public class FacebookScore { public FacebookUser user; public int score; }

	public static readonly FacebookSDKSingleton Instance = new FacebookSDKSingleton();
	public bool isLoggedIn;
	public event FacebookLoginDelegate LoginDelegate;
	public event FacebookLogoutDelegate LogoutDelegate;
	FacebookScore posted;

	// Stand-in only: a test may take the network away, and Login then never answers.
	public bool offline;

	// A network sign-in: the answer comes on the next frame.
	public void Login()
	{
		if (!offline)
			new GameObject("FacebookLogin").AddComponent<LoginAnswer>();
	}

	class LoginAnswer : MonoBehaviour
	{
		void Update()
		{
			Instance.isLoggedIn = true;
			Instance.LoginDelegate?.Invoke(new Facebook.FBResult { Text = "logged in" });
			Destroy(gameObject);
		}
	}

	public void Logout()
	{
		isLoggedIn = false;
		LogoutDelegate?.Invoke();
	}

	public void PostScore(int score)
	{
		if (isLoggedIn)
			posted = new FacebookScore { user = new FacebookUser { id = "local", name = "Player" }, score = score };
	}

	public void GetScores(int limit, FacebookScoresDelegate callback)
	{
		List<FacebookScore> scores = new List<FacebookScore>();
		if (posted != null && limit > 0)
			scores.Add(posted);
		callback(scores);
	}

	public Texture2D GetCachedProfilePicture(string id) { return new Texture2D { name = id }; }
}
