/*
 * Holds the text asset and chooses the language at startup, from a saved player preference or else
 * the system language. It pushes that language into every text mesh, store item, ArabicFlip and
 * LanguageSwap that Resources can find. SetupTexts runs the same refresh and also fills the
 * Facebook, Chartboost, AdMob and Unity Ads settings from the "game-build" group. GetText finds a
 * string by group and alias, formats it and can reshape Arabic; Apply and FlipLines fix word order
 * in wrapped Arabic text. Other components reach it through the static instance.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using ArabicSupport;

[ExecuteInEditMode]
public class GameTextsManager : MonoBehaviour
{
	/// <summary>
	/// Set by the first Awake, or by SetupTexts or ChangeTextOnTheRun while still null. Later
	/// instances do not replace it.
	/// </summary>
	public static GameTextsManager instance;
	public GameTextsData gameTextsData;
	/// <summary>
	/// The field is public and therefore serialized, so a value saved as true skips system-language
	/// detection in Awake.
	/// </summary>
	public bool languageDetected = false;

	public Language  currentLanguage;

	public bool AdsDebug = false;

	/// <summary>
	/// The setter logs on every assignment. Writes straight to currentLanguage, as in Awake's
	/// preference load and in SwitchLanguage, skip that log.
	/// </summary>
	public Language CurrentLanguage
	{
		get {return currentLanguage; }
		set
		{
			currentLanguage = value;
			Debug.Log("Language Changed");
		}
	}

	void Awake()
	{
		if(instance == null)
		{
			instance = this;
		}

		if (gameTextsData == null)
			gameTextsData = Resources.Load<GameTextsData>("GameTexts");


		// Only an Arabic system language selects Arabic; every other system language falls back to
		// English.
		if(!languageDetected)
		{
			languageDetected = true;
			if(Application.systemLanguage == SystemLanguage.Arabic)
			{
				CurrentLanguage = Language.Arabic;
			}
			else
			{
				CurrentLanguage = Language.English;
			}
		}
		
		// A saved choice overrides the detected language and triggers a full refresh. The stored
		// int is cast straight back to Language, matching what SwitchLanguage writes.
		if(PlayerPrefs.HasKey("LanguageSelected"))
		{
			currentLanguage = (Language) PlayerPrefs.GetInt("LanguageSelected");
			ChangeTextOnTheRun();
		}
	}

	public void SetupTexts()
	{
		Debug.Log("SET UP TEXT   !! ");
		if(instance == null)
		{
			instance = this;
		}
		
		// FindObjectsOfTypeAll also returns inactive objects, so hidden screens are localized as
		// well.
		SetupTk2dTextMesh[] textArray = Resources.FindObjectsOfTypeAll<SetupTk2dTextMesh>();
		
		foreach (SetupTk2dTextMesh setupText in textArray)
		{
			setupText.Setup();
		}
		
		// The three store types go into one IStoreItem list so that a single loop calls FlipLang
		// on all of them.
		List<IStoreItem> storeItems = new List<IStoreItem>(Resources.FindObjectsOfTypeAll<StoreItem>());
		storeItems.AddRange(Resources.FindObjectsOfTypeAll<HatStoreItem>());
		storeItems.AddRange(Resources.FindObjectsOfTypeAll<CoinStoreItem>());
		
		for (int i = 0; i < storeItems.Count; i++)
		{
			storeItems[i].FlipLang();
		}
		
		ArabicFlip [] arabicFlipArray = Resources.FindObjectsOfTypeAll<ArabicFlip>();

		foreach (ArabicFlip flipper in arabicFlipArray)
		{
			flipper.FlipArabic();
		}
	
	
	
		
		LanguageSwap[] swapArray = Resources.FindObjectsOfTypeAll<LanguageSwap>();
		foreach (LanguageSwap swapper in swapArray)
		{
			swapper.SwitchObject();
		}

		// Sets Facebook app index 0 for Arabic and 1 for any other language, before the
		// FacebookLocalize components run Setup.
		if (CurrentLanguage == Language.Arabic)
			FBSettings.Instance.SetAppIndex(0);
		else
			FBSettings.Instance.SetAppIndex(1);

		FacebookLocalize [] facebookLocalizers = Resources.FindObjectsOfTypeAll<FacebookLocalize>();

		foreach (FacebookLocalize fbl in facebookLocalizers)
		{
			fbl.Setup();
		}

		ChartboostAdAgent [] chartboostAgents = Resources.FindObjectsOfTypeAll<ChartboostAdAgent>();
		foreach (ChartboostAdAgent agent in chartboostAgents)
		{
			agent.appIdAndroid = GetText("Chartboost_Android_ID", "game-build", false);
			agent.appSignatureAndroid = GetText("Chartboost_Android_Signature", "game-build", false);
			agent.appIdIOS = GetText("Chartboost_IOS_ID", "game-build", false);
			agent.appSignatureIOS = GetText("Chartboost_IOS_Signature", "game-build", false);

			// Init runs once for each agent found and receives only the Android id and signature.
			// The iOS values are only stored on the agent.
			ChartboostAd.Instance().Init(agent.appIdAndroid, agent.appSignatureAndroid, AdsDebug);
		}

		AdmobAdAgent[] admobAgents = Resources.FindObjectsOfTypeAll<AdmobAdAgent>();
		foreach (AdmobAdAgent agent in admobAgents)
		{
			agent.interstitialAdUnitIdIOS = GetText("Admob_IOS_InterstitialID", "game-build", false);
			agent.interstitialAdUnitIdAndroid = GetText("Admob_Android_InterstitialID", "game-build", false);
			
			agent.bannerAdUnitIdIOS = GetText("AdmobBanner_IOS_ID", "game-build", false);
			agent.bannerAdUnitIdAndroid = GetText("AdmobBanner_Android_ID", "game-build", false);


			AdmobAd.Instance().Init(agent.bannerAdUnitIdAndroid, agent.interstitialAdUnitIdAndroid, AdsDebug);
		}

		// When Unity Ads does not support the platform, only a log line is written.
		if(UnityEngine.Advertisements.Advertisement.isSupported)
		{
			UnityEngine.Advertisements.Advertisement.allowPrecache = true;   
			UnityEngine.Advertisements.Advertisement.Initialize(GetText("UnityAds_Android_ID", "game-build", false), AdsDebug);
		}
		else
		{
			Debug.Log("Platform not supported");
		}

	}

	/// <summary>
	/// Toggles the language and saves the choice, but refreshes nothing itself, so visible text
	/// changes only after ChangeTextOnTheRun or SetupTexts. Any language other than English becomes
	/// English.
	/// </summary>
	public void SwitchLanguage()
	{
		if(currentLanguage == Language.English)
		{
			currentLanguage = Language.Arabic;
		}
		else
		{
			currentLanguage = Language.English;
		}

		PlayerPrefs.SetInt("LanguageSelected", (int)currentLanguage);
	}

	void Update()
	{
	}

	/// <summary>
	/// Runs the same refresh as the first part of SetupTexts but skips the ad and Facebook setup.
	/// </summary>
	public void ChangeTextOnTheRun()
	{
		if(instance == null)
		{
			instance = this;
		}
		
		//Find all Text Mesh and set text and font
		SetupTk2dTextMesh[] textArray = Resources.FindObjectsOfTypeAll<SetupTk2dTextMesh>();
		
		foreach (SetupTk2dTextMesh setupText in textArray)
		{
			setupText.Setup();
		}
		
		List<IStoreItem> storeItems = new List<IStoreItem>(Resources.FindObjectsOfTypeAll<StoreItem>());
		storeItems.AddRange(Resources.FindObjectsOfTypeAll<HatStoreItem>());
		storeItems.AddRange(Resources.FindObjectsOfTypeAll<CoinStoreItem>());
		
		for (int i = 0; i < storeItems.Count; i++)
		{
			storeItems[i].FlipLang();
		}
		
		ArabicFlip [] arabicFlipArray = Resources.FindObjectsOfTypeAll<ArabicFlip>();
		
		foreach (ArabicFlip flipper in arabicFlipArray)
		{
			flipper.FlipArabic();
		}
		
		LanguageSwap[] swapArray = Resources.FindObjectsOfTypeAll<LanguageSwap>();
		foreach (LanguageSwap swapper in swapArray)
		{
			swapper.SwitchObject();
		}
	}


	public tk2dFontData GetFont()
	{
		// fonts is indexed by the Language value, in parallel with each GameText's texts list.
		return gameTextsData.fonts[(int)currentLanguage];
	}

	public string GetText(string alias, string groupName, Language language, bool fixArabic, params object[] parameters)
	{
		GameTextGroup group = gameTextsData.GetGroupByName(groupName);

		if (group != null)
		{
			foreach (GameText text in group.GameTexts)
			{
				// Aliases match ignoring case and surrounding spaces, so " Title " finds "title".
				// The first match in the group is returned.
				if (text.Alias.Trim().ToLower() == alias.Trim().ToLower())
				{
					string str = string.Empty;

					try
					{
						// string.Format throws when the text refers to more placeholders than
						// there are parameters, and the catch block then strips the placeholders
						// out.
						str = string.Format(text.texts[(int)language], parameters);
					}
					catch(System.Exception)
					{
						str = text.texts[(int) language];

						// Each pass removes three characters starting at a '{', which fits a
						// single-digit placeholder: "Score {0}!" becomes "Score !".
						while(str.Contains("{"))
							str = str.Remove(str.IndexOf('{'), 3);
					}
					

					// Reshaping checks CurrentLanguage rather than the language argument, so
					// Arabic text fetched while English is active comes back unshaped.
					if (fixArabic	&& CurrentLanguage == Language.Arabic)
						str = ArabicFixer.Fix(str, false, false);

					return str;
				}
			}
		}

		// An unknown group or alias gives an empty string, not null.
		return string.Empty;
	}

	public string GetText(string alias, string groupName, bool fixArabic, params object[] parameters)
	{
		return GetText(alias, groupName, currentLanguage, fixArabic, parameters);
	}

	internal void Apply(tk2dTextMesh textMesh, string alias, string group, params object[] parameters)
	{
		string str = GetText(alias, group, true, parameters);
		textMesh.text = str;

		// Only meshes with formatting turned on get their lines flipped, because FlipLines relies
		// on the mesh's own wrapping.
		if (textMesh.formatting == true && CurrentLanguage == Language.Arabic)
			FlipLines(textMesh, str);

		textMesh.Commit();
	}

	public void FixArabicMultiline(tk2dTextMesh textMesh)
	{
		if (CurrentLanguage == Language.Arabic)
			FlipLines(textMesh, textMesh.text);
	}

	/// <summary>
	/// Each explicit line has its word order reversed, is wrapped by the mesh's FormatText, and
	/// then each wrapped line is reversed back. Example: "a b c d" becomes "d c b a", wraps to "d
	/// c" and "b a", and each flips back to "c d" and "a b", so the words that end the string land
	/// on the first line.
	/// </summary>
	void FlipLines(tk2dTextMesh textMesh, string text)
	{
		string[] texts = text.Split('\n');
		for (int i = 0; i < texts.Length; i++)
		{
			{
				string[] words = texts[i].Split(' ');

				System.Array.Reverse(words);

				texts[i] = string.Join(" ", words);
			}

			string[] splitted = textMesh.FormatText(texts[i]).Split('\n');

				for (int line = 0; line < splitted.Length; line++)
				{
					string[] words = splitted[line].Split(' ');

					System.Array.Reverse(words);
					splitted[line] = string.Join(" ", words).Trim();
				}

				texts[i] = string.Join("\n", splitted).Trim();
		}

		// Trim removes the whitespace the joins can leave at either end, and Commit makes the mesh
		// rebuild with the new text.
		textMesh.text = string.Join("\n", texts).Trim();

		textMesh.Commit();
	}
}
