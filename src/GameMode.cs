/*
 * Two play modes, with explicit numbers that fix their serialized values.
 */
using UnityEngine;

[System.Serializable]
public enum GameMode
{
    gmRelaxed = 0,
    gmChallenge = 1
}
