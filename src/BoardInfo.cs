using System;
using System.Collections.Generic;

/// <summary>
/// Used to controll all board info and structure
/// </summary>
[Serializable]
public class BoardInfo
{
    /// <summary>
    /// Tokens available for this board to use.
    /// It determines how many tokens there are and what powerups are created.
    /// Can contain any name about the tokens that exists
    /// </summary>
    public List<string> AvailableTokens;
    /// <summary>
    /// Indicates the board bg type
    /// </summary>
    public int Background = 1;
    /// <summary>
    /// Indicates the level offset x
    /// </summary>
    public int Offsetx;
    /// <summary>
    /// Indicates the level offset y
    /// </summary>
    public int Offsety;
    public int TabHeight;
    public int TabWidth;
    /// <summary>
    /// Total of columns of the board
    /// </summary>
    public int TotalColunas;
    /// <summary>
    /// Total of lines of the board
    /// </summary>
    public int TotalLinhas;
    /// <summary>
    /// Total of tokens available for the user to use as movements
    /// </summary>
    public int TotalMovimentos;
    /// <summary>
    /// The level value
    /// </summary>
    public int Level = -1;
    /// <summary>
    /// Total of spider on the board
    /// </summary>
    public int Spiders;
    /// <summary>
    /// The gold value of the board
    /// </summary>
    public int TotalGold;
    /// <summary>
    /// The move limit this board has
    /// </summary>
    public int MovementsLimit = 100;
    /// <summary>
    /// The gold value of the level
    /// </summary>
    public int LevelGold = 250;
    /// <summary>
    /// Total of movements a spider will take over the board
    /// </summary>
    public int SpidersMovements = 5;
    /// <summary>
    /// Total of metal tokens
    /// </summary>
    public int TotalMetal;
    /// <summary>
    /// Total of webs in any token over the board
    /// </summary>
    public int TotalWeb;
    /// <summary>
    /// Total of gates in any token over the board
    /// </summary>
    public int TotalGate;
    /// <summary>
    /// Total of imps on the board
    /// </summary>
    public int TotalImp;
    /// <summary>
    /// Total of rocks on the board
    /// </summary>
    public int TotalRock;
    /// <summary>
    /// Total score to earn 1 star
    /// </summary>
    public int Star1Score;
    /// <summary>
    /// Total score to earn 2 star
    /// </summary>
    public int Star2Score;
    /// <summary>
    /// Total score to earn 3 star
    /// </summary>
    public int Star3Score;
    /// <summary>
    /// Indicates the max level items
    /// </summary>
    public int MaxLevelItems = 4;
    /// <summary>
    /// Total level items on the board
    /// </summary>
    public int TotalLevelItems;
    /// <summary>
    /// Total objectives on the board that does not require a level item to destroy
    /// </summary>
    public int TotalObjectivesNoLevelItem;
    /// <summary>
    /// Indicates the the scores will be auto calculated
    /// </summary>
    public bool AutoCalculateScore = true;

    /// <summary>
    /// Called to calculate the start, 2 and 3 stars scores
    /// </summary>
    public void CalculateScore()
    {
        // 5000 points per level item plus 5000 per objective without one. E.g. 2 items and 1
        // objective give 15000. With both counts 0 every threshold is 0.
        Star1Score = TotalLevelItems * 5000 + TotalObjectivesNoLevelItem * 5000;
        // The 2 and 3 star thresholds are 1.3 and 1.5 times Star1Score, rounded to the nearest
        // integer: 15000 gives 19500 and 22500, so they stay ascending while Star1Score is
        // positive. This method always overwrites all three, whatever AutoCalculateScore holds.
        Star2Score = (int)Math.Round(Star1Score * 1.3f);
        Star3Score = (int)Math.Round(Star1Score * 1.5f);
    }
}
