/*
 * Serializable data record holding a level number, an ingredient string and a Qtde value.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelItemImport {
    public int Level;
    public int Qtde;
    public string Ingredient;

    /// <summary>
    /// Arguments come in the order level, ingredient, Qtde, which differs from the field
    /// declaration order.
    /// </summary>
    public LevelItemImport(int _Level, string _Ingredient, int _Qtde) {
        Level = _Level;
        Ingredient = _Ingredient;
        Qtde = _Qtde;
    }
}
