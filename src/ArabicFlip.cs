/*
 * Swaps the positions and text anchors of this tk2dTextMesh and a partner mesh so that their
 * left-to-right order suits the current language. FlipArabic caches both meshes, compares their x
 * positions and calls FlipItems only when the order is wrong. GameTextsManager calls it for every
 * ArabicFlip on each language refresh.
 */
using UnityEngine;

public class ArabicFlip : MonoBehaviour 
{
	public GameObject flipWith;
	bool otherOnLeft;
	public bool inverted;
	
	tk2dTextMesh thisText;
	tk2dTextMesh otherText;

	void Awake()
	{
	}

	void OnDestroy()
	{
	}

	public void FlipArabic()
	{
		thisText = gameObject.GetComponent<tk2dTextMesh>();
		otherText = flipWith.GetComponent<tk2dTextMesh>();

		// The test is strict, so an equal x counts as the partner not being on the left.
		otherOnLeft = otherText.transform.position.x < thisText.transform.position.x;

		// When not inverted, Arabic wants the partner on the left and English wants it on the
		// right; inverted reverses both. Example: not inverted, Arabic, partner at x=2 and this at
		// x=5 gives otherOnLeft true, so nothing flips. Other languages never flip.
		if (inverted)
		{
			if (GameTextsManager.instance.CurrentLanguage == Language.Arabic && otherOnLeft)
				FlipItems();
			else if (GameTextsManager.instance.CurrentLanguage == Language.English && !otherOnLeft)
				FlipItems();
		}
		else
		{
			if (GameTextsManager.instance.CurrentLanguage == Language.Arabic && !otherOnLeft)
				FlipItems();
			else if (GameTextsManager.instance.CurrentLanguage == Language.English && otherOnLeft)
				FlipItems();
		}
	}

	/// <summary>
	/// Positions and anchors are swapped together so each text keeps the alignment of the spot it
	/// moves into. Calling this twice restores the first layout.
	/// </summary>
	void FlipItems()
	{
		Vector3 Temp = otherText.transform.position;
		otherText.transform.position = thisText.transform.position;
		thisText.transform.position = Temp;

		TextAnchor TempAnchor = otherText.anchor;
		otherText.anchor = thisText.anchor;
		thisText.anchor = TempAnchor;
	}

	void Start()
	{
	}

	void Update()
	{
	
	}
}
