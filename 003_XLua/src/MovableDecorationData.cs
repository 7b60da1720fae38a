/*
 * Save record for a decoration that has a position. It adds a local position, left and right
 * sprite points, and top and bottom indication values to the base record. Pref has seven
 * |-separated fields: StarLevel|ConfigKey|position|left|right|top|bottom. Vectors are written as
 * "(x, y, z)" to six decimals, and floats use the invariant culture.
 */
using System;
using System.Globalization;
using UnityEngine;

[Serializable]
public class MovableDecorationData : DecorationData
{
    public Vector3 LocalPosition = Vector3.zero;
    public Vector3 SpriteLeft = Vector3.zero;
    public Vector3 SpriteRight = Vector3.zero;
    
    public float IndicationTop;
    public float IndicationBottom;

    public override void GetDataFromPref(string pref)
    {
        var prefList = pref.Split('|');
        StarLevel = int.Parse(prefList[0]);
        ConfigKey = prefList[1];
        // Trim and Substring drop the brackets of "(x, y, z)", and the three parts are parsed with
        // the invariant culture, which allows leading spaces. A missing or malformed field throws.
        var loc = prefList[2].Trim().Substring(1, prefList[2].Length - 2).Split(',');
        LocalPosition = new Vector3(float.Parse(loc[0], CultureInfo.InvariantCulture), float.Parse(loc[1], CultureInfo.InvariantCulture), float.Parse(loc[2], CultureInfo.InvariantCulture));
        var left = prefList[3].Trim().Substring(1, prefList[3].Length - 2).Split(',');
        SpriteLeft = new Vector3(float.Parse(left[0], CultureInfo.InvariantCulture), float.Parse(left[1], CultureInfo.InvariantCulture), float.Parse(left[2], CultureInfo.InvariantCulture));
        var right = prefList[4].Trim().Substring(1, prefList[4].Length - 2).Split(',');
        SpriteRight = new Vector3(float.Parse(right[0], CultureInfo.InvariantCulture), float.Parse(right[1], CultureInfo.InvariantCulture), float.Parse(right[2], CultureInfo.InvariantCulture));
        IndicationTop = float.Parse(prefList[5], CultureInfo.InvariantCulture);
        IndicationBottom = float.Parse(prefList[6], CultureInfo.InvariantCulture);
    }
    
    public override void SaveDataTemporarily()
    {
        // The field order here has to stay in step with GetDataFromPref and with MannequinData,
        // which reads these seven fields first.
        Pref = string.Format("{0}|{1}", StarLevel, ConfigKey) + "|" 
                                                              + LocalPosition.ToString("F6") + "|" 
                                                              + SpriteLeft.ToString("F6") + "|" 
                                                              + SpriteRight.ToString("F6")
                                                              + string.Format(CultureInfo.InvariantCulture, "|{0}", IndicationTop) 
                                                              + string.Format(CultureInfo.InvariantCulture, "|{0}", IndicationBottom);
    }
}
