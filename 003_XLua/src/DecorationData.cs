/*
 * Serializable save record for a decoration. SaveDataTemporarily flattens it into Pref as
 * "StarLevel|ConfigKey", and GetDataFromPref reads it back; subclasses add further |-separated
 * fields.
 */
using UnityEngine;
using static GameDataManager;
using System;

[Serializable]
public class DecorationData
{
    public string Pref = string.Empty;
    public string OldPref = string.Empty;
    public string ConfigKey = string.Empty;
    
    public int StarLevel = 0;

    public virtual void GetDataFromPref(string pref)
    {
        var prefList = pref.Split('|');
        StarLevel = int.Parse(prefList[0]);
        ConfigKey = prefList[1];
    }
    
    public virtual void SaveDataTemporarily()
    {
        Pref = string.Format("{0}|{1}", StarLevel, ConfigKey);
    }
}
