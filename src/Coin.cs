/*
 * A pooled coin: when the player's HitBox enters its trigger, it adds one to the run's coins,
 * posts OnCollectCoin and hides itself until Reset.
 */
using UnityEngine;

public class Coin : MonoBehaviour
{
	void OnTriggerEnter2D(Collider2D other)
	{
		if (!other.GetComponent<HitBox>())
			return;
		ManagerGame.instance.currentGameCoins++;
		NotificationCenter.defaultCenter.postNotification(new Notification(NotificationType.OnCollectCoin));
		gameObject.SetActive(false);
	}

	public void Reset()
	{
		gameObject.SetActive(true);
	}
}
