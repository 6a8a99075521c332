/*
 * Serializable save entry for one power-up's unlock flag, tokens and level, which starts at 1.
 */
using UnityEngine;

[System.Serializable]
public class PowerUpSave
{
    public LevelPowerUps PowerUp;
    public bool Unlocked;
    public int Tokens;
    public int Level = 1;
}
