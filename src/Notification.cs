/// <summary>
/// A notice's type and its optional payload; userInfo is null when none is given.
/// </summary>
public class Notification
{
	public NotificationType type;
	public object userInfo;

	public Notification(NotificationType type) : this(type, null) { }

	public Notification(NotificationType type, object userInfo)
	{
		this.type = type;
		this.userInfo = userInfo;
	}
}
