using UnityEngine;

// Each child layer of the current set drifts left, the deeper children faster, wrapping every width units.
public class ParallaxBackgrounds : MonoBehaviour
{
	public float speed = 0.2f;
	public float width = 20;
	Transform current;
	bool paused;

	public void SetCurrent(GameObject set)
	{
		current = set.transform;
	}

	public void PauseScrolling()
	{
		paused = true;
	}

	public void ResumeScrolling()
	{
		paused = false;
	}

	void Update()
	{
		if (paused || !current)
			return;
		for (int i = 0; i < current.childCount; i++)
		{
			Transform layer = current.GetChild(i);
			Vector3 p = layer.localPosition;
			p.x -= speed * (i + 1) * Time.deltaTime;
			if (p.x < -width)
				p.x += width;
			layer.localPosition = p;
		}
	}
}
