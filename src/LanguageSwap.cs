/*
 * Shows one of two alternative GameObjects according to the current language. GameTextsManager
 * calls it on each refresh.
 */
using UnityEngine;

public class LanguageSwap : MonoBehaviour 
{

	public GameObject ArabicObject;
	public GameObject EnglishObject;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void SwitchObject()
	{
		// Acts only when the current state is wrong for the language, and other languages change
		// nothing. Both objects must be assigned, or reading activeInHierarchy throws.
		if (GameTextsManager.instance.CurrentLanguage == Language.Arabic && (!ArabicObject.activeInHierarchy || EnglishObject.activeInHierarchy))
		{
			ArabicObject.SetActive(true);
			EnglishObject.SetActive(false);
		}
		else if (GameTextsManager.instance.CurrentLanguage == Language.English  && (!EnglishObject.activeInHierarchy || ArabicObject.activeInHierarchy))
		{
			ArabicObject.SetActive(false);
			EnglishObject.SetActive(true);
		}
	}
}
