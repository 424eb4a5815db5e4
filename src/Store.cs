using UnityEngine;

public class Store : MonoBehaviour
{
	protected virtual void OnEnable()
	{
	}

	protected virtual void OnDisable()
	{
	}

	protected void BuyItem()
	{
		GA.API.Design.NewEvent("Store-Purchase");
	}
}
