/*
 * Holds the game's current and previous GameState, which notifications change: each listener maps
 * one notification type to one state and passes it to SetState. Start forces MenuMain once after
 * enabling. Other components read CurrentState, including an ordered comparison against Reviving,
 * so the order of the GameState values matters.
 */
using UnityEngine;

public class ManagerState : MonoBehaviour
{
    public static ManagerState instance;

    public GameState currentState;
    public GameState previousState;

    public GameState CurrentState
    {
        get
        {
            return this.currentState;
        }
    }

    #region MonoBehaviour
    /// <summary>
    /// The first enabled instance becomes the static instance. Each listener added here is removed
    /// in OnDisable, so a disabled manager stops changing state.
    /// </summary>
    void OnEnable()
    {
        if (instance == null)
        {
            instance = this;
        }
        
        NotificationCenter.defaultCenter.addListener(OnNewGame, NotificationType.OnNewGame);
        NotificationCenter.defaultCenter.addListener(OnGamePaused, NotificationType.OnGamePaused);
        NotificationCenter.defaultCenter.addListener(OnGamePlaying, NotificationType.OnGamePlaying);
        NotificationCenter.defaultCenter.addListener(OnPlayerDead, NotificationType.OnPlayerDead);
        NotificationCenter.defaultCenter.addListener(OnGameReviving, NotificationType.OnGameReviving);
        NotificationCenter.defaultCenter.addListener(OnPlayerReviveFail, NotificationType.OnPlayerReviveFail);
        
        NotificationCenter.defaultCenter.addListener(OnMenuMain, NotificationType.OnMenuMain);
        NotificationCenter.defaultCenter.addListener(OnMenuStore, NotificationType.OnMenuStore);
        NotificationCenter.defaultCenter.addListener(OnMenuLeader, NotificationType.OnMenuLeader);
    }

    void OnDisable()
    {
        NotificationCenter.defaultCenter.removeListener(OnNewGame, NotificationType.OnNewGame);
        NotificationCenter.defaultCenter.removeListener(OnGamePaused, NotificationType.OnGamePaused);
        NotificationCenter.defaultCenter.removeListener(OnGamePlaying, NotificationType.OnGamePlaying);
        NotificationCenter.defaultCenter.removeListener(OnPlayerDead, NotificationType.OnPlayerDead);
        NotificationCenter.defaultCenter.removeListener(OnGameReviving, NotificationType.OnGameReviving);
        NotificationCenter.defaultCenter.removeListener(OnPlayerReviveFail, NotificationType.OnPlayerReviveFail);
        
        NotificationCenter.defaultCenter.removeListener(OnMenuMain, NotificationType.OnMenuMain);
        NotificationCenter.defaultCenter.removeListener(OnMenuStore, NotificationType.OnMenuStore);
        NotificationCenter.defaultCenter.removeListener(OnMenuLeader, NotificationType.OnMenuLeader);
    }
    #endregion

    #region Notification Callbacks
    void OnGameReviving(Notification note)
    {
        SetState(GameState.Reviving);
    }

    /// <summary>
    /// Player death leaves the state unchanged. The move to GameEnding happens only on
    /// OnPlayerReviveFail.
    /// </summary>
    void OnPlayerDead(Notification note)
    {
    
    }

    void OnPlayerReviveFail(Notification note)
    {
        SetState(GameState.GameEnding);
    }

    void OnNewGame(Notification note)
    {
        SetState(GameState.Intro);
    }

    void OnGamePaused(Notification note)
    {
        SetState(GameState.Paused);
    }

    void OnGamePlaying(Notification note)
    {
        SetState(GameState.Playing);
    }

    void OnMenuMain(Notification note)
    {
        SetState(GameState.MenuMain);
    }

    void OnMenuStore(Notification note)
    {
        SetState(GameState.MenuStore);
    }

    void OnMenuLeader(Notification note)
    {
        SetState(GameState.MenuLeader);
    }
    #endregion

    #region Class Specific

    /// <summary>
    /// Copies current into previous before overwriting it, so previous holds the state from just
    /// before this call, even when the new state equals the old one.
    /// </summary>
    void SetState(GameState newState)
    {
        previousState = currentState;
        currentState = newState;
    }

    #endregion

    void Start()
    {
        // Start runs after OnEnable, so a notification handled before Start is overwritten here
        // with MenuMain, and previous keeps that notification's state.
        previousState = currentState;
        currentState = GameState.MenuMain;
    }

    void Update()
    {

    }

}
