/*
 * Tests game parts in isolation. Most tests build a few GameObjects inside Engine.Build, then let
 * the program run for a while and check positions, active flags and texts. Others drive the path's
 * power-up queue, the ad and notification hooks, the Game Center and Facebook sign-ins, the effect
 * scripts, the pixel-perfect camera and the tile-map skin picker. Everything starts from the base
 * class's fresh scene.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PartsTests : Play
{
	[Fact]
	public void QueuedPowerUpsGoOnTheNextModules()
	{
		GamePath path = ManagerGame.instance.gamePath;
		// With both offsets at zero, modules follow each other without a random gap, so where
		// modules and power-ups land can be predicted.
		path.moduleMinOffset = path.moduleMaxOffset = 0;
		Do("tap startGameButton");
		Wait(0.5f);
		path.AddPowerUp(PowerupTypes.Magnet);
		path.AddPowerUp(PowerupTypes.JetPack);
		Wait(5);
		// Five seconds in, the fourth module on the path carries the first queued power-up,
		// Magnet, and only that one, at the offset (16, 3, -2) from the module.
		PathModule next = path.currentPath[3];
		Assert.Equal("PowerUp_Magnet", next.powerUps.Single().name);
		Assert.Equal(next.transform.position + new Vector3(16, 3, -2), next.powerUps[0].transform.position);
		Wait(3.5f);
		Assert.Equal(GameState.Playing, ManagerState.instance.CurrentState);
		// The queue is served in order: 3.5 s later the fourth module carries JetPack.
		Assert.Equal("PowerUp_JetPack", path.currentPath[3].powerUps.Single().name);
	}

	[Fact]
	public void AModuleLinesUpWithTheOneBeforeAndResets()
	{
		Module before = null, module = null;
		Engine.Build(() => { before = Module(10, 0, 8); module = Module(0, 2, 6); });
		GameObject powerUp = new GameObject("PowerUp");
		Coin coin = module.GetComponentInChildren<Coin>();
		coin.gameObject.SetActive(false);
		// The before module ends at 10 + 8 = 18; with a gap of 1 its next start point is at 19,
		// and since that point is 2 from the module's origin, the module moves to x 17. The
		// power-up is parented under the first spawn point.
		module.SetPosition(before, 1, powerUp);
		Assert.Equal(17, module.transform.localPosition.x);
		Assert.Equal(module.spawnPositions[0], powerUp.transform.parent);
		module.SetToStartPosition();
		Wait(0.1f);
		Assert.Equal(0, module.transform.localPosition.x);
		// Reset puts the module back at x 0, destroys its power-up (a destroyed object converts to
		// false) and reactivates the hidden coin.
		Assert.False(powerUp);
		Assert.True(coin.gameObject.activeSelf);
	}

	/// <summary>
	/// Builds a bare module at world x, with start and end points at the given local x and one
	/// spawn point and coin as children. The empty lists give the Module component the collections
	/// it needs.
	/// </summary>
	static Module Module(float x, float start, float end)
	{
		Transform t = new GameObject("Module").transform;
		t.position = new Vector3(x, 0, 0);
		foreach (string part in new[] { "-StartPoint", "-EndPoint", "Spawn", "Coin" }) new GameObject(part).transform.parent = t;
		t.FindChild("-StartPoint").localPosition = new Vector3(start, 0, 0);
		t.FindChild("-EndPoint").localPosition = new Vector3(end, 0, 0);
		t.FindChild("Coin").gameObject.AddComponent<Coin>();
		Module m = t.gameObject.AddComponent<Module>();
		m.spawnPositions = new[] { t.FindChild("Spawn") };
		m.enemySpawns = new List<ModuleEnemySpawn>();
		m.enemies = new List<Enemy>();
		m.coins = new List<Coin>();
		return m;
	}

	[Fact]
	public void ItemInfoShowsShapedTextsLevelAndPrice()
	{
		ItemInfoViewer viewer = null;
		Engine.Build(() =>
		{
			viewer = new GameObject("Info").AddComponent<ItemInfoViewer>();
			// The fields are set by reflection from these names, so each name must match a public
			// field of ItemInfoViewer.
			foreach (string part in new[] { "descriptionText", "priceText", "itemNameLabel", "levelLabel" })
				typeof(ItemInfoViewer).GetField(part).SetValue(viewer, new GameObject(part).AddComponent<tk2dTextMesh>());
			viewer.levelIndicator = new GameObject("levelIndicator").AddComponent<tk2dSprite>();
			viewer.iconPosition = new GameObject("iconPosition").transform;
			// An icon already under iconPosition must be replaced, so that only the new icon
			// remains.
			new GameObject("OldIcon").transform.parent = viewer.iconPosition;
		});
		GameObject icon = new GameObject("Icon");
		viewer.DisplayItemInfo("قبعة", icon, "Keeps the sun off", "", 3, false, true);
		Wait(0.1f);
		Assert.Equal(new[] { icon.transform }, viewer.iconPosition.Cast<Transform>());
		// The name label holds the shaped form of the Arabic name, not the raw input.
		Assert.Equal("\uFE94\uFECC\uFE92\uFED7", viewer.itemNameLabel.committedText);
		Assert.Equal("Keeps the sun off", viewer.descriptionText.committedText);
		// This call shows level 3 as an indicator sprite and hides the level and price labels; the
		// next call shows level and price as text and hides the indicator.
		Assert.Equal("bonus-levels-big/3", viewer.levelIndicator.CurrentSpriteName);
		Assert.False(viewer.levelLabel.gameObject.activeSelf || viewer.priceText.gameObject.activeSelf);
		viewer.DisplayItemInfo("Hat", new GameObject("Icon2"), "", "250", 2, false, false);
		Assert.Equal("2", viewer.levelLabel.committedText);
		Assert.Equal("250", viewer.priceText.committedText);
		Assert.False(viewer.levelIndicator.gameObject.activeSelf);
	}

	[Fact]
	public void OnlyTheLastLocalNotificationIsKept()
	{
		LocalPushNotification.RegisterNotification("Runner", "Come back", 60);
		LocalPushNotification.RegisterNotification("Runner", "Your dates wait", 3600);
		// Registering a second notification replaces the first, so the schedule holds only the
		// latest title, text and delay.
		Assert.Equal(("Runner", "Your dates wait", 3600), ELANManager.scheduled.Single());
		LocalPushNotification.CancelAllNotifications();
		Assert.Empty(ELANManager.scheduled);
	}

	[Fact]
	public void AdListenersLogTheirAgentsEvents()
	{
		// Each ad agent event is raised by name with its arguments, and each listener must write
		// its own formatted log line.
		AdAgent.Raise<AppleIAdAgent>("OnReceiveAd");
		AdAgent.Raise<ChartboostAdAgent>("OnAdRewardedVideoCompleted", "Home", 5);
		AdAgent.Raise<SmartAdAgent>("OnFailedToReceiveAdInterstitial", "Admob", "no fill");
		Assert.Contains("AppleIAdListener - OnReceiveAd() Fired.", Engine.log);
		Assert.Contains("ChartboostAdListener - OnAdRewardedVideoCompleted() Fired. Location: Home, reward: 5", Engine.log);
		Assert.Contains("SmartAdListener - OnFailedToReceiveAdInterstitial() Fired by provider: Admob. Error: no fill", Engine.log);
	}

	[Fact]
	public void GameCenterSignsInPostsTheTopScoreAndShowsIt()
	{
		PlayerPrefs.SetInt("TopScore", 420);
		// Restart keeps preferences, so the saved top score of 420 is posted during startup and
		// then shown by the leaderboard.
		Restart();
		Assert.Equal(420, Social.scores["TopScore"]);
		GameCenterLeaderboard.instance.ShowLeaderBoard();
		Assert.Contains("Leaderboard TopScore: Local Player 420", Engine.log);
	}

	[Fact]
	public void FacebookLoginTimesOutUnlessItAnswers()
	{
		Do("tap leaderBoearButton");
		Wait(1);
		// With the SDK offline the login never answers; the finally block turns it back online,
		// because the singleton outlives this test.
		FacebookSDKSingleton.Instance.offline = true;
		try
		{
			Do("tap loginButton");
			Assert.Null(GameObject.Find("loginButton"));
			// After 20 seconds with no answer, the login button returns and the loading sign is
			// gone.
			Wait(20);
			Assert.NotNull(GameObject.Find("loginButton"));
			Assert.Null(GameObject.Find("loadingSign"));
		}
		finally { FacebookSDKSingleton.Instance.offline = false; }
		Do("tap loginButton");
		// Waiting 21 s, past the timeout, checks that an answered login is not undone by the
		// timeout.
		Wait(21);
		Assert.True(FacebookSDKSingleton.Instance.isLoggedIn);
		Assert.Null(GameObject.Find("loginButton") ?? GameObject.Find("loadingSign"));
	}

	[Fact]
	public void EffectsRotateFixEmissionAndGoWhenEmpty()
	{
		CFX_AutoRotate rotate = null;
		CFX2_AutoRotate rotate2 = null;
		ParticleSystem particles = null;
		GameObject holder = null;
		Engine.Build(() =>
		{
			rotate = new GameObject("Rotate").AddComponent<CFX_AutoRotate>();
			rotate.rotation = new Vector3(0, 0, 90);
			rotate2 = new GameObject("Rotate2").AddComponent<CFX2_AutoRotate>();
			GameObject fx = new GameObject("Fx");
			fx.AddComponent<CFX_ShurikenThreadFix>();
			particles = new GameObject("Sparks").AddComponent<ParticleSystem>();
			particles.transform.parent = fx.transform;
			holder = new GameObject("Holder");
			holder.AddComponent<CFX_AutodestructWhenNoChildren>();
			new GameObject("Child").transform.parent = holder.transform;
		});
		// The thread fix holds emission off at first; a second later the particles emit and play.
		Assert.False(particles.enableEmission);
		Wait(1);
		Assert.Equal(new Vector3(0, 0, 90), rotate.transform.eulerAngles);
		// With no rotation set, the second rotator ends at 40 degrees around y after one second.
		Assert.Equal(new Vector3(0, 40, 0), rotate2.transform.eulerAngles);
		Assert.True(particles.enableEmission && particles.isPlaying);
		Assert.True(holder);
		Object.Destroy(holder.transform.GetChild(0).gameObject);
		// Unity destroys objects at the end of the frame, so a short wait is needed before the
		// holder sees it has no children and removes itself.
		Wait(0.1f);
		Assert.False(holder);
	}

	[Fact]
	public void PixelPerfectCamScalesAndSnapsToPixels()
	{
		PixelPerfectCam cam = null;
		Engine.Build(() =>
		{
			cam = new GameObject("Camera").AddComponent<PixelPerfectCam>();
			cam.gameObject.AddComponent<Camera>();
			cam.followTarget = new GameObject("Target");
			cam.followTarget.transform.position = new Vector3(1.01f, 2, 0);
		});
		Wait(0.1f);
		Camera camera = cam.GetComponent<Camera>();
		Assert.True(camera.orthographic);
		// Half of a 320-pixel height at 32 pixels per unit gives an orthographic size of 5.
		Assert.Equal(320f / 2 / 32, camera.orthographicSize);
		// The target's x of 1.01 is snapped to a multiple of 1/64: 1.01 × 64 = 64.64 rounds to 65,
		// giving 65/64.
		Assert.Equal(new Vector3(65f / 64, 2, 0), cam.transform.position);
	}

	[Fact]
	public void TileMapSkinPickerRebuildsItsMapsWithTheSkin()
	{
		TileMapSkinPicker picker = null;
		tk2dTileMap map = null;
		Engine.Build(() =>
		{
			picker = new GameObject("Picker").AddComponent<TileMapSkinPicker>();
			picker.currentSpriteCollection = new GameObject("Moon").AddComponent<tk2dSpriteCollectionData>();
			GameObject piece = new GameObject("Piece");
			piece.transform.parent = picker.transform;
			map = new GameObject("Map").AddComponent<tk2dTileMap>();
			map.transform.parent = piece.transform;
		});
		Wait(0.1f);
		Assert.Equal(picker.currentSpriteCollection, map.Editor__SpriteCollection);
		// The picker gives its collection to tile maps under its child pieces and leaves the piece
		// inactive.
		Assert.False(map.transform.parent.gameObject.activeSelf);
	}
}
