/*
 * Serializable record of one level's number, played and completed flags, and stars.
 */
using UnityEngine;

[System.Serializable]
public class LevelInfo
{
    public int Level;
    public bool Played;
    public bool Completed;
    public int Stars;
}
