/// <summary>
/// Three zero-health outcomes; RELOAD_SCENE, value 0, is the default.
/// </summary>
public enum ZeroHealthAction
{
	RELOAD_SCENE,
	SEND_MESSAGE_DIED,
	RESPAWN
}
