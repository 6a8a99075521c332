/*
 * Adds scaled frame time to the saved play time whenever Update is called.
 */
using System;
using UnityEngine;

[Serializable]
public class Player
{
    public PlayerSaveData SaveData = new PlayerSaveData();

    public void Update()
    {
        SaveData.TimePlaying += Time.deltaTime;
    }
}
