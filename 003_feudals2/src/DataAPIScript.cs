/*
 * Thin typed layer over PlayerPrefs: every save is flushed at once with PlayerPrefs.Save, and
 * booleans are stored as ints.
 */
using UnityEngine;

// The game's key/value storage on the device, kept in PlayerPrefs (booleans as 0/1)
public class DataAPIScript
{
    public bool HasKey(string key) { return PlayerPrefs.HasKey(key); }

    public int GetDataI(string key) { return PlayerPrefs.GetInt(key, 0); }

    public string GetDataS(string key) { return PlayerPrefs.GetString(key, string.Empty); }

    /// <summary>
    /// A missing key reads as false, and any nonzero int, not just 1, reads as true.
    /// </summary>
    public bool GetDataB(string key) { return PlayerPrefs.GetInt(key, 0) != 0; }

    public void SaveData(string key, int value) { PlayerPrefs.SetInt(key, value); PlayerPrefs.Save(); }

    public void SaveData(string key, string value) { PlayerPrefs.SetString(key, value); PlayerPrefs.Save(); }

    public void SaveData(string key, bool value) { SaveData(key, value ? 1 : 0); }
}
