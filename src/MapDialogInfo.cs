/*
 * Holds one map dialog entry: a tag, a character number, and optional item names plus a second
 * character number, all set once through the constructor.
 */
using UnityEngine;


public class MapDialogInfo {

    public string Tag;
    public int Char;
    public int CharAfterReceiveItem;

    public string FoundItemToChar;
    public string FoundItemToBook;
    public string UnlockItem;

    /// <summary>
    /// Optional arguments default to empty strings and -1.
    /// </summary>
    public MapDialogInfo(string _Tag, int _Char, string _FoundItemToChar = "", string _FoundItemToBook = "", string _UnlockItem = "", int _CharAfterReceiveItem = -1)
    {
        Tag = _Tag;
        Char = _Char;
        CharAfterReceiveItem = _CharAfterReceiveItem;
        FoundItemToChar = _FoundItemToChar;
        FoundItemToBook = _FoundItemToBook;
        UnlockItem = _UnlockItem;
    }
}
