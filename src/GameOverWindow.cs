/*
 * Game-over screen that, when shown, counts a played game, requests an interstitial ad, refreshes
 * the Facebook leaderboard and runs CoinCounter to animate the results. The three buttons each end
 * the game with a different EndGameState, hide the window and stop the animation. A touch anywhere
 * while the window is enabled shortens the delay between animation ticks.
 */
using UnityEngine;
using System.Collections;

public class GameOverWindow : Window 
{
	public tk2dTextMesh ScoreText;
	public tk2dTextMesh coinsCollectedText;
	public tk2dTextMesh coinsTotalText;

	public tk2dTextMesh datesTotal;

	public tk2dTextMesh beetleKilledText;
	public tk2dTextMesh hedgehogKilledText;
	public tk2dTextMesh snakeKilledText;
	public tk2dTextMesh flyerKilledText;
	public tk2dUIItem HomeButton;
	public tk2dUIItem ReplayButton;
	public tk2dUIItem ShopButton;
    public GameObject highScoreBanner;
    public FacebookLeaderBoard facebookLeaderboard;
    public UpgradePowerupsWindow upgradeWindow;
    public PowerUpListData powerUpDataList;
	
    /// <summary>
    /// Seconds waited between counter ticks; Show sets it to 0.001 times the frame time and a touch
    /// cuts it to 0.000001 times, a thousandfold shorter.
    /// </summary>
    float tickSpeed = 0.001f;
	void OnEnable()
	{
		HomeButton.OnClick	+= HomeButton_OnClickUIItem;
		ReplayButton.OnClick	+= ReplayButton_OnClickUIItem;
		ShopButton.OnClick += ShopButton_OnClick;
        EasyTouch.On_TouchDown += On_TouchDown;
	}

	void OnDisable() 
	{
		HomeButton.OnClick	-= HomeButton_OnClickUIItem;
		ReplayButton.OnClick	-= ReplayButton_OnClickUIItem;
		ShopButton.OnClick -= ShopButton_OnClick;
        EasyTouch.On_TouchDown -= On_TouchDown;

    }

    void On_TouchDown(Gesture gesture)
    {
        tickSpeed = .000001f * Time.deltaTime;
    }
	void HomeButton_OnClickUIItem ()
	{
		ManagerGame.instance.EndGame( EndGameState.Menu  );
		Hide();
		// Stopping coroutines ends any CoinCounter still ticking after the window is hidden.
		StopAllCoroutines();
	}
	void ShopButton_OnClick ()
	{
		ManagerGame.instance.EndGame( EndGameState.Shop  );
		Hide();
		StopAllCoroutines();
	}
	void ReplayButton_OnClickUIItem ()
	{
		ManagerGame.instance.EndGame( EndGameState.Replay  );
		Hide();
		StopAllCoroutines();
	}

	
	// Use this for initialization
	void Start () {		
		// This Start hides the base one, so base.Start is called explicitly to keep Window's own
		// setup.
		base.Start();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public override void Show()
	{
		base.Show();
        print("GAMEEE OVERRR .....!");
        DataCenter.instance.GamePlayedCount += 1;
        ManagerMainMenu.instance.AdsManager.ShowAdsInterstitial();

        // Reset on every show so a touch from a previous game over does not carry into this one.
        tickSpeed = 0.001f * Time.deltaTime;

        highScoreBanner.SetActive(false);

        facebookLeaderboard.ShowLeaderBoard();

        StartCoroutine(CoinCounter());

        datesTotal.text = DataCenter.instance.MagicDates.ToString();
        datesTotal.Commit();
	}

    /// <summary>
    /// Each kill bonus is count times per-enemy score, added to the base score; for 120 points, 3
    /// beetles at 10 and 2 snakes at 25, newScore is 120 + 30 + 50 = 200.
    /// </summary>
    IEnumerator CoinCounter()
    {
        float totalCoins = DataCenter.instance.Coins;
        float coinsCollected = ManagerGame.instance.currentGameCoins;
        int score = ManagerGame.instance.Score;

        ScoreText.text = score.ToString();
        ScoreText.Commit();

        int snakeTotalScore = ManagerGame.instance.SnakesKillCount * ManagerGame.instance.snakesScore;
        int beetleTotalScore = ManagerGame.instance.BeetlesKillCount * ManagerGame.instance.beetlesScore;
        int hedgehogTotalScore = ManagerGame.instance.HedgehogKillCount * ManagerGame.instance.hedgehogScore;
        int flyerTotalScore = ManagerGame.instance.FlyersKillCount * ManagerGame.instance.flyersScore;

        int newScore = score + snakeTotalScore + beetleTotalScore + hedgehogTotalScore + flyerTotalScore;

        // The banner compares the bonus-inclusive total with DataCenter.TopScore; this method does
        // not store a new top score.
        if (newScore > DataCenter.instance.TopScore)
        {
            highScoreBanner.SetActive(true);
        }

        beetleKilledText.text = ManagerGame.instance.BeetlesKillCount.ToString() + " = " + beetleTotalScore.ToString();
        hedgehogKilledText.text = ManagerGame.instance.HedgehogKillCount.ToString() + " = " + hedgehogTotalScore.ToString();
        snakeKilledText.text = ManagerGame.instance.SnakesKillCount.ToString() + " = " + snakeTotalScore.ToString();
        flyerKilledText.text = ManagerGame.instance.FlyersKillCount.ToString() + " = " + flyerTotalScore.ToString();

        coinsCollectedText.text = coinsCollected.ToString();
        coinsCollectedText.Commit();
        coinsTotalText.text = totalCoins.ToString();
        coinsTotalText.Commit();

        // A one-second pause lets the player see the starting values before counting begins.
        yield return new WaitForSeconds(1.0f);

        // Moves one coin per tick from the collected figure to the total; only the labels change,
        // and DataCenter.instance.Coins is read once and not written here.
        while (coinsCollected > 0)
        {
            coinsCollected--;
            totalCoins++;
            coinsCollectedText.text = coinsCollected.ToString();
            coinsCollectedText.Commit();

            coinsTotalText.text = totalCoins.ToString();
            coinsTotalText.Commit();
            yield return new WaitForSeconds(tickSpeed);
        }

            // After the coins, the score label counts from the base score up to newScore, so 120
            // to 200 takes 80 ticks.
            while (score < newScore)
            {
                score++;
                ScoreText.text = score.ToString();
                ScoreText.Commit();
                yield return new WaitForSeconds(tickSpeed);
            }
    }

    void CheckAvailableUpgrades()
    {
        foreach (var powerUpData in powerUpDataList.powerUps)
        {
           if( DataCenter.instance.Coins >= powerUpData.nextLevelData.price) 
           {
                break;
           }
        }
    }

}
