/*
 * Binds a tk2dTextMesh to a group and alias in GameTextsManager. Setup runs on each language
 * refresh: it sets the language's font and text, applies Arabic line flipping and commits the
 * mesh.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SetupTk2dTextMesh : MonoBehaviour 
{
	tk2dTextMesh textMesh;
	public string groupName;
	public string alias;

	public void OnLangaugeChange(tk2dFontData fontData)
	{
		// Only Setup caches textMesh, so this method does nothing until Setup has run once.
		if (textMesh != null)
		{
			textMesh.font = fontData;

			textMesh.text = GameTextsManager.instance.GetText(alias, groupName, true);
			GameTextsManager.instance.FixArabicMultiline(textMesh);

			textMesh.Commit();
		}
	}

	void Awake()
	{
	}

	void OnDestroy()
	{
	}

	void Start()
	{
	}

	public void Setup()
	{
		// Needs a tk2dTextMesh on the same GameObject and an existing GameTextsManager.instance.
		textMesh = GetComponent<tk2dTextMesh>();
		textMesh.font = GameTextsManager.instance.GetFont();
		
		textMesh.text = GameTextsManager.instance.GetText(alias, groupName, true);
		
		GameTextsManager.instance.FixArabicMultiline(textMesh);

		textMesh.Commit();
	}

	void Update()
	{
	
	
	}
}
