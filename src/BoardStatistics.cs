using System;
using UnityEngine;

/// <summary>
/// Class that controls all statistics of a board
/// </summary>
[Serializable]
public class BoardStatistics
{
    /// <summary>
    /// Total of boxs destroyed
    /// </summary>
    public int Box;
    /// <summary>
    /// Total gold found on board
    /// </summary>
    public int Gold;
    /// <summary>
    /// Total of ice destroyed
    /// </summary>
    public int Ice;
    /// <summary>
    /// Total of matchs on board
    /// </summary>
    public int Matchs;
    /// <summary>
    /// Total tokens on board
    /// </summary>
    public int Tokens;
    /// <summary>
    /// Total movements available on board
    /// </summary>
    public int Movements;
    /// <summary>
    /// Total score gained on board
    /// </summary>
    public int Score;
    /// <summary>
    /// Total coins gained on board
    /// </summary>
    public int Coins;
    /// <summary>
    /// Total stars gained on board
    /// </summary>
    public int Stars;
    /// <summary>
    /// Coin on animation, accounted to add to Coins when total is greater than 1
    /// </summary>
    public float CoinsAnimating;
    /// <summary>
    /// Total of shuffles on board
    /// </summary>
    public int Shuffle;
    /// <summary>
    /// Total of bombs on board
    /// </summary>
    public int Bomb;
    /// <summary>
    /// Total time played on board
    /// </summary>
    public float TimePlaying;
    /// <summary>
    /// Total movements left when board is completed. Used to shown on the board complete message
    /// </summary>
    public int MovementsLeftOnLevelCompleted;
    /// <summary>
    /// Total movements on board when its complete. Used to shown on the board complete message
    /// </summary>
    public int MovementsOnLevelCompleted;
    /// <summary>
    /// Bonus multiplier. Aways 1 when start the board. Can add times depending of the user combo.
    /// </summary>
    public float BonusMultiplier = 1f;
    /// <summary>
    /// Indicates that the user bought extra moves inside a board
    /// </summary>
    public bool BoughtExtraMoves;

    /// <summary>
    /// Runs only if the game is on cheatmode.
    /// Can be used to check some points
    /// </summary>
    public void Update()
    {
        // Test keys only act when cheat mode is on and a token is focused; otherwise nothing
        // happens. Z, X, C and V each spawn a different power-up from that token.
        if (Main.main.MainConfig.CheatMode && Board.board.TokenEmFoco)
        {
            if (Input.GetKeyDown(KeyCode.Z))
            {
                // The name is set before calling Mata so it is already in place when Mata runs.
                // The other keys follow the same order.
                Board.board.TokenEmFoco.SpawnAoMorrer = "PowerUp01";
                Board.board.TokenEmFoco.Mata(1f, true);
            }

            if (Input.GetKeyDown(KeyCode.X))
            {
                Board.board.TokenEmFoco.SpawnAoMorrer = "PowerUp03A";
                Board.board.TokenEmFoco.Mata(1f, true);
            }

            if (Input.GetKeyDown(KeyCode.C))
            {
                Board.board.TokenEmFoco.SpawnAoMorrer = "PowerUp03B";
                Board.board.TokenEmFoco.Mata(1f, true);
            }

            if (Input.GetKeyDown(KeyCode.V))
            {
                Board.board.TokenEmFoco.SpawnAoMorrer = "PowerUp04";
                Board.board.TokenEmFoco.Mata(1f, true);
            }
        }
    }

    /// <summary>
    /// Converts the statistics to excel
    /// </summary>
    /// <returns></returns>
    public string ToExcel()
    {
        // One comma-separated row: level, whole seconds played (83.9 becomes 83), moves at
        // completion, moves left, score, stars, coins, and True or False for challenge mode, e.g.
        // "12,83,20,5,15000,2,40,False". Values are not quoted. Level and GameMode are read from
        // the current board and player, not from this object.
        return string.Format("{0},{1},{2},{3},{4},{5},{6},{7}", 
                                            Board.board.Info.Level, 
                                            (int) TimePlaying, 
                                            MovementsOnLevelCompleted, 
                                            MovementsLeftOnLevelCompleted, 
                                            Score, 
                                            Stars, 
                                            Coins, 
                                            Main.main.player.SaveData.GameMode == GameMode.gmChallenge);
    }

    /// <summary>
    /// Adds the bonus multiplier and resets the tick count
    /// </summary>
    public void AddBonusMultiplier()
    {
        // Rises by one per call from its starting 1, e.g. 1, 2, 3, and the tick count goes back to
        // 0 on every step.
        BonusMultiplier++;
        Board.board.BonusMultiplierTickCount = 0;
    }
}
