using System.Text.RegularExpressions;
using UnityEngine;

// Paid hats and RemoveAds go on to HatsStore; coin packs (rcr_coins_N_lang) are credited here.
public class IAPListener : MonoBehaviour
{
	// Coins per pack, pack N at index N - 1.
	public int[] coinPacks = { 1000, 5000 };

	void OnEnable()
	{
		SmartIAP.OnPurchaseSucceeded += OnPurchaseSucceeded;
		SmartIAP.OnPurchaseFailed += OnPurchaseFailed;
	}

	void OnDisable()
	{
		SmartIAP.OnPurchaseSucceeded -= OnPurchaseSucceeded;
		SmartIAP.OnPurchaseFailed -= OnPurchaseFailed;
	}

	void OnPurchaseSucceeded(string productId)
	{
		if (!productId.Contains("coins"))
		{
			NotificationCenter.Post(NotificationType.OnIAPHat, productId);
			return;
		}
		DataCenter.instance.Coins += coinPacks[int.Parse(Regex.Match(productId, @"\d+").Value) - 1];
		NotificationCenter.Post(NotificationType.OnIAPCoins, productId);
	}

	void OnPurchaseFailed(string productId, string error)
	{
		Debug.Log("Purchase failed: " + productId + " " + error);
	}
}
