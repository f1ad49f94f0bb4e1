// modes of the level: playing, or paused with enemies still
public enum GameMode {GAMEPLAY,PAUSE};
