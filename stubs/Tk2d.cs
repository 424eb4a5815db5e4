// Stand-in for the 2D Toolkit (tk2d) plug-in: small working replacements written from the game's calls, not tk2d's code.
using System;
using System.Collections.Generic;
using UnityEngine;

public class tk2dCamera : MonoBehaviour { }

public class tk2dUIItem : MonoBehaviour
{
	public event Action OnClick;
	public event Action<tk2dUIItem> OnClickUIItem;

	// The host's tap: a hidden button or one whose collider is off takes no click.
	public void SimulateClick()
	{
		Collider c = collider;
		if (!gameObject.activeInHierarchy || c && !c.enabled)
			return;
		OnClick?.Invoke();
		OnClickUIItem?.Invoke(this);
	}
}

public class tk2dFontData : ScriptableObject { }

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "", committedText = "";
	public tk2dFontData font;
	public TextAnchor anchor;
	public bool formatting;
	public int wordWrapWidth;

	public string FormatText(string s)
	{
		if (!formatting || wordWrapWidth <= 0)
			return s;
		List<string> lines = new List<string>();
		foreach (string line in s.Split('\n'))
		{
			string cur = null;
			foreach (string w in line.Split(' '))
				if (cur == null)
					cur = w;
				else if (cur.Length + 1 + w.Length > wordWrapWidth)
				{
					lines.Add(cur);
					cur = w;
				}
				else
					cur += " " + w;
			lines.Add(cur);
		}
		return string.Join("\n", lines);
	}

	// What the mesh would draw.
	public void Commit()
	{
		committedText = FormatText(text);
	}

	// As in tk2d, a text changed without a Commit is drawn at the frame's end.
	void LateUpdate()
	{
		Commit();
	}
}

public class tk2dSprite : MonoBehaviour
{
	public string CurrentSpriteName;
	public int spriteId;

	public void SetSprite(string name) { CurrentSpriteName = name; }
	public void SetSprite(int id) { spriteId = id; }
}

public class tk2dSpriteFromTexture : MonoBehaviour
{
	public Texture texture;

	public void ForceBuild() { }
}

public class tk2dSpriteAnimator : MonoBehaviour { }

public class tk2dUIProgressBar : MonoBehaviour
{
	public float Value;
}

public class tk2dUIScrollbar : MonoBehaviour
{
	public event Action<tk2dUIScrollbar> OnScroll;
	float value;

	public float Value
	{
		get { return value; }
		set { this.value = Mathf.Clamp01(value); OnScroll?.Invoke(this); }
	}
}

public class tk2dUIScrollableArea : MonoBehaviour
{
	public event Action<tk2dUIScrollableArea> OnScroll;
	float value;

	public float Value
	{
		get { return value; }
		set { this.value = Mathf.Clamp01(value); OnScroll?.Invoke(this); }
	}
}

[Serializable]
public class tk2dTileMapData
{
	public Vector3 tileSize = Vector3.one;
}

public class tk2dTileMap : MonoBehaviour
{
	public int width;
	public tk2dTileMapData data = new tk2dTileMapData();
	public tk2dSpriteCollectionData Editor__SpriteCollection;

	public void ForceBuild() { }
}

public class tk2dSpriteCollectionData : MonoBehaviour
{
	public Material[] materialInsts;
}

public static class tk2dSystem
{
	public static string CurrentPlatform;
}
