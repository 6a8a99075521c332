using System;
using DG.Tweening;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// Members take implicit values from 0, so GoldenTile is 0 and Metal is 10; Metal is 2 in
/// EditorOperation, so casting between the enums does not match names.
/// </summary>
public enum BoardObjectiveType
{
    GoldenTile,
    Token1,
    Token2,
    Token3,
    Token4,
    Token5, Gate, Web, Rock, Imp, Metal
}

public enum BoardStatus
{
    bsEditing,
    bsShowing,
    bsPlaying,
    bsCompletedWaitFinish,
    bsCompleted,
    bsNotCompleted
}

public enum EditorOperation
{
    CreateTab,
    Gold,
    Metal,
    Web,
    Rock,
    Ice,
    NoSpawn,
    EmptyAtStart,
    Imp,
    LevelItem,
    /// <summary>
    /// Values continue from LevelItem's 9, so Gate is 10 and PowerUp4 is 14.
    /// </summary>
    Gate, PowerUp1, PowerUp3a, PowerUp3b, PowerUp4
}
