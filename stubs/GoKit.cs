// Stand-in for the GoKit tween library: one runner object moves the tweened transforms, then calls onComplete. Not GoKit's code.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum GoEaseType { Linear, ElasticOut }

public enum GoTweenState { Running, Complete }

public class AbstractGoTween
{
	public GoTweenState state;
}

public class GoTween : AbstractGoTween
{
	internal Transform target;
	internal GoTweenConfig config;
	internal Vector3 from;
	internal float duration, t;
}

public class GoTweenConfig
{
	internal GoEaseType ease;
	internal Vector3 to;
	internal bool relative;
	internal Action<AbstractGoTween> done;

	public GoTweenConfig setEaseType(GoEaseType e) { ease = e; return this; }
	public GoTweenConfig position(Vector3 to, bool relative) { this.to = to; this.relative = relative; return this; }
	public GoTweenConfig onComplete(Action<AbstractGoTween> done) { this.done = done; return this; }
}

public class Go : MonoBehaviour
{
	static Go runner;
	List<GoTween> tweens = new List<GoTween>();

	public static GoTween to(Transform target, float duration, GoTweenConfig config)
	{
		if (!runner)
		{
			GameObject go = new GameObject("GoKit");
			DontDestroyOnLoad(go);
			runner = go.AddComponent<Go>();
		}
		GoTween tw = new GoTween { target = target, config = config, from = target.position, duration = duration };
		runner.tweens.Add(tw);
		return tw;
	}

	void Update()
	{
		foreach (GoTween tw in tweens.ToArray())
		{
			GoTweenConfig c = tw.config;
			// A destroyed target ends its tween without onComplete.
			if (tw.target)
			{
				tw.t = Mathf.Min(1, tw.t + Time.deltaTime / tw.duration);
				float e = c.ease == GoEaseType.ElasticOut ? 1 - (float)(Math.Cos(tw.t * 15) * Math.Pow(1 - tw.t, 3)) : tw.t;
				tw.target.position = tw.from + (c.relative ? c.to : c.to - tw.from) * e;
				if (tw.t < 1)
					continue;
			}
			tw.state = GoTweenState.Complete;
			tweens.Remove(tw);
			if (tw.target)
				c.done?.Invoke(tw);
		}
	}
}
