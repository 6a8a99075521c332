/*
 * Plain serializable record of the player's saved state, with an empty default name.
 */
using System;

[Serializable]
public class PlayerSaveData
{
    public string Name = string.Empty;
    public int Coin;
    public GameMode GameMode;
    public float TimePlaying;
}
