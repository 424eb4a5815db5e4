/*
 * Player data saved in PlayerPrefs is read and written on every property access, with no caching.
 * Awake sets the shared instance, then loads hat ownership, falling back to each hat's own isOwned
 * when nothing is saved. Hat ownership is written back only by SaveHatData. Setting the hat or the
 * skin posts a notice.
 */
using System.Collections.Generic;
using UnityEngine;

// Saved values live in PlayerPrefs; hat ownership under "Hat_" + HatId.
public class DataCenter : MonoBehaviour
{
	public static DataCenter instance;

	public HatListData hatList;
	public bool canShowBannerAds = true;
	public List<FacebookSDKSingleton.FacebookScore> usersScores = new List<FacebookSDKSingleton.FacebookScore>();

	void Awake()
	{
		instance = this;
		if (hatList == null)
			hatList = Resources.Load<HatListData>("HatList");
		foreach (HatData hat in hatList.hats)
			hat.isOwned = PlayerPrefs.GetInt("Hat_" + hat.HatId, hat.isOwned);
	}

	public int Coins
	{
		get { return PlayerPrefs.GetInt("Coins"); }
		set { PlayerPrefs.SetInt("Coins", value); }
	}

	public int MagicDates
	{
		get { return PlayerPrefs.GetInt("MagicDates"); }
		set { PlayerPrefs.SetInt("MagicDates", value); }
	}

	public int TopScore
	{
		get { return PlayerPrefs.GetInt("TopScore"); }
		private set { PlayerPrefs.SetInt("TopScore", value); }
	}

	public int GamePlayedCount
	{
		get { return PlayerPrefs.GetInt("GamePlayedCount"); }
		set { PlayerPrefs.SetInt("GamePlayedCount", value); }
	}

	public string SelectedHat
	{
		get { return PlayerPrefs.GetString("SelectedHat"); }
		set
		{
			PlayerPrefs.SetString("SelectedHat", value);
			NotificationCenter.Post(NotificationType.OnPlayerHatChanged, value);
		}
	}

	public LevelSkin SelectedSkin
	{
		// With nothing saved this reads 0, the Default skin.
		get { return (LevelSkin)PlayerPrefs.GetInt("SelectedSkin"); }
		set
		{
			PlayerPrefs.SetInt("SelectedSkin", (int)value);
			NotificationCenter.Post(NotificationType.OnSkinChanged, value);
		}
	}

	public bool IsLoggedIn
	{
		get { return FacebookSDKSingleton.Instance.isLoggedIn; }
	}

	public void SetTopScore(int score)
	{
		// TopScore only ever rises, but the kept top score is posted to Facebook on every call
		// while logged in, even when unchanged.
		if (score > TopScore)
			TopScore = score;
		if (IsLoggedIn)
			FacebookSDKSingleton.Instance.PostScore(TopScore);
	}

	public void SaveHatData()
	{
		// Changes to isOwned are lost on the next Awake unless this is called.
		foreach (HatData hat in hatList.hats)
			PlayerPrefs.SetInt("Hat_" + hat.HatId, hat.isOwned);
	}

	public void UpdateUsersScores(List<FacebookSDKSingleton.FacebookScore> scores)
	{
		// The given list is sorted in place, highest first (30, 10 from 10, 30), and kept itself
		// rather than a copy.
		scores.Sort((a, b) => b.score - a.score);
		usersScores = scores;
		NotificationCenter.Post(NotificationType.OnFacebookScoresUpdated);
	}
}
