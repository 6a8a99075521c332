using System;
using System.Collections.Generic;
using Newtonsoft.Json;

/// <summary>
/// Used to controll level items
/// </summary>
[Serializable]
public class BoardLevelItem
{
    public string Item;
    public int Qtde;
    [JsonIgnore]
    public LevelObjective LevelObjective;
    [JsonIgnore]
    public int QtdeCompleted;
    public BoardLevelItem()
    { }
}

/// <summary>
/// Class used to control the items of the board, 
/// this categorization is used by the board controller in tasks, like 
/// checking if the item destroyed is completing some level objective
/// </summary>
[Serializable]
public class BoardLevelItems
{
    /// <summary>
    /// Level Items list
    /// </summary>
    public List<BoardLevelItem> Items = new List<BoardLevelItem>();

    public BoardLevelItems()
    {
        
    }

    /// <summary>
    /// Returns the item if it exists, if not, returns a new instance of the item
    /// </summary>
    /// <param name="_ItemName"></param>
    /// <returns></returns>
    public BoardLevelItem GetItem(string _ItemName)
    {
        // Exact, case-sensitive match on Item, and the first match wins.
        foreach (BoardLevelItem Item in Items)
            if (Item.Item == _ItemName)
                return Item;
        
        // Unknown names are added, so lookups grow the list. A new item has Qtde 0 and never
        // blocks Completed().
        BoardLevelItem lvItem = new BoardLevelItem();
        lvItem.Item = _ItemName;
        Items.Add(lvItem);

        return lvItem;
    }

    /// <summary>
    /// Check if all level itens are completed
    /// </summary>
    /// <returns></returns>
    public bool Completed()
    {
        // An empty list counts as completed. LevelObjective is not checked, only the counts.
        foreach (BoardLevelItem Item in Items)
        {
            if(Item.QtdeCompleted < Item.Qtde)
                return false;
        }

        return true;
    }
}
