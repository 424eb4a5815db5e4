using UnityEngine;

// Shown by ManagerHUD once the player is dead and the game paused.
public class ReviveWindow : Window
{
	public tk2dUIItem reviveButton;
	public tk2dUIItem giveUpButton;
	public int price = 1;

	void OnEnable()
	{
		reviveButton.OnClick += Revive;
		giveUpButton.OnClick += GiveUp;
	}

	void OnDisable()
	{
		reviveButton.OnClick -= Revive;
		giveUpButton.OnClick -= GiveUp;
	}

	public override void Show()
	{
		base.Show();
		NotificationCenter.Post(NotificationType.OnGameReviving);
	}

	void Revive()
	{
		DataCenter data = DataCenter.instance;
		if (data.MagicDates < price)
		{
			ManagerHUD.instance.ShowBuyMoreDates(price - data.MagicDates);
			return;
		}
		data.MagicDates -= price;
		Hide();
		ManagerGame game = ManagerGame.instance;
		game.mainPlayer.transform.position = game.gamePath.currentModule.playerRespawnPoint.transform.position;
		NotificationCenter.Post(NotificationType.OnPlayerReviveSuccess);
		game.ResumeGame();
	}

	void GiveUp()
	{
		Hide();
		NotificationCenter.Post(NotificationType.OnPlayerReviveFail);
	}
}
