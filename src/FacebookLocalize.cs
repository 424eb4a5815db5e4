using UnityEngine;

public class FacebookLocalize : MonoBehaviour 
{
	FB facebookAgent;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public void Setup()
	{
		// The Facebook app id comes from the text table, so it follows the language-selected table
		// row.
		FB.Init(null, GameTextsManager.instance.GetText("AppIdIOS", "leaderboard-screen", false), true, true, true, false, true, null, null); 
	}
}
