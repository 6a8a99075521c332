/*
 * Holds one BoardObjective per objective kind (five token slots, gold tile, gate, web, rock, imp
 * and metal) and gives each a gold value per unit. Start assigns the same gold values as the
 * constructor. Completed combines every slot's own check into one answer for the board.
 */
using System;

/// <summary>
/// Used to controll level objectives. 
/// </summary>
[Serializable]
public class BoardObjectives
{
    public BoardObjective GoldTile;
    public BoardObjective Token1;
    public BoardObjective Token2;
    public BoardObjective Token3;
    public BoardObjective Token4;
    public BoardObjective Token5;
    public BoardObjective Gate; 
    public BoardObjective Web;
    public BoardObjective Rock;
    public BoardObjective Imp;
    public BoardObjective Metal;

    public BoardObjectives()
    {
        Token1 = new BoardObjective(1);
        Token2 = new BoardObjective(1);
        Token3 = new BoardObjective(1);
        Token4 = new BoardObjective(1);
        Token5 = new BoardObjective(1);
        // Gold tiles are worth 2 per unit and all other kinds 1, so a Qtde of 10 yields Gold() 20
        // here and 10 elsewhere.
        GoldTile = new BoardObjective(2);
        Gate = new BoardObjective(1);
        Web = new BoardObjective(1);
        Rock = new BoardObjective(1);
        Imp = new BoardObjective(1);
        Metal = new BoardObjective(1);
    }

    public void Start()
    {
        Token1.GoldValue = 1;
        Token2.GoldValue = 1;
        Token3.GoldValue = 1;
        Token4.GoldValue = 1;
        Token5.GoldValue = 1;
        GoldTile.GoldValue = 2;
        Gate.GoldValue = 1;
        Web.GoldValue = 1;
        Rock.GoldValue = 1;
        Imp.GoldValue = 1;
        Metal.GoldValue = 1;
    }

    public void Clear()
    {
    }

    /// <summary>
    /// Check if all level objectives are completed
    /// </summary>
    /// <returns></returns>
    public bool Completed()
    {
        // A slot without a LevelObjective counts as done. A board using only Token2 with Qtde 3
        // therefore completes once Token2.QtdeCompleted reaches 3.
        return GoldTile.Completed() &&
                Token1.Completed() &&
                Token2.Completed() &&
                Token3.Completed() &&
                Token4.Completed() &&
                Token5.Completed() &&
                Gate.Completed() &&
                Web.Completed() &&
                Rock.Completed() &&
                Imp.Completed() &&
                Metal.Completed();
    }
}
