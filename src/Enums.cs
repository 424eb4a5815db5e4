// FollowCam2D follows while the state is before Reviving (Intro, Playing, FAR), so the order matters.
public enum GameState { Intro, Playing, FAR, Reviving, Paused, GameEnding, MenuMain, MenuStore, MenuLeader }

public enum EndGameState { Menu, Replay, Shop, Exit }

public enum HUDTipType { Jump, HighJump, DoubleJump, DashDown }

// Values index per-language arrays (fonts, texts, tips).
public enum Language { English, Arabic }

// Values index LevelSkinSwitcher.paralexSets.
public enum LevelSkin { Default, Moon }

public enum ModuleRanks { Easy, Medium, Hard }

public enum EnemyKind { Snake, Beetle, Hedgehog, Flyer }
