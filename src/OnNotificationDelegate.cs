/// <summary>
/// Signature for handlers that take one Notification and return nothing.
/// </summary>
public delegate void OnNotificationDelegate(Notification note);
