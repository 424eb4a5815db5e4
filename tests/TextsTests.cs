/*
 * Tests the text manager: key lookup, argument formatting and Arabic shaping, applying text to
 * meshes with word wrap, setting up all localised scene items, and picking the starting language
 * from the system or from a saved choice.
 */
using System;
using ArabicSupport;
using UnityEngine;
using Xunit;

public class TextsTests : Play
{
	static GameTextsManager Texts { get { return GameTextsManager.instance; } }

	[Fact]
	public void GetTextFindsTheAliasFormatsShapesAndFlipsLines()
	{
		// Keys are matched despite surrounding spaces and case; a missing argument leaves the
		// format's tail, and an unknown key gives an empty string.
		Assert.Equal("Play", Texts.GetText(" PLAY ", "main-menu", true));
		Assert.Equal("Score: 12", Texts.GetText("Score", "main-menu", true, 12));
		Assert.Equal("Score: ", Texts.GetText("Score", "main-menu", true));
		Assert.Equal("", Texts.GetText("Nothing", "main-menu", true));
		Texts.CurrentLanguage = Language.Arabic;
		// When shaping is asked for, Arabic comes back as shaped characters; without it, the raw
		// text comes back.
		Assert.Equal("\uFE90\uFECC\uFEDF\uFE8D", Texts.GetText("Play", "main-menu", true));
		Assert.Equal("العب", Texts.GetText("Play", "main-menu", false));

		tk2dTextMesh mesh = new GameObject("Help").AddComponent<tk2dTextMesh>();
		mesh.formatting = true;
		mesh.wordWrapWidth = 20;
		Texts.Apply(mesh, "Help", "main-menu");
		// Drawn left to right, each line ends with the words read first.
		string[] lines = mesh.committedText.Split('\n');
		// A 20-unit wrap width has to split the help text into more than two lines.
		Assert.True(lines.Length > 2);
		Assert.EndsWith(" " + ArabicFixer.Fix("المس"), lines[0]);
	}

	[Fact]
	public void SetupTextsSetsTextsStoreItemsFlipsSwapsAndIds()
	{
		ArabicFlip flip = null;
		LanguageSwap swap = null;
		Engine.Build(() =>
		{
			flip = new GameObject("Label").AddComponent<ArabicFlip>();
			flip.gameObject.AddComponent<tk2dTextMesh>();
			flip.flipWith = new GameObject("Value");
			flip.flipWith.transform.position = new Vector3(4, 0, 0);
			flip.flipWith.AddComponent<tk2dTextMesh>().anchor = TextAnchor.MiddleRight;
			swap = new GameObject("Swap").AddComponent<LanguageSwap>();
			swap.ArabicObject = new GameObject("Ar");
			swap.EnglishObject = new GameObject("En");
		});
		Texts.SwitchLanguage();
		Texts.SetupTexts();
		Assert.Equal(ArabicFixer.Fix("العب"), Find<tk2dTextMesh>("PlayText").committedText);
		Assert.Equal(ArabicFixer.Fix("نقاط قياسية جديدة!"), Resources.FindObjectsOfTypeAll<GameOverWindow>()[0].highScoreBanner.transform.GetChild(0).GetComponent<tk2dTextMesh>().committedText);
		CoinStoreItem item = Resources.FindObjectsOfTypeAll<CoinStoreItem>()[0];
		Assert.True(item.transform.FindChild("ButtonGraphic").position.x > item.buyButton.transform.position.x);
		// The label takes its partner's x of 4 and its right anchor, and the swap shows the Arabic
		// object.
		Assert.Equal(4, flip.transform.position.x);
		Assert.Equal(TextAnchor.MiddleRight, flip.GetComponent<tk2dTextMesh>().anchor);
		Assert.True(swap.ArabicObject.activeSelf && !swap.EnglishObject.activeSelf);
		Assert.Equal(0, FBSettings.Instance.appIndex);
		// Switching language also changes the Facebook app settings and the ad agents' ids.
		Assert.Equal("fb-app-ar", FB.appId);
		Assert.Equal("cb-android-signature", UnityEngine.Object.FindObjectOfType<ChartboostAdAgent>().appSignatureAndroid);
		Assert.Equal("admob-android-banner", UnityEngine.Object.FindObjectOfType<AdmobAdAgent>().bannerAdUnitIdAndroid);
	}

	[Fact]
	public void TheSystemLanguageIsTakenUnlessAChoiceIsSaved()
	{
		string lang = Environment.GetEnvironmentVariable("LANG");
		// LANG is process-wide, so the finally block puts the old value back for the other tests.
		Environment.SetEnvironmentVariable("LANG", "ar_EG.UTF-8");
		try
		{
			Restart();
			Assert.Equal(Language.Arabic, Texts.CurrentLanguage);
			Assert.Equal(ArabicFixer.Fix("العب"), Find<tk2dTextMesh>("PlayText").committedText);
			// A saved choice wins over the system language at the next start.
			PlayerPrefs.SetInt("LanguageSelected", (int)Language.English);
			Restart();
			Assert.Equal("Play", Find<tk2dTextMesh>("PlayText").committedText);
		}
		finally { Environment.SetEnvironmentVariable("LANG", lang); }
	}
}
