/*
 * Holds saved progress: ad removal, coins, level and per-player lock flags, in a serializable
 * object reachable through a static Instance.
 */
using System;
using System.Security.Cryptography;
using UnityEngine;

[System.Serializable]
public class SaveData
{
    public static SaveData Instance;
    public bool RemoveAds;
    public int Coins;
    public int Level = 1;
    /// <summary>
    /// Index 0 starts unlocked and the other four locked.
    /// </summary>
    public bool[] PlayersLocked = { false, true, true, true, true };

    public string hashOfSaveData;

    public SaveData() { }
    public SaveData(bool ads, int levels, int coins, bool[] playersLocked)
    {
        RemoveAds = ads;
        Level = levels;
        Coins = coins;
        // Stores the caller's array reference, not a copy.
        PlayersLocked = playersLocked;
    }
}
