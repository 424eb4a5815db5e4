// Trades coins for one magic date, or closes.
public class BuyMoreCoinsWindow : Window
{
	public tk2dUIItem buyButton;
	public tk2dUIItem closeButton;
	/// <summary>
	/// Price in coins of one magic date.
	/// </summary>
	public int datePrice = 100;

	void OnEnable()
	{
		// Click handlers follow the window's enabled state, so a hidden window's buttons do
		// nothing.
		buyButton.OnClick += Buy;
		closeButton.OnClick += Hide;
	}

	void OnDisable()
	{
		buyButton.OnClick -= Buy;
		closeButton.OnClick -= Hide;
	}

	void Buy()
	{
		DataCenter data = DataCenter.instance;
		// With too few coins nothing changes and the window stays open.
		if (data.Coins < datePrice)
			return;
		data.Coins -= datePrice;
		data.MagicDates++;
		NotificationCenter.Post(NotificationType.OnStorePurchase);
		Hide();
	}
}
