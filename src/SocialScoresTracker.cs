using System.Collections.Generic;
using UnityEngine;

// Shows, during a run, the lowest friend's score still above the player's.
public class SocialScoresTracker : MonoBehaviour
{
	public tk2dTextMesh friendName;
	public tk2dTextMesh friendScore;

	List<FacebookSDKSingleton.FacebookScore> scores = new List<FacebookSDKSingleton.FacebookScore>();
	int shown;

	public void Init()
	{
		// DataCenter keeps the scores highest first.
		scores = DataCenter.instance.usersScores;
		shown = -2;
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	void Update()
	{
		int next = scores.FindLastIndex(s => s.score > ManagerGame.instance.Score);
		if (next == shown)
			return;
		shown = next;
		friendName.text = next < 0 ? "" : scores[next].user.name;
		friendScore.text = next < 0 ? "" : scores[next].score.ToString();
		friendName.Commit();
		friendScore.Commit();
	}
}
