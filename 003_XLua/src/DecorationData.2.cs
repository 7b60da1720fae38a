using System;
using TORVILOR.DATA;
using TORVILOR.UTILS;
using ScriptableObjectData;

public class DecorationData {
    public string Pref { get; set; }
    public string OldPref { get; set; }
    public int StarLevel { get; set; }
    public string ConfigKey { get; set; }

    /// <summary>
    /// The pref is expected to look like "name_suffix"; everything after the last underscore is
    /// dropped. With no underscore, LastIndexOf gives -1 and Substring throws.
    /// </summary>
    public void GetDataFromPref(string pref) {

        // 只保留名字
        int lastIndex = pref.LastIndexOf("_");
        Pref = pref.Substring(0, lastIndex);

        // The stored value must have the form "old_star_key", for example "sofa_3_k12" giving
        // OldPref "sofa", StarLevel 3 and ConfigKey "k12". A missing underscore, too few parts or
        // a non-numeric star level throws.
        string metaData = DataManager.local.GetString(pref);
        OldPref = metaData.Substring(0, metaData.IndexOf("_"));
        metaData = metaData.Substring(metaData.IndexOf("_") + 1);

        var metaDataArray = Utility.SplitString(metaData, "_");

        StarLevel = Convert.ToInt32(metaDataArray[0]);
        ConfigKey = metaDataArray[1];
    }

    public void SaveDataTemporarily() {
        // ConfigKey must already be set, usually by GetDataFromPref, and must exist in the config
        // table.
        DecorationConfig decorationData = ConfigDataManager.decorationConfig[ConfigKey];

        // These flags are independent, so one decoration can trigger several of the saves below.
        if (decorationData.isMultiStarLevel)
            DecorationDataManager.SaveDecorationTemporarily(Pref, OldPref, StarLevel, ConfigKey);

        if (decorationData.hasSpecificAnimation)
            DecorationDataManager.SaveLateFXTemporarily(ConfigKey);

        if (decorationData.hasLateBackground) {
            // The background is saved under its own name but keeps this decoration's old pref,
            // star level and key.
            DecorationDataManager.SaveDecorationTemporarily(decorationData.backgroundName, OldPref, StarLevel, ConfigKey);
            DecorationDataManager.SaveLateBGTemporarily(ConfigKey);
        }

        if (decorationData.isMultiSkin)
            DecorationSkinConfigManager.SaveCurSkinTemporarily();
    }
}
