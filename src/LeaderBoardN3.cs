/*
 * The board is rebuilt from scratch on every show from DataCenter.usersScores, which
 * UpdateUsersScores keeps highest first. Copies are tracked in rows so the next show or hide can
 * destroy them.
 */
using System.Collections.Generic;
using UnityEngine;

// One row per friend's score, copied from an inactive row template and stacked downwards.
public class LeaderBoardN3 : MonoBehaviour
{
	public LeaderBoardItem rowTemplate;
	public float rowHeight = 1.5f;

	List<LeaderBoardItem> rows = new List<LeaderBoardItem>();

	public void ShowLeaderBoard(bool differentColors)
	{
		HideLeaderBoard();
		// Keeps the template itself hidden, so only its copies show.
		rowTemplate.gameObject.SetActive(false);
		List<FacebookSDKSingleton.FacebookScore> scores = DataCenter.instance.usersScores;
		for (int i = 0; i < scores.Count; i++)
		{
			LeaderBoardItem row = Instantiate(rowTemplate);
			row.transform.parent = transform;
			// Row i sits i × rowHeight below the top: at 1.5, the third row (i = 2) is at y = -3.
			row.transform.localPosition = new Vector3(0, -i * rowHeight, 0);
			row.gameObject.SetActive(true);
			row.UpdateItem(scores[i]);
			tk2dSprite background = row.GetComponentInChildren<tk2dSprite>();
			if (differentColors && background)
				background.SetSprite(i % 2 == 0 ? "row-light" : "row-dark");
			rows.Add(row);
		}
	}

	public void HideLeaderBoard()
	{
		foreach (LeaderBoardItem row in rows)
			Destroy(row.gameObject);
		rows.Clear();
	}
}
