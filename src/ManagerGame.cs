using UnityEngine;

public class ManagerGame : MonoBehaviour
{
	public static ManagerGame instance;

	public Player mainPlayer;
	public FollowCam2D gameCamera;
	public ParallaxBackgrounds parallaxBagrounds;
	public GamePath gamePath;

	public int snakesScore, beetlesScore, hedgehogScore, flyersScore;
	public int SnakesKillCount, BeetlesKillCount, HedgehogKillCount, FlyersKillCount;

	public int Score;
	public int currentGameCoins;

	float startX;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		GameTextsManager.instance.SetupTexts();
	}

	void Update()
	{
		// The score is the furthest distance reached, so a revive further back loses nothing.
		if (ManagerState.instance.CurrentState == GameState.Playing)
			Score = Mathf.Max(Score, (int)(mainPlayer.transform.position.x - startX));
	}

	public void NewGame()
	{
		Score = currentGameCoins = SnakesKillCount = BeetlesKillCount = HedgehogKillCount = FlyersKillCount = 0;
		gamePath.ResetPath();
		gamePath.ResetModule();
		gamePath.InitPath();
		// Clears the camera's fallen view left from the last run.
		gameCamera.SetTarget(mainPlayer.transform);
		// The player goes back to its start and full health on this notice.
		NotificationCenter.Post(NotificationType.OnNewGame);
		startX = mainPlayer.transform.position.x;
		ResumeGame();
	}

	public void PauseGame()
	{
		SetRunning(false);
		NotificationCenter.Post(NotificationType.OnGamePaused);
	}

	public void ResumeGame()
	{
		SetRunning(true);
		NotificationCenter.Post(NotificationType.OnGamePlaying);
	}

	void SetRunning(bool running)
	{
		mainPlayer.GetComponent<RaycastCharacterController>().controllerActive = running;
		if (running)
			parallaxBagrounds.ResumeScrolling();
		else
			parallaxBagrounds.PauseScrolling();
	}

	public void EndGame(EndGameState state)
	{
		// Banked once: the run's count is emptied into the saved total.
		DataCenter.instance.Coins += currentGameCoins;
		currentGameCoins = 0;
		parallaxBagrounds.ResumeScrolling();
		NotificationCenter.Post(NotificationType.OnEndGame, (int)state);
	}

	public void CalculateScore()
	{
		Score += SnakesKillCount * snakesScore + BeetlesKillCount * beetlesScore + HedgehogKillCount * hedgehogScore + FlyersKillCount * flyersScore;
	}

	public void AddKill(EnemyKind kind)
	{
		switch (kind)
		{
		case EnemyKind.Snake: SnakesKillCount++; break;
		case EnemyKind.Beetle: BeetlesKillCount++; break;
		case EnemyKind.Hedgehog: HedgehogKillCount++; break;
		case EnemyKind.Flyer: FlyersKillCount++; break;
		}
	}
}
