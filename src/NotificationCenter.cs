/// <summary>
/// Dispatches notices through one multicast delegate per NotificationType value below
/// TotalNotifications. A listener added twice runs twice, removing one that is absent does nothing,
/// and posting a type with no listeners does nothing. Post goes through the shared defaultCenter.
/// </summary>
public class NotificationCenter
{
	public static NotificationCenter defaultCenter = new NotificationCenter();

	OnNotificationDelegate[] listeners = new OnNotificationDelegate[(int)NotificationType.TotalNotifications];

	public void addListener(OnNotificationDelegate listener, NotificationType type)
	{
		listeners[(int)type] += listener;
	}

	public void removeListener(OnNotificationDelegate listener, NotificationType type)
	{
		listeners[(int)type] -= listener;
	}

	public void postNotification(Notification note)
	{
		OnNotificationDelegate call = listeners[(int)note.type];
		if (call != null)
			call(note);
	}

	public static void Post(NotificationType type, object userInfo = null)
	{
		defaultCenter.postNotification(new Notification(type, userInfo));
	}
}
