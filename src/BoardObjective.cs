using System;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Used to control a board objective. 
/// </summary>
[Serializable]
public class BoardObjective
{
    /// <summary>
    /// The level objective of this board objective
    /// </summary>
    [JsonIgnore]
    public LevelObjective LevelObjective;
    /// <summary>
    /// The total to be destroyed
    /// </summary>
    public int Qtde;
    /// <summary>
    /// The total destroyed already
    /// </summary>
    [JsonIgnore]
    public int QtdeCompleted;
    /// <summary>
    /// The gold value to the destruction of these token
    /// </summary>
    [JsonIgnore]
    public int GoldValue;

    /// <summary>
    /// Sprite used on HUD and small notifications for point out the objective need
    /// </summary>
    public string spriteId = string.Empty;

    /// <summary>
    /// Only GoldValue is set here. LevelObjective starts null, so a new objective reports
    /// Completed() and not ExistsAndNotCompleted().
    /// </summary>
    public BoardObjective(int _gold)
    {
        GoldValue = _gold;
    }

    /// <summary>
    /// Get the sprite
    /// </summary>
    /// <returns></returns>
    public Sprite GetSprite()
    {
        return Board.board.getTokenSprite(spriteId); 
    }

    /// <summary>
    /// Reset the sprite and the quantity destroyed of this objective
    /// </summary>
    public void Clear()
    {
        // LevelObjective and GoldValue are kept.
        spriteId = string.Empty;
        Qtde = 0;
        QtdeCompleted = 0;
    }

    /// <summary>
    /// Check if the objective exists and its not completed
    /// </summary>
    /// <returns></returns>
    public bool ExistsAndNotCompleted()
    {
        // A Qtde of 0 or less counts as absent, so such an objective is never pending.
        return LevelObjective && Qtde > 0 && QtdeCompleted < Qtde;
    }

    /// <summary>
    /// Check if the objective is completed
    /// </summary>
    /// <returns></returns>
    public bool Completed()
    {
        // Going past Qtde still counts as done.
        return LevelObjective == null || QtdeCompleted >= Qtde;
    }

    /// <summary>
    /// Returns the total gold of this objective
    /// </summary>
    /// <returns></returns>
    public int Gold()
    {
        // E.g. Qtde 10 with GoldValue 2 gives 20.
        return Qtde * GoldValue;
    }
}
