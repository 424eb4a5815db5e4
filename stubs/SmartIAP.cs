// Stand-in for the SmartIAP billing plug-in: nothing is charged here. A purchase answers unpaid unless a test itself
// set answerPaid. Not the plug-in's code.
using System;
using System.Collections.Generic;

public class SmartIAP
{
	static SmartIAP instance;
	public static SmartIAP Instance() { return instance ?? (instance = new SmartIAP()); }

	public static event Action<string> OnPurchaseSucceeded;
	public static event Action<string, string> OnPurchaseFailed;

	// Only a test may set this.
	public bool answerPaid;
	readonly List<string> bought = new List<string>();

	public void Purchase(string productId)
	{
		if (!answerPaid)
		{
			OnPurchaseFailed?.Invoke(productId, "no billing service");
			return;
		}
		if (!bought.Contains(productId))
			bought.Add(productId);
		OnPurchaseSucceeded?.Invoke(productId);
	}

	public void RestoreCompletedTransactions()
	{
		foreach (string id in bought.ToArray())
			OnPurchaseSucceeded?.Invoke(id);
	}
}
