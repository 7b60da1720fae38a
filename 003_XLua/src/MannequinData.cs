/*
 * Save record for a mannequin decoration. It extends the movable-decoration record with stock
 * counts, two guest reach positions, a map from item type to decoration config key, a snapshot
 * path and a magnificence value. SaveDataTemporarily writes Pref in one of two |-separated
 * layouts: 11 fields when no decoration keys remain, or 14 fields otherwise. GetDataFromPref tells
 * the two apart by field count. The first seven fields match MovableDecorationData's layout, which
 * this parser repeats rather than calls.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using static GameDataManager;

[System.Serializable]
public class MannequinData : MovableDecorationData
{
    public int RemainedSuitCount;
    public int RemainedCoinCount;
    public Vector3 LeftGuestReachPos;
    public Vector3 RightGuestReachPos;
    /// <summary>
    /// Values are full config keys. The dictionary key is the item type parsed from each value's
    /// second colon-separated segment, so a round trip needs one value per item type.
    /// </summary>
    public Dictionary<EItemType, string> DecoConfigKeyDic = new Dictionary<EItemType, string>();
    
    public string SnapshotPath = "TemporaryPath";
    public int Magnificence;
    
    public const int MaxSuitCount = 10;
    
    public override void GetDataFromPref(string pref)
    {
        var prefList = pref.Split('|');
        StarLevel = int.Parse(prefList[0]);
        ConfigKey = prefList[1];
        // Vectors are stored as "(x, y, z)". The brackets are cut off and the parts split on
        // commas, so "(1.500000, 0.000000, 2.000000)" gives 1.5, 0 and 2; float.Parse accepts the
        // leading spaces.
        var loc = prefList[2].Trim().Substring(1, prefList[2].Length - 2).Split(',');
        LocalPosition = new Vector3(float.Parse(loc[0], CultureInfo.InvariantCulture), float.Parse(loc[1], CultureInfo.InvariantCulture), float.Parse(loc[2], CultureInfo.InvariantCulture));
        var left = prefList[3].Trim().Substring(1, prefList[3].Length - 2).Split(',');
        SpriteLeft = new Vector3(float.Parse(left[0], CultureInfo.InvariantCulture), float.Parse(left[1], CultureInfo.InvariantCulture), float.Parse(left[2], CultureInfo.InvariantCulture));
        var right = prefList[4].Trim().Substring(1, prefList[4].Length - 2).Split(',');
        SpriteRight = new Vector3(float.Parse(right[0], CultureInfo.InvariantCulture), float.Parse(right[1], CultureInfo.InvariantCulture), float.Parse(right[2], CultureInfo.InvariantCulture));
        IndicationTop = float.Parse(prefList[5], CultureInfo.InvariantCulture);
        IndicationBottom = float.Parse(prefList[6], CultureInfo.InvariantCulture);
        RemainedSuitCount = int.Parse(prefList[7]);
        RemainedCoinCount = int.Parse(prefList[8]);
        var leftReachPos = prefList[9].Trim().Substring(1, prefList[9].Length - 2).Split(',');
        LeftGuestReachPos = new Vector3(float.Parse(leftReachPos[0], CultureInfo.InvariantCulture), float.Parse(leftReachPos[1], CultureInfo.InvariantCulture), float.Parse(leftReachPos[2], CultureInfo.InvariantCulture));
        var rightReachPos = prefList[10].Trim().Substring(1, prefList[10].Length - 2).Split(',');  
        RightGuestReachPos = new Vector3(float.Parse(rightReachPos[0], CultureInfo.InvariantCulture), float.Parse(rightReachPos[1], CultureInfo.InvariantCulture), float.Parse(rightReachPos[2], CultureInfo.InvariantCulture));
 
        // Clearing first makes a reload replace the map instead of merging into it. With only 11
        // fields the map stays empty, and SnapshotPath and Magnificence keep their current values.
        DecoConfigKeyDic.Clear();
        if (prefList.Length > 11)
        {
            var decoConfigKeyList = prefList[11].Split(',').ToList();
            for (int i = 0; i < decoConfigKeyList.Count; i++)
            {
                // A second entry with the same item type makes Add throw.
                DecoConfigKeyDic.Add(GameDataManager.Instance.GetEItemTypeByString(decoConfigKeyList[i].Split(':')[1]),
                    decoConfigKeyList[i]);
            }

            SnapshotPath = prefList[12];
            Magnificence = int.Parse(prefList[13]);
        }
    }
    
    /// <summary>
    /// Joins the non-empty values with commas and drops the trailing comma, so {A, empty, B} gives
    /// "A,B". An empty or all-empty map gives an empty string.
    /// </summary>
    private string ConvertDicToPref(Dictionary<EItemType, string> dic)
    {
        StringBuilder builder = new StringBuilder();
        foreach (var item in dic)
        {
            if (!string.IsNullOrEmpty(item.Value))
            {
                builder.Append(item.Value);
                builder.Append(",");
            }
        }
        if (builder.Length >= 1)
        {
            builder.Remove(builder.Length - 1,1);
        }
        return builder.ToString();
    }
    
    public override void SaveDataTemporarily()
    {
        // Keys are copied to a list first, because removing from the dictionary while enumerating
        // it would throw. Empty values are pruned so they are not written.
        var keys = DecoConfigKeyDic.Keys.ToList();
        for (int i = 0; i < keys.Count; i++)
        {
            if (string.IsNullOrEmpty(DecoConfigKeyDic[keys[i]]))
            {
                DecoConfigKeyDic.Remove(keys[i]);
            }
        }

        // Long layout: fields 11 to 13 hold the comma-joined keys, SnapshotPath and Magnificence,
        // which GetDataFromPref reads only when more than 11 fields exist.
        if (DecoConfigKeyDic.Count > 0)
        {
            Pref = string.Format("{0}|{1}", StarLevel, ConfigKey) + "|" 
                                                                 + LocalPosition.ToString("F6") + "|" 
                                                                 + SpriteLeft.ToString("F6") + "|" 
                                                                 + SpriteRight.ToString("F6")
                                                                 + string.Format(CultureInfo.InvariantCulture, "|{0}", IndicationTop) 
                                                                 + string.Format(CultureInfo.InvariantCulture, "|{0}", IndicationBottom) 
                                                                 + string.Format("|{0}", RemainedSuitCount)
                                                                 + string.Format("|{0}", RemainedCoinCount)
                                                                 + "|" + LeftGuestReachPos.ToString("F6")
                                                                 + "|" + RightGuestReachPos.ToString("F6")
                                                                 + "|" + ConvertDicToPref(DecoConfigKeyDic)
                                                                 + "|" + SnapshotPath
                                                                 + string.Format("|{0}", Magnificence);
                                                                 
            return;
        }

        // Short layout with no decoration keys, in which SnapshotPath and Magnificence are not
        // saved.
        Pref = string.Format("{0}|{1}", StarLevel, ConfigKey) + "|" 
                                                              + LocalPosition.ToString("F6") + "|" 
                                                              + SpriteLeft.ToString("F6") + "|" 
                                                              + SpriteRight.ToString("F6")
                                                              + string.Format(CultureInfo.InvariantCulture, "|{0}", IndicationTop) 
                                                              + string.Format(CultureInfo.InvariantCulture, "|{0}", IndicationBottom)
                                                              + string.Format("|{0}", RemainedSuitCount)
                                                              + string.Format("|{0}", RemainedCoinCount)
                                                              + "|" + LeftGuestReachPos.ToString("F6")
                                                              + "|" + RightGuestReachPos.ToString("F6");    
    }
}
