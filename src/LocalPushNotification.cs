/*
 * Static wrapper over ELANManager that clears all pending notifications before scheduling each new
 * one.
 */
using UnityEngine;

public class LocalPushNotification
{
	public static void CancelAllNotifications()
	{
		ELANManager.CancelAllNotifications();
	}

	public static void RegisterNotification(string title, string message, int seconds)
	{
		CancelAllNotifications();

		ELANManager.SendNotification(title, message, seconds);
	}
}
