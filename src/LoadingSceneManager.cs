/*
 * Loads scene 2 in the background, shows one random tip under tipHolder, and mirrors load progress
 * on the bar.
 */
using UnityEngine;
using System;

public class LoadingSceneManager : MonoBehaviour
{

	public tk2dUIProgressBar progressBar;


	private AsyncOperation asyncOperation;

	public GameObject[] allTips;
	public Transform tipHolder;

	void OnEnable ()
	{

	}
	void Start ()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;


		asyncOperation = Application.LoadLevelAsync (2);
		
		// The integer Range excludes its maximum, so every allTips index can be picked.
		int randomTipPos = UnityEngine.Random.Range (0, allTips.Length);
		GameObject tipObject = Instantiate (allTips[randomTipPos]);

		tipObject.transform.parent = tipHolder;
		tipObject.transform.localPosition = Vector3.zero;

	}

	void Update ()
	{
		if (asyncOperation != null && !asyncOperation.isDone) {

			progressBar.Value = asyncOperation.progress;
		}
	}
}
