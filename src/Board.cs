using System;
using UnityEngine;

/// <summary>
/// The board in play: its info, statistics, focused token and token sprites.
/// </summary>
public class Board : MonoBehaviour
{
    public static Board board;
    public BoardInfo Info;
    public BoardStatistics Statistics;
    public Token TokenEmFoco;
    public float BonusMultiplierTickCount;
    public Sprite[] TokenSprites = new Sprite[0];

    private void Awake()
    {
        board = this;
    }

    private void Update()
    {
        Statistics.Update();
    }

    /// <summary>
    /// Returns the sprite with this name, or null when there is none.
    /// </summary>
    public Sprite getTokenSprite(string _id)
    {
        return Array.Find(TokenSprites, s => s.name == _id);
    }
}
