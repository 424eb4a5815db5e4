/*
 * Drives the main menu through taps, key presses and waits, then checks game state, saved
 * preferences and scene objects for the start button, store, purchases, settings, language,
 * leaderboard, help, skins, quitting and the loading scene. Each test begins from the base class's
 * fresh scene with preferences wiped. Purchases succeed only after a test sets SmartIAP's
 * answerPaid. Dispose puts that flag and the Facebook login back afterwards, because these
 * singletons outlive the test instance that xUnit creates and disposes for each test.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests : Play, IDisposable
{
	public void Dispose()
	{
		SmartIAP.Instance().answerPaid = false;
		FacebookSDKSingleton.Instance.Logout();
	}

	/// <summary>
	/// Reached through the store's transform rather than GameObject.Find, which returns only active
	/// objects, so this works while the hats tab is hidden.
	/// </summary>
	static GameObject Hats { get { return ManagerStore.instance.transform.FindChild("HatsStore").gameObject; } }

	[Fact]
	public void StartButtonStartsARunAfterTheMenuLeaves()
	{
		Do("tap startGameButton");
		// Straight after the tap the state is still MenuMain; only after the half-second wait is
		// it Playing.
		Assert.Equal(GameState.MenuMain, State);
		Wait(0.5f);
		Assert.Equal(GameState.Playing, State);
		Assert.Equal("0", ManagerHUD.instance.score.text);
	}

	[Fact]
	public void StoreOpensSwitchesTabsAndGoesBackByButtonOrEscape()
	{
		Do("tap storeButton");
		Wait(1);
		Assert.Equal(GameState.MenuStore, State);
		// An open store sits at the origin, and a closed one is moved to y 20, as checked after
		// going back.
		Assert.Equal(Vector3.zero, ManagerStore.instance.transform.position);
		Do("tap HatsTab");
		Assert.True(Hats.activeSelf);
		// Unity's bool conversion treats a missing object as false, so this checks that the coins
		// tab is no longer active.
		Assert.False(GameObject.Find("CoinsStore"));
		Do("tap StoreBack");
		Wait(1);
		Assert.Equal(GameState.MenuMain, State);
		Assert.Equal(20, ManagerStore.instance.transform.position.y);
		Do("tap storeButton");
		Wait(1);
		// Escape inside the store must only close it: the state returns to MenuMain and
		// Engine.quit stays false, unlike Escape on the main menu.
		Do("key Escape");
		Wait(1);
		Assert.Equal(GameState.MenuMain, State);
		Assert.False(ManagerStore.instance.IsStoreOpened);
		Assert.False(Engine.quit);
	}

	[Fact]
	public void UnpaidPurchasesCreditNothing()
	{
		Do("tap storeButton");
		// answerPaid is false here, so neither the coin pack nor the hat is granted, and no hat is
		// selected.
		Do("tap rcr_coins_1/BuyButton");
		Do("tap HatsTab");
		Do("tap hat-1/BuyButton");
		Assert.Equal(0, DataCenter.instance.Coins);
		Assert.False(Hats.GetComponent<HatsStore>().HatOwned("hat-1"));
		Assert.Equal("", DataCenter.instance.SelectedHat);
	}

	[Fact]
	public void PaidPurchasesCreditCoinsOwnAndSelectTheHatAndRemoveAds()
	{
		SmartIAP.Instance().answerPaid = true;
		Do("tap storeButton");
		Do("tap rcr_coins_2/BuyButton");
		// The second coin pack credits 5000 coins, and the store's label shows the same amount.
		Assert.Equal(5000, DataCenter.instance.Coins);
		Assert.Equal("5000", ManagerStore.instance.coinsLabel.committedText);
		Do("tap HatsTab");
		Do("tap hat-1/BuyButton");
		// Ownership is saved as a PlayerPrefs int keyed "Hat_" plus the hat id, and a bought hat
		// is selected at once.
		Assert.Equal(1, PlayerPrefs.GetInt("Hat_hat-1"));
		Assert.Equal("hat-1", DataCenter.instance.SelectedHat);
		Assert.True(GameObject.Find("hat-1/SelectedButton"));
		Assert.False(GameObject.Find("hat-1/BuyButton"));
		// The banner is shown first so that buying RemoveAds has one to hide; the hat selection
		// must survive that purchase.
		SmartAd.Instance().ShowBannerAd();
		Do("tap RemoveAds/BuyButton");
		Assert.Equal("hat-1", DataCenter.instance.SelectedHat);
		Assert.False(DataCenter.instance.canShowBannerAds);
		Assert.False(SmartAd.Instance().bannerShown);
	}

	[Fact]
	public void OwnedHatIsSelectedAndPurchasesAreRestored()
	{
		SmartIAP.Instance().answerPaid = true;
		Do("tap storeButton");
		Do("tap HatsTab");
		Do("tap hat-2/BuyButton");
		// hat-1 is bought last and so becomes selected; choosing hat-2 then moves the selection
		// back, and hat-1 shows a SelectButton again.
		Do("tap hat-1/BuyButton");
		Do("tap hat-2/SelectButton");
		Assert.Equal("hat-2", DataCenter.instance.SelectedHat);
		Assert.True(GameObject.Find("hat-1/SelectButton"));
		Assert.Equal("menu-buy-selected", Find<tk2dSprite>("hat-2/background").CurrentSpriteName);

		// A new install: nothing owned until restored.
		PlayerPrefs.DeleteAll();
		// Preferences are wiped and the scene reloaded to act as a fresh install, while
		// answerPaid, a static, stays true so the restore can grant hat-2 again.
		Engine.Reset();
		Engine.Load(2);
		Wait(1);
		Do("tap storeButton");
		Do("tap HatsTab");
		Assert.False(Hats.GetComponent<HatsStore>().HatOwned("hat-2"));
		Do("tap restorePurchasesBtn");
		Assert.True(Hats.GetComponent<HatsStore>().HatOwned("hat-2"));
		Assert.Equal(1, PlayerPrefs.GetInt("Hat_hat-2"));
	}

	[Fact]
	public void SettingsMuteMusicAndSoundAndSetSwipeSensitivity()
	{
		Do("tap settingButton");
		Do("tap musicButton");
		// Muting music sets the icon's sprite id to 0 and the label's OFF suffix; muting sound
		// sets sprite id 3.
		Assert.Equal(0, Find<tk2dSprite>("musicIcon").spriteId);
		Assert.Equal("Music ^Cffc0c0ffOFF", Find<tk2dTextMesh>("musicText").committedText);
		Do("tap soundButton");
		Assert.Equal(3, Find<tk2dSprite>("soundIcon").spriteId);
		Assert.Equal("Sound ^Cffc0c0ffOFF", Find<tk2dTextMesh>("soundText").committedText);
		Do("tap musicButton");
		Assert.Equal("Music ^c0f0fON", Find<tk2dTextMesh>("musicText").committedText);
		// Scrolling the bar to 0.3 sets the EasyTouch swipe tolerance directly and shows the value
		// as text.
		Do("scroll swipScrollBar 0.3");
		Assert.Equal(0.3f, EasyTouch.GetSwipeTolerance());
		Assert.Equal("0.3", Find<tk2dTextMesh>("swipSensitivity").committedText);
		Do("tap settingsWindow/backButton");
		Assert.False(GameObject.Find("settingsWindow"));
	}

	[Fact]
	public void LanguageSwitchResetsTextsAndItemsAndIsKept()
	{
		Do("tap settingButton");
		// One tap switches from the default English to Arabic, which also mirrors layouts: the buy
		// button moves left of its graphic, and the sensitivity label moves right of its value.
		Do("tap languageButton");
		Assert.Equal("Arabic", Find<tk2dSprite>("languageIcon").CurrentSpriteName);
		Assert.Equal(ArabicSupport.ArabicFixer.Fix("العب"), Find<tk2dTextMesh>("PlayText").committedText);
		Transform pack = GameObject.Find("rcr_coins_1").transform;
		Assert.True(pack.FindChild("BuyButton").position.x < pack.FindChild("ButtonGraphic").position.x);
		Assert.True(Find<Transform>("SensitivityLabel").position.x > Find<Transform>("swipSensitivity").position.x);
		Assert.False(Hats.GetComponent<HatsStore>().restorePurchasesBtn.gameObject.activeSelf);

		// The reload keeps preferences, so the chosen language and the localised store item names
		// must come back.
		Engine.Reset();
		Engine.Load(2);
		Wait(1);
		Assert.Equal(Language.Arabic, GameTextsManager.instance.CurrentLanguage);
		Assert.Equal(ArabicSupport.ArabicFixer.Fix("العب"), Find<tk2dTextMesh>("PlayText").committedText);
		Assert.Equal(ArabicSupport.ArabicFixer.Fix("1000 عملة"), Find<tk2dTextMesh>("rcr_coins_1/itemNameLabel").committedText);

		// Switching back mirrors everything back.
		Do("tap settingButton");
		Do("tap languageButton");
		Assert.Equal("Play", Find<tk2dTextMesh>("PlayText").committedText);
		pack = GameObject.Find("rcr_coins_1").transform;
		Assert.True(pack.FindChild("BuyButton").position.x > pack.FindChild("ButtonGraphic").position.x);
		Assert.True(Find<Transform>("SensitivityLabel").position.x < Find<Transform>("swipSensitivity").position.x);
		// Switching back stores 0 under LanguageSelected.
		Assert.Equal(0, PlayerPrefs.GetInt("LanguageSelected"));
	}

	[Fact]
	public void FacebookLogOutHidesItsButtonAndTheLeaderboardAsksForALoginAgain()
	{
		// The first login goes through the leaderboard screen, so the run below is played while
		// logged in.
		Do("tap leaderBoearButton");
		Wait(1);
		Do("tap loginButton");
		Wait(0.5f);
		Do("tap LeaderBoardBack");
		Wait(1);
		// A run while logged in posts its top score.
		Do("tap startGameButton");
		Wait(6);
		Do("tap giveUpButton");
		Do("tap gameOverWindow/HomeButton");
		Wait(1);
		Do("tap settingButton");
		Do("tap facebookLogOutButton");
		Assert.False(DataCenter.instance.IsLoggedIn);
		Assert.False(GameObject.Find("facebookLogOutButton"));
		Do("tap settingsWindow/backButton");
		Wait(1);
		Do("tap leaderBoearButton");
		Wait(1);
		// After logging out, the leaderboard shows a message and a login button instead of rows.
		Assert.True(GameObject.Find("message") && GameObject.Find("loginButton"));
		Do("tap loginButton");
		Wait(0.5f);
		Assert.True(DataCenter.instance.TopScore > 0);
		// The listed row shows the top score posted by the run, so it must be above zero.
		Assert.Equal(DataCenter.instance.TopScore.ToString(), UnityEngine.Object.FindObjectOfType<LeaderBoardItem>().playerScoreText.committedText);
	}

	[Fact]
	public void HelpOpensScrolledToTheTop()
	{
		Do("tap helpButton");
		Wait(1);
		// The help area is scrolled down before closing, so that reopening has to reset it to 0.
		Do("scroll scrolableArea 0.8");
		Do("tap HelpBack");
		Wait(1);
		Assert.False(GameObject.Find("helpWindow"));
		Do("tap helpButton");
		Wait(1);
		Assert.Equal(0, Find<tk2dUIScrollableArea>("scrolableArea").Value);
	}

	[Fact]
	public void LeaderboardLogsInAndListsScores()
	{
		// A score of 250 is posted under the player's account and the player logged out directly
		// through the SDK, so the menu login below has to fetch it.
		FacebookSDKSingleton.Instance.Login();
		Wait(0);
		FacebookSDKSingleton.Instance.PostScore(250);
		FacebookSDKSingleton.Instance.Logout();
		Do("tap leaderBoearButton");
		Wait(1);
		Assert.Equal(GameState.MenuLeader, State);
		Do("tap loginButton");
		Assert.True(DataCenter.instance.IsLoggedIn);
		Assert.False(GameObject.Find("loginButton"));
		LeaderBoardItem row = UnityEngine.Object.FindObjectOfType<LeaderBoardItem>();
		Assert.Equal("Player", row.playerNameText.committedText);
		Assert.Equal("250", row.playerScoreText.committedText);
		Do("tap LeaderBoardBack");
		Assert.Equal(GameState.MenuMain, State);
		Assert.False(GameObject.Find("leaderBoard"));

		// Opened again while logged in: the same rows, once.
		Wait(1);
		Do("tap leaderBoearButton");
		Wait(1);
		// Reopening while still logged in must not add the rows a second time.
		Assert.Single(UnityEngine.Object.FindObjectsOfType<LeaderBoardItem>());
		Assert.False(GameObject.Find("loginButton"));
	}

	[Fact]
	public void SkinButtonChangesTheLevelSkin()
	{
		// One tap on the moon skin changes the background and tile textures, the active parallax
		// set, world gravity, the player's walk speed and the module pool, and saves the choice.
		Do("tap SkinMoon");
		LevelSkinSwitcher skins = Find<LevelSkinSwitcher>("LevelSkinSwitcher");
		Assert.Equal("moon", skins.backgroundSprite.texture.name);
		Assert.Equal("moon", skins.tileMapCollectionData1X.materialInsts[0].mainTexture.name);
		Assert.True(skins.paralexSets[1].activeSelf);
		Assert.False(skins.paralexSets[0].activeSelf);
		Assert.Equal(-30, Physics.gravity.y);
		Assert.Equal(8, ManagerGame.instance.mainPlayer.GetComponent<RaycastCharacterController>().movement.walkSpeed);
		Assert.Equal("@ModulePoolMoon", skins.gamePath.modulePiecesPool.name);
		Assert.Equal(LevelSkin.Moon, DataCenter.instance.SelectedSkin);
	}

	[Fact]
	public void EscapeOnTheMainMenuQuits()
	{
		Do("key Escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void LoadingSceneLoadsTheGameScene()
	{
		Engine.Reset();
		// Scene 1 is loaded instead of the game scene: after 0.02 s the loading screen shows one
		// tip, and after a second it has loaded the menu.
		Engine.Load(1);
		Wait(0.02f);
		Assert.True(Find<LoadingSceneManager>("LoadingScene").tipHolder.childCount == 1);
		Wait(1);
		Assert.Null(GameObject.Find("LoadingScene"));
		Assert.Equal(GameState.MenuMain, State);
	}
}
