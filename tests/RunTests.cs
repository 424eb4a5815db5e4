/*
 * Plays runs from the main menu and checks movement, camera, enemies, coins, pausing, reviving and
 * game over. Helpers start a run, move the hero directly, jump onto an enemy and drop the hero
 * below the level. Fixed x values such as 42, 59 and 94 depend on the layout that the game scene
 * builds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests : Play
{
	static ManagerGame Game { get { return ManagerGame.instance; } }
	static ManagerHUD Hud { get { return ManagerHUD.instance; } }
	static Transform Hero { get { return Game.mainPlayer.transform; } }
	static Vector3 Cam { get { return Game.gameCamera.transform.position; } }
	static bool Shown(string name) { return GameObject.Find(name) != null; }
	static string Text(string name) { return Find<tk2dTextMesh>(name).committedText; }
	/// <summary>
	/// Picks the enemy whose x is closest to the given one; First throws if the scene has no
	/// enemies.
	/// </summary>
	static Enemy EnemyNear(float x) { return Object.FindObjectsOfType<Enemy>().OrderBy(e => Mathf.Abs(e.transform.position.x - x)).First(); }

	static void Run()
	{
		Do("tap startGameButton");
		Wait(0.5f);
	}

	static void Put(float x, float y)
	{
		Hero.position = new Vector3(x, y, 0);
	}

	// A jump from this far behind a walking enemy lands on its head.
	static void Stomp(Enemy enemy)
	{
		Put(enemy.transform.position.x - 8.7f, 1);
		Do("touch");
		Wait(1);
	}

	static void Fall()
	{
		// Dropping the hero to y -30 ends its life on the next frames.
		Put(Hero.position.x, -30);
		Wait(0.1f);
	}

	[Fact]
	public void RunningPlacesModulesAheadAndTheCameraFollowsThenDrops()
	{
		Run();
		Wait(2.5f);
		Do("touch");
		Wait(3);
		PathModule[] path = Game.gamePath.currentPath;
		// The hero has passed 16 units beyond the second module and is above ground; consecutive
		// modules here are 35 units apart.
		Assert.True(Hero.position.x > path[1].transform.position.x + 16 && Hero.position.y > 0);
		Assert.Equal(path[2].transform.position.x + 35, path[3].transform.position.x);
		Assert.Equal(Game.Score.ToString(), Text("score"));
		// The camera trails the hero by at most 3 units horizontally.
		Assert.InRange(Cam.x, Hero.position.x - 3, Hero.position.x);
		Wait(3);
		Assert.Equal(GameState.Reviving, State);
		// Left running, the hero falls, the state becomes Reviving and the camera drops below -20.
		Assert.True(Cam.y < -20);
	}

	[Fact]
	public void EnemiesWalkDieFromAboveAndHurtFromTheSide()
	{
		Run();
		Enemy beetle = EnemyNear(59);
		float x = beetle.transform.position.x;
		Wait(0.5f);
		// The beetle walks left by more than half a unit in half a second.
		Assert.True(beetle.transform.position.x < x - 0.5f);
		Stomp(beetle);
		Assert.True(beetle.IsDead);
		Assert.Equal(1, Game.BeetlesKillCount);
		Assert.Equal(3, Game.mainPlayer.health);
		Enemy next = EnemyNear(94);
		Put(next.transform.position.x - 1.5f, 1);
		Wait(0.3f);
		Assert.False(next.IsDead);
		Assert.Equal(2, Game.mainPlayer.health);
		// A side hit removes one of 3 hearts, starting from index 2.
		Assert.Equal("heart_empty", Hud.lives[2].CurrentSpriteName);
		Assert.Equal("heart_full", Hud.lives[1].CurrentSpriteName);
	}

	[Fact]
	public void CoinsAreCollectedAndCounted()
	{
		Run();
		// Placing the hero at x 42 collects 3 coins within 0.6 s.
		Put(42, 1);
		Wait(0.6f);
		Assert.Equal(3, Game.currentGameCoins);
		Assert.Equal("3", Text("coins"));
	}

	[Fact]
	public void PauseAndResumeByButtonEscapeAndFocus()
	{
		// Taken on the main menu, before the HUD moves for the run; the paused HUD returns to this
		// height.
		float hudY = Hud.score.transform.position.y;
		Run();
		Do("tap PauseButton");
		Assert.Equal(GameState.Paused, State);
		Assert.True(Shown("pauseWindow"));
		float x = Hero.position.x;
		Wait(0.6f);
		Assert.Equal(x, Hero.position.x);
		Assert.Equal(hudY, Hud.score.transform.position.y, 3);
		Do("tap ResumeButton");
		// Resume takes effect only after a delay, so the state stays Paused until the wait, and
		// the HUD then sits 2.7 lower.
		Assert.Equal(GameState.Paused, State);
		Wait(0.6f);
		Assert.Equal(GameState.Playing, State);
		Assert.False(Shown("pauseWindow"));
		Assert.Equal(hudY - 2.7f, Hud.score.transform.position.y, 3);
		Do("key Escape");
		Assert.Equal(GameState.Paused, State);
		Do("key Escape");
		Wait(0.6f);
		Assert.Equal(GameState.Playing, State);
		// Losing focus pauses a running game.
		Do("focus");
		Assert.Equal(GameState.Paused, State);
	}

	[Fact]
	public void HomeFromPauseEndsTheRunAtTheMainMenu()
	{
		Run();
		Put(42, 1);
		Wait(0.6f);
		Do("tap PauseButton");
		Do("tap HUD/HomeButton");
		Assert.Equal(GameState.MenuMain, State);
		// Going home banks the 3 collected coins.
		Assert.Equal(3, DataCenter.instance.Coins);
		Wait(0.6f);
		Run();
		Assert.Equal(GameState.Playing, State);
	}

	[Fact]
	public void DeathOffersARevivePaidInMagicDates()
	{
		DataCenter.instance.Coins = 100;
		Run();
		Wait(1);
		Fall();
		Assert.Equal(GameState.Reviving, State);
		Assert.True(Shown("reviveWindow"));
		Do("tap reviveButton");
		Assert.True(Shown("buyMoreDatesWindow"));
		// With no magic dates, reviving first offers to buy one; buying gives exactly one, and the
		// revive spends it.
		Do("tap buyMoreDatesWindow/buyButton");
		Assert.Equal(1, DataCenter.instance.MagicDates);
		Do("tap reviveButton");
		Assert.Equal(GameState.Playing, State);
		Assert.Equal(0, DataCenter.instance.MagicDates);
		// The hero comes back within 0.2 units past the current module's respawn point with full
		// health, and the camera climbs back up.
		Assert.InRange(Hero.position.x - Game.gamePath.currentModule.playerRespawnPoint.transform.position.x, 0, 0.2f);
		Assert.Equal(3, Game.mainPlayer.health);
		Wait(1);
		Assert.True(Cam.y > -10);
		Fall();
		Do("tap giveUpButton");
		Assert.Equal(GameState.GameEnding, State);
		Assert.True(Shown("gameOverWindow"));
	}

	[Fact]
	public void GameOverCountsTheRunAndReplays()
	{
		Run();
		Put(42, 1);
		Wait(0.6f);
		Stomp(EnemyNear(59));
		int distance = Game.Score;
		Fall();
		Do("tap giveUpButton");
		// One beetle is worth 50 points, so the top score is the distance plus 50.
		Assert.Equal("1 = 50", Text("beetleKilledText"));
		Assert.Equal("0 = 0", Text("snakeKilledText"));
		Assert.Equal("3", Text("coinsCollectedText"));
		Assert.Equal("0", Text("coinsTotalText"));
		Assert.Equal("0", Text("datesTotal"));
		Assert.True(Shown("highScoreBanner"));
		Assert.Equal(distance + 50, DataCenter.instance.TopScore);
		Do("touch");
		Wait(2);
		// The coin total starts at 0 and reads 3 only after a touch and two seconds.
		Assert.Equal("3", Text("coinsTotalText"));
		Assert.Equal((distance + 50).ToString(), Text("ScoreText"));
		Do("tap ReplayButton");
		Assert.Equal(GameState.Playing, State);
		// Replay banks the coins and resets the score.
		Assert.Equal(3, DataCenter.instance.Coins);
		Assert.Equal(0, Game.Score);
	}

	[Fact]
	public void GameOverGoesHomeOrToTheShopBankingCoinsOnce()
	{
		Run();
		Put(42, 1);
		Wait(0.6f);
		Fall();
		Do("tap giveUpButton");
		Do("tap gameOverWindow/HomeButton");
		Assert.Equal(GameState.MenuMain, State);
		Assert.Equal(3, DataCenter.instance.Coins);
		Wait(0.6f);
		Run();
		Fall();
		Do("tap giveUpButton");
		Assert.False(Shown("highScoreBanner"));
		Do("tap ShopButton");
		Assert.Equal(GameState.MenuStore, State);
		// The second run adds no coins, so the total stays 3: the first run's coins were banked
		// once. Its score is lower, so no banner appears.
		Assert.Equal(3, DataCenter.instance.Coins);
		Wait(0.6f);
		Assert.True(ManagerMainMenu.instance.store.IsStoreOpened);
	}

	[Fact]
	public void EnemiesStandStillWhileThePlayerIsPaused()
	{
		Run();
		Enemy beetle = EnemyNear(59);
		Put(beetle.transform.position.x - 1.1f, 1);
		Do("key Escape");
		float x = beetle.transform.position.x;
		Wait(1);
		// Paused by Escape, the beetle 1.1 units ahead does not move and does no damage.
		Assert.Equal(x, beetle.transform.position.x);
		Assert.Equal(3, Game.mainPlayer.health);
	}

	[Fact]
	public void ThreeSideHitsLeaveNoHeartsAndOpenTheReviveWindow()
	{
		Run();
		for (int i = 0; i < 3; i++)
		{
			// Each pass picks the nearest enemy more than 5 units ahead and puts the hero 1.5
			// units before it.
			Enemy next = Object.FindObjectsOfType<Enemy>().Where(e => e.transform.position.x > Hero.position.x + 5).OrderBy(e => e.transform.position.x).First();
			Put(next.transform.position.x - 1.5f, 1);
			Wait(0.3f);
		}
		Assert.Equal(GameState.Reviving, State);
		Assert.True(Shown("reviveWindow"));
		Assert.All(Hud.lives, h => Assert.Equal("heart_empty", h.CurrentSpriteName));
		Do("key Escape");
		// Escape does not leave the revive window.
		Assert.Equal(GameState.Reviving, State);
	}
}
