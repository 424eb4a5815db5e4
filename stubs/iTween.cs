// Stand-in for the iTween plug-in: moves or scales an object over time, then sends oncomplete. Not iTween's code.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, spring, easeInBack }

	bool scale;
	Vector3 from, to;
	float time, t;
	EaseType ease;
	string oncomplete;
	GameObject target;

	public static void MoveTo(GameObject go, Vector3 to, EaseType ease, float time)
	{
		Add(go, false, to, ease, time, null, null);
	}

	// Keys read: x, y, z (missing ones keep the current position), time, easetype, oncomplete, oncompletetarget.
	public static void MoveTo(GameObject go, Hashtable h)
	{
		Vector3 p = go.transform.position;
		Add(go, false, new Vector3(Convert.ToSingle(h["x"] ?? p.x), Convert.ToSingle(h["y"] ?? p.y), Convert.ToSingle(h["z"] ?? p.z)),
			(EaseType)(h["easetype"] ?? EaseType.linear), Convert.ToSingle(h["time"] ?? 1f), (string)h["oncomplete"], (GameObject)h["oncompletetarget"]);
	}

	public static void ScaleTo(GameObject go, Vector3 to, float time)
	{
		Add(go, true, to, EaseType.linear, time, null, null);
	}

	static void Add(GameObject go, bool scale, Vector3 to, EaseType ease, float time, string oncomplete, GameObject target)
	{
		// A new tween replaces a running one of the same kind on that object.
		foreach (iTween old in go.GetComponentsInChildren<iTween>())
			if (old.gameObject == go && old.scale == scale)
			{
				old.enabled = false;
				Destroy(old);
			}
		iTween tw = go.AddComponent<iTween>();
		tw.scale = scale;
		tw.from = scale ? go.transform.localScale : go.transform.position;
		tw.to = to;
		tw.ease = ease;
		tw.time = time;
		tw.oncomplete = oncomplete;
		tw.target = target ? target : go;
	}

	void Update()
	{
		t = Mathf.Min(1, t + Time.deltaTime / time);
		float e = t;
		if (ease == EaseType.spring)
			e = 1 - (float)(Math.Cos(t * 9.5) * Math.Pow(1 - t, 2));
		else if (ease == EaseType.easeInBack)
			e = t * t * (2.7f * t - 1.7f);
		Vector3 v = from + (to - from) * e;
		if (scale)
			transform.localScale = v;
		else
			transform.position = v;
		if (t < 1)
			return;
		enabled = false;
		Destroy(this);
		if (oncomplete != null && target)
			target.SendMessage(oncomplete);
	}
}
