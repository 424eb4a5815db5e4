// Stand-in for the ELAN local-notification plug-in: nothing reaches a device here, it only keeps what is scheduled.
// Not the plug-in's code.
using System.Collections.Generic;

public static class ELANManager
{
	public static readonly List<(string title, string message, int seconds)> scheduled =
		new List<(string title, string message, int seconds)>();

	public static void SendNotification(string title, string message, int seconds) { scheduled.Add((title, message, seconds)); }
	public static void CancelAllNotifications() { scheduled.Clear(); }
}
