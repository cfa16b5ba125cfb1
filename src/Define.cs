/*
 * Declares the shared enums for team, player role, scale axis, game state, screen orientation and
 * game mode, plus a serializable pair of sprites that makes up a skin.
 */
using UnityEngine;

public enum Team
{
    None,
    Left,
    Right,
}

public enum Role
{
    GoalKeeper,
    Striker
}

[System.Serializable]
public struct Skin
{
    public Sprite body;
    public Sprite arm; //left
}

public enum ScaleType
{
    ScaleX,
    ScaleY,
    Both
}

public enum GameState
{
    None,   
    MainMenu,
    GamePlay,
    Goal,
    OutOfBound,
    Pause,
    GameOver
}
public enum ScreenType
{
    Landscape,
    Portrait        
}

public enum GameMode
{
    OnePlayer, // Versus AI
    TwoPlayer
}
