// The start's scene building: does Unity's part and no more. It builds the two scenes from the game's classes, as
// Unity would load them from the scene files, which are not part of this project. Art is left out.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		// Engine.Load(n) runs the builder stored under n: 1 builds the loading scene, 2 the game.
		Engine.scenes[1] = Loading;
		Engine.scenes[2] = Game;
	}

	#region Building
	/// <summary>
	/// The parent is set before localPosition, so x and y are relative to the parent; z is always
	/// 0.
	/// </summary>
	static GameObject New(string name, Transform parent = null, float x = 0, float y = 0)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}

	static T Add<T>(GameObject g) where T : Component
	{
		T c = g.AddComponent<T>();
		// Public fields are filled right after the component is added, before the caller sets any
		// of its own.
		Fill(c, 0);
		return c;
	}

	static T Add<T>(string name, Transform parent = null, float x = 0, float y = 0) where T : Component
	{
		return Add<T>(New(name, parent, x, y));
	}

	// Unset object fields of the game's classes get a child named after the field, holding a component of the field's type.
	static void Fill(Component c, int depth)
	{
		// Recursion stops after depth 3, and only components from the game's own assembly, the one
		// holding ManagerGame, are filled.
		if (depth > 3 || c.GetType().Assembly != typeof(ManagerGame).Assembly) return;
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			// Fields already holding an object are kept, so values assigned before Fill survive;
			// HideInInspector fields are skipped.
			if ((f.GetValue(c) as UnityEngine.Object) != null || f.IsDefined(typeof(HideInInspector))) continue;
			if (f.FieldType == typeof(GameObject)) f.SetValue(c, New(f.Name, c.transform));
			else if (f.FieldType == typeof(Transform)) f.SetValue(c, New(f.Name, c.transform).transform);
			else if (typeof(Component).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract)
			{
				// The new child is named after the field and is itself filled one level deeper;
				// abstract component types are skipped.
				Component part = New(f.Name, c.transform).AddComponent(f.FieldType);
				f.SetValue(c, part);
				Fill(part, depth + 1);
			}
		}
	}

	/// <summary>
	/// The inactive children come back in the order of the names given, as needed where arrays are
	/// indexed by LevelSkin or Language.
	/// </summary>
	static GameObject[] Hidden(Transform parent, params string[] names)
	{
		return names.Select(n => { GameObject g = New(n, parent); g.SetActive(false); return g; }).ToArray();
	}

	static tk2dTextMesh Text(string name, Transform parent, string group, string alias)
	{
		GameObject g = New(name, parent);
		// SetupTk2dTextMesh gets its group and alias before the tk2dTextMesh is added.
		SetupTk2dTextMesh setup = g.AddComponent<SetupTk2dTextMesh>();
		setup.groupName = group;
		setup.alias = alias;
		return g.AddComponent<tk2dTextMesh>();
	}
	#endregion

	#region Scene 1
	static void Loading()
	{
		GameObject tips = New("Tips");
		// Tips is inactive, so JumpTip and CoinsTip under it start hidden.
		tips.SetActive(false);
		LoadingSceneManager loading = New("LoadingScene").AddComponent<LoadingSceneManager>();
		loading.allTips = new[] { New("JumpTip", tips.transform), New("CoinsTip", tips.transform) };
		// Fill comes after allTips is set, so that array is kept.
		Fill(loading, 0);
	}
	#endregion

	#region Scene 2
	static void Game()
	{
		Add<DataCenter>("DataCenter");
		Add<GameTextsManager>("GameTextsManager");
		Add<ManagerState>("ManagerState");
		Add<GameCenterLeaderboard>("GameCenterLeaderboard");
		Add<IAPListener>("IAPListener");
		Ads();

		// The player and the camera that follows it.
		GameObject hero = New("@MainCharacter", null, 2, 1);
		// The box is 1 wide and 2 tall; at y = 1 its bottom sits at y = 0, the top of the ground
		// made by Ground.
		hero.AddComponent<Collider2D>().size = new Vector2(1, 2);
		RaycastCharacterController rcc = hero.AddComponent<RaycastCharacterController>();
		// This is also the upward speed Enemy.KillFromAbove gives the player after a stomp.
		rcc.movement.jumpVelocity = 14;
		Player player = hero.AddComponent<Player>();
		// HitBox links the hero's collider back to the Player; Coin and Enemy look for it to
		// recognise the player.
		hero.AddComponent<HitBox>().player = player;
		GameObject camera = New("GameCamera", null, 0, 0);
		camera.tag = "GameCamera";
		camera.AddComponent<tk2dCamera>();
		FollowCam2D follow = camera.AddComponent<FollowCam2D>();
		follow.speed = 0.2f;
		follow.SetTarget(hero.transform);

		// The path: the start module, its ground, and one pool of modules per skin.
		GamePath path = New("GamePath").AddComponent<GamePath>();
		path.startingRanks = new[] { ModuleRanks.Easy, ModuleRanks.Easy, ModuleRanks.Medium };
		// Each module starts 3 units past the last one's end: a gap to jump or fall into.
		path.moduleMinOffset = path.moduleMaxOffset = 3;
		Module("StartModule", path.transform, ModuleRanks.Easy, false);
		// With width 32 the ground spans x 0 to 32, the same length as one 20-tile module.
		Ground(path.transform, 32);
		foreach (LevelSkin skin in Enum.GetValues(typeof(LevelSkin)))
		{
			// One pool per LevelSkin, named like "@ModulePoolMoon", holding two modules per rank,
			// six in all, named like "Moon-Hard1".
			Transform pool = Add<PathPool>("@ModulePool" + skin).transform;
			foreach (ModuleRanks rank in Enum.GetValues(typeof(ModuleRanks)))
				for (int i = 0; i < 2; i++) Module(skin + "-" + rank + i, pool, rank, true);
		}
		Prefabs();

		ManagerGame game = New("ManagerGame").AddComponent<ManagerGame>();
		game.mainPlayer = player;
		game.gameCamera = follow;
		game.gamePath = path;
		game.parallaxBagrounds = Add<ParallaxBackgrounds>("Parallax");
		// Every kill kind is worth 50 points in ManagerGame.CalculateScore.
		game.snakesScore = game.beetlesScore = game.hedgehogScore = game.flyersScore = 50;
		// Fill runs after the fields above are set, so it only creates children for the rest.
		Fill(game, 0);

		LevelSkinSwitcher skins = New("LevelSkinSwitcher").AddComponent<LevelSkinSwitcher>();
		skins.gamePath = path;
		// One hidden parallax set per LevelSkin, in enum order, so paralexSets[(int)skin] is that
		// skin's set.
		skins.paralexSets = Hidden(game.parallaxBagrounds.transform, Enum.GetNames(typeof(LevelSkin)));
		// ParallaxBackgrounds moves child i at speed × (i + 1), so Near, the second child, drifts
		// twice as fast as Far.
		foreach (GameObject set in skins.paralexSets) { New("Far", set.transform); New("Near", set.transform); }
		// Both resolutions share one collection.
		skins.tileMapCollectionData1X = skins.tileMapCollectionData2X = Collection("tiles");
		skins.enemiesCollectionData1X = skins.enemiesCollectionData2X = Collection("enemies");
		Fill(skins, 0);

		Menu();
		Hud();
	}

	static tk2dSpriteCollectionData Collection(string name)
	{
		tk2dSpriteCollectionData data = New(name + "Collection").AddComponent<tk2dSpriteCollectionData>();
		// The single material's texture carries only a name; no art is loaded.
		data.materialInsts = new[] { new Material { mainTexture = new Texture2D { name = name } } };
		return data;
	}

	static void Ground(Transform parent, float width)
	{
		// Centred at width / 2 and y = -0.5 with height 1, the ground spans x 0 to width and its
		// top is at y = 0.
		Collider2D ground = New("Ground", parent, width / 2, -0.5f).AddComponent<Collider2D>();
		ground.size = new Vector2(width, 1);
	}

	// A module 20 tiles of 1.6 units wide, its ground top at y = 0, with an enemy, coins, a power-up and a respawn point.
	static void Module(string name, Transform parent, ModuleRanks rank, bool spawns)
	{
		// 20 tiles of 1.6 units make a 32-unit module; with spawns false (the start module) it
		// gets only its tile map and respawn point.
		GameObject g = New(name, parent);
		PathModule module = g.AddComponent<PathModule>();
		module.moduleRank = rank;
		// The lists start empty; the spawn points added below are not put into them here.
		module.powerUpSpawnPoints = new System.Collections.Generic.List<PowerUpSpawnPoint>();
		module.enemySpawnPoints = new System.Collections.Generic.List<EnemySpawnPoint>();
		module.coinSpawnPoints = new System.Collections.Generic.List<CoinSpawnPoint>();
		module.powerUps = new System.Collections.Generic.List<GameObject>();
		tk2dTileMap map = New("TileMap", g.transform).AddComponent<tk2dTileMap>();
		map.width = 20;
		map.data = new tk2dTileMapData { tileSize = new Vector3(1.6f, 1.6f, 1) };
		New("RespawnPoint", g.transform, 4, 2).AddComponent<PlayerRespawnPoint>();
		if (!spawns) return;
		Ground(g.transform, 32);
		New("PowerUpPoint", g.transform, 16, 3).AddComponent<PowerUpSpawnPoint>();
		New("EnemyPoint", g.transform, 24, 1).AddComponent<EnemySpawnPoint>();
		for (int i = 0; i < 3; i++) New("CoinPoint" + i, g.transform, 10 + i, 1.5f).AddComponent<CoinSpawnPoint>();
	}

	// Pooled objects, kept inactive as Unity keeps prefabs out of the scene.
	static void Prefabs()
	{
		Transform holder = New("Prefabs").transform;
		holder.gameObject.SetActive(false);

		GameObject enemy = New("Enemy", holder);
		// The body is a trigger for Enemy's side hits; the Head child 0.6 above, a 1 by 0.4
		// trigger, carries JumpOnHead for stomps.
		enemy.AddComponent<Collider2D>().isTrigger = true;
		enemy.AddComponent<Enemy>().kind = EnemyKind.Beetle;
		enemy.AddComponent<EnemyWalkingController>().movement.walkSpeed = 2;
		// xDirection -1 walks the beetle left at speed 2, toward the player, who always runs
		// right.
		enemy.AddComponent<EnemyWalkingInput>().xDirection = -1;
		GameObject head = New("Head", enemy.transform, 0, 0.6f);
		Collider2D headBox = head.AddComponent<Collider2D>();
		headBox.isTrigger = true;
		headBox.size = new Vector2(1, 0.4f);
		head.AddComponent<JumpOnHead>();
		// These names must match the poolName defaults: "Enemy" in EnemySpawnPoint and "Coin" in
		// CoinSpawnPoint.
		PoolManager.RegisterPrefab("Enemy", enemy);

		GameObject coin = New("Coin", holder);
		coin.AddComponent<Collider2D>().isTrigger = true;
		coin.AddComponent<Coin>();
		PoolManager.RegisterPrefab("Coin", coin);

		PoolManager.RegisterPrefab("EnemyIndicator", New("EnemyIndicator", holder));
		// One pool per PowerupTypes name, named "PowerUp_" plus that name.
		foreach (string power in Enum.GetNames(typeof(PowerupTypes)))
			PoolManager.RegisterPrefab("PowerUp_" + power, New("PowerUp_" + power, holder));
	}

	static void Ads()
	{
		New("AppleIAdListener").AddComponent<AppleIAdListener>();
		New("ChartboostAdListener").AddComponent<ChartboostAdListener>();
		New("SmartAdListener").AddComponent<SmartAdListener>();
		New("ChartboostAdAgent").AddComponent<ChartboostAdAgent>();
		New("AdmobAdAgent").AddComponent<AdmobAdAgent>();
		New("FacebookLocalize").AddComponent<FacebookLocalize>();
	}

	static void Menu()
	{
		Transform root = New("MainMenu").transform;
		ManagerMainMenu menu = root.gameObject.AddComponent<ManagerMainMenu>();
		menu.store = Store(root);
		menu.settingsWindow = Add<SettingsWindow>("settingsWindow", root);
		menu.helpWindow = Add<HelpWindow>("helpWindow", root);
		menu.leaderBoard = Add<LeaderBoardWindow>("leaderBoard", root);
		FacebookLeaderBoard facebook = New("FacebookLeaderBoard", menu.leaderBoard.transform).AddComponent<FacebookLeaderBoard>();
		facebook.leaderboard = Add<LeaderBoardN3>("LeaderBoardN3", menu.leaderBoard.transform);
		// The row template stays inactive; LeaderBoardN3 activates only its copies.
		facebook.leaderboard.rowTemplate.gameObject.SetActive(false);
		facebook.message = Text("message", facebook.transform, "leaderboard-screen", "LoginMessage");
		Fill(facebook, 0);
		menu.backButtons = new[] { "StoreBack", "LeaderBoardBack", "HelpBack" }.Select(n => Add<tk2dUIItem>(n, root)).ToArray();
		// This Fill creates the menu's remaining fields, including the five buttons and
		// skinButtons used just below.
		Fill(menu, 0);
		foreach (tk2dUIItem button in new[] { menu.storeButton, menu.startGameButton, menu.leaderBoearButton, menu.settingButton, menu.helpButton })
			button.gameObject.AddComponent<Collider>();
		foreach (LevelSkin skin in Enum.GetValues(typeof(LevelSkin)))
		{
			// One SkinButton per LevelSkin, under the skinButtons object Fill created.
			GameObject b = New("Skin" + skin, menu.skinButtons.transform);
			b.AddComponent<tk2dUIItem>();
			b.AddComponent<SkinButton>().skin = skin;
		}
		Text("PlayText", menu.startGameButton.transform, "main-menu", "Play");
		tk2dTextMesh help = Text("HelpText", menu.helpWindow.transform, "main-menu", "Help");
		help.formatting = true;
		help.wordWrapWidth = 30;
		SettingsWindow settings = (SettingsWindow)menu.settingsWindow;
		settings.swipSensitivity.transform.localPosition = new Vector3(3, 0, 0);
		// The slider sits 3 units right of its label, and ArabicFlip is given the slider as
		// flipWith.
		Text("SensitivityLabel", settings.transform, "main-menu", "Sensitivity").gameObject.AddComponent<ArabicFlip>().flipWith = settings.swipSensitivity.gameObject;
		// The settings, help and leaderboard windows all start hidden.
		foreach (Window w in new Window[] { settings, (Window)menu.helpWindow, menu.leaderBoard }) w.gameObject.SetActive(false);
	}

	static ManagerStore Store(Transform menu)
	{
		Transform holder = New("StoreHolder", menu).transform;
		ManagerStore store = New("Store", holder, 0, 20).AddComponent<ManagerStore>();
		CoinsStore coins = Add<CoinsStore>("CoinsStore", store.transform);
		string[] packs = { "CoinsPack1", "CoinsPack2" };
		for (int i = 0; i < packs.Length; i++)
		{
			// Ids are rcr_coins_1 and rcr_coins_2; IAPListener credits coinPacks[N - 1] for the
			// number N in the id. Rows sit 2 units apart going down.
			CoinStoreItem item = New("rcr_coins_" + (i + 1), coins.transform, 0, -2 * i).AddComponent<CoinStoreItem>();
			New("ButtonGraphic", item.transform, -3, 0);
			item.storeId = item.name;
			item.itemTitle = packs[i];
			item.coinsStore = coins;
			item.buyButton = Add<tk2dUIItem>("BuyButton", item.transform, 3, 0);
			Fill(item, 0);
		}
		HatsStore hats = Add<HatsStore>("HatsStore", store.transform);
		hats.hatDataList = Resources.Load<HatListData>("HatList");
		for (int i = 0; i < hats.hatDataList.hats.Length; i++)
		{
			// One row per hat in the HatList resource, named by its HatId; the three buttons all
			// sit at x = 3.
			HatStoreItem item = New(hats.hatDataList.hats[i].HatId, hats.transform, 0, -2 * i).AddComponent<HatStoreItem>();
			item.hatListData = hats.hatDataList;
			item.hatsStore = hats;
			New("ButtonGraphic", item.transform, -3, 0);
			foreach (string part in new[] { "Name", "Description", "Price" }) New(part, item.transform).AddComponent<tk2dTextMesh>();
			foreach (string part in new[] { "BuyButton", "SelectButton", "SelectedButton" }) New(part, item.transform, 3, 0).AddComponent<tk2dUIItem>();
			New("background", item.transform).AddComponent<tk2dSprite>();
		}
		// coinsWindow was created by the Fill in Add<HatsStore>.
		hats.coinsWindow.gameObject.SetActive(false);
		LanguageSwap swap = hats.gameObject.AddComponent<LanguageSwap>();
		swap.EnglishObject = hats.restorePurchasesBtn.gameObject;
		swap.ArabicObject = hats.arabicRestoreBtn.gameObject;
		hats.gameObject.SetActive(false);
		coins.gameObject.SetActive(false);
		// Both store views start hidden, and the coins tab is the selected one.
		store.selectedTab = Tab("CoinsTab", store.transform, coins.gameObject, "Coins");
		Tab("HatsTab", store.transform, hats.gameObject, "Hats");
		// Fill runs last so the views, tabs and selectedTab set above are kept.
		Fill(store, 0);
		return store;
	}

	static StoreTab Tab(string name, Transform store, GameObject view, string alias)
	{
		StoreTab tab = New(name, store).AddComponent<StoreTab>();
		tab.button = tab.gameObject.AddComponent<tk2dUIItem>();
		tab.storeObject = view;
		Text(name + "Text", tab.transform, "shop-screen", alias);
		return tab;
	}

	static void Hud()
	{
		Transform root = New("HUD").transform;
		ManagerHUD hud = root.gameObject.AddComponent<ManagerHUD>();
		hud.reviveWindow = Add<ReviveWindow>("reviveWindow", root);
		GameOverWindow over = Add<GameOverWindow>("gameOverWindow", root);
		hud.gameOverWindow = over;
		// highScoreBanner was created by the Fill in Add<GameOverWindow>.
		Text("HighScoreText", over.highScoreBanner.transform, "game-over-screen", "NewHighScore");
		hud.buyMoreDatesWindow = Add<BuyMoreCoinsWindow>("buyMoreDatesWindow", root);
		// Three hearts, one for each point of Player's maximum health.
		hud.lives = Enumerable.Range(0, 3).Select(i => New("Heart" + i, root).AddComponent<tk2dSprite>()).ToArray();
		// Each tip pair lists the English object first and the Arabic one second, in Language
		// order.
		hud.jumpTip = Hidden(root, "JumpTip", "JumpTipAr");
		hud.jumpHighTip = Hidden(root, "HighJumpTip", "HighJumpTipAr");
		hud.doubleJumpTip = Hidden(root, "DoubleJumpTip", "DoubleJumpTipAr");
		hud.dashDownTip = Hidden(root, "DashDownTip", "DashDownTipAr");
		// The bar template is a prefab, kept out of the scene: its copies are active.
		hud.progressBarTemplate = New("ProgressBar", Hidden(root, "BarPrefab")[0].transform).AddComponent<tk2dUIProgressBar>();
		// This Fill creates pauseWindow and the HUD's other unset fields, which the next line
		// hides.
		Fill(hud, 0);
		foreach (Window w in new[] { hud.pauseWindow, hud.reviveWindow, hud.gameOverWindow, hud.buyMoreDatesWindow, over.upgradeWindow }) w.gameObject.SetActive(false);
	}
	#endregion
}
