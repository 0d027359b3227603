/*
 * Static state shared across scenes: game state, damage, headshot flag, counters and level
 * indices.
 */
using UnityEngine;

public static class GlobalScripts
{
    public enum GameState { GameReady, GamePlaying }

    public static GameState gameState;

    public static float damage_player;

    public static bool HeadShot;

    public static int DimndCount = 0;

    /// <summary>
    /// Index of the level being played; the mission and objective controllers use it to pick
    /// per-level arrays, counts and text.
    /// </summary>
    public static int CurrLevelIndex;

    public static int LevelIndex0;

    public static int LevelIndex1;

    public static int LevelIndex2;

    public static int LevelIndex3;

    public static int LevelIndex4;

    public static int mainmenu_checkbt = 0;


    public static bool currIndex;
}
