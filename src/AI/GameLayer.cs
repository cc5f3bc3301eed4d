using UnityEngine;

/// <summary>
/// The physics layers the battle uses: 0 (Default), 14 and 15 are ground, 7 walls and obstacles, 8 heroes, 9 monsters.
/// </summary>
public static class GameLayer
{
    public const int Ground = 0, Wall = 7, Hero = 8, Monster = 9, GroundHigh = 14, GroundLow = 15;

    public static LayerMask WalkLayer = (1 << Ground) | (1 << GroundHigh) | (1 << GroundLow);
    public static LayerMask NpcWalkLayer = WalkLayer;
    public static LayerMask m_GetPosMask = WalkLayer;
    public static LayerMask BulletCheckFloor = WalkLayer;
    public static LayerMask mMovePhysicsLayer = WalkLayer | (1 << Wall);
    public static LayerMask checkwallLayer = 1 << Wall;
    public static LayerMask m_FindItemMask = 1 << Wall;
    public static LayerMask m_AIObstacleLayer = 1 << Wall;
    public static LayerMask m_AIObstacleEqsLayer = (1 << Wall) | (1 << Hero) | (1 << Monster);
    public static LayerMask m_AiDamageLayer = (1 << Hero) | (1 << Monster);

    /// <summary>
    /// Names the layers once at start.
    /// </summary>
    public static void Inst()
    {
        LayerMask.layerNames[Wall] = "Wall";
        LayerMask.layerNames[Hero] = "Hero";
        LayerMask.layerNames[Monster] = "Monster";
        LayerMask.layerNames[GroundHigh] = "GroundHigh";
        LayerMask.layerNames[GroundLow] = "GroundLow";
    }
}
