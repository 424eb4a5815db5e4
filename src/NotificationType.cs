/// <summary>
/// Notification kinds, each an int counted from 0 in declaration order, spanning player,
/// game-state, menu, purchase and Facebook events.
/// </summary>
public enum NotificationType
{
	OnPlayerDead,
	OnPlayerFall,
	OnPlayerHit,
	OnPlayerCollect,
	OnPlayerReviveSuccess,
	OnPlayerReviveFail,
	OnPlayerHatChanged,
	OnSkinChanged,
	OnSprintPowerupPicked,
	OnSprintPowerupStart,
	OnSprintPowerupOver,
	OnNewGame,
	OnGamePlaying,
	OnGameReviving,
	OnGamePaused,
	OnEndGame,
	OnControlChange,
	OnPathTrigger,
	OnEnemyAhead,
	OnCollectCoin,
	OnCollectPower,
	OnAddPowerUp,
	OnPowerUpEnded,
	OnAnimation,
	OnMenuMain,
	OnMenuStore,
	OnMenuLeader,
	OnIAPCoins,
	OnIAPHat,
	OnHatOwned,
	OnHatDataArrived,
	OnStorePurchase,
	OnPictureListUpdated,
	OnFacebookLogInFail,
	OnFacebookLogInSuccess,
	OnFacebookScoresUpdated,
	/// <summary>
	/// Its value, 36, equals the number of members above it only while it stays last.
	/// </summary>
	TotalNotifications
}
