/*
 * A lazily created singleton that keeps the room's decoration records, coins and story flags,
 * stored in PlayerPrefs under keys prefixed with the game name. The first access to Instance runs
 * InitGameData. It loads, or seeds with defaults, one '#'-separated string per decoration type and
 * fills DecorationDataDic, keyed by each record's pref string. While IsDecorating is true,
 * AddMovableDecoration and RemoveMovableDecoration change those dictionaries and log the changes
 * in the two temporary lists. SaveDecorationData re-keys records whose Pref has changed, writes
 * them back and clears the lists. The flag and Coin properties read PlayerPrefs on every get and
 * write it on every set.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System;
using System.Text;
using TORVILOR;

public class GameDataManager
{
    /// <summary>
    /// Both coin callbacks receive the same delta, computed in the Coin setter from the cached coin
    /// field.
    /// </summary>
    public Action<int> OnPreCoinValueChange;
    public Action<int> OnAfterCoinValueChange;
    public Action<string> CallLuaPlaySoundEffect;

    /// <summary>
    /// The bound uses '&gt;', so Overflow itself is accepted: 5 returns Overflow, while 6 or -1
    /// return None.
    /// </summary>
    public EDecorationType CastNumberToEDecorationType(int number)
    {
        if (number < 0 || number > (int) EDecorationType.Overflow)
        {
            return EDecorationType.None;
        }
        return (EDecorationType)number;
    }

    public int CastEDecorationTypeToNumber(EDecorationType type)
    {
        return (int) type;
    }

    /// <summary>
    /// Only names 1 to Overflow-1 are compared, case-sensitively, so "None", "Overflow", an unknown
    /// string or null all give None.
    /// </summary>
    public EDecorationType GetEDecorationTypeByString(string str)
    {
        for (var i = 1; i < (int) EDecorationType.Overflow; i++)
        {
            if (str == ((EDecorationType)i).ToString())
            {
                return (EDecorationType)i;
            }
        }
        return EDecorationType.None;
    }

    /// <summary>
    /// As with decorations, 12 returns Overflow and 13 returns None.
    /// </summary>
    public EItemType CastNumberToEItemType(int number)
    {
        if (number < 0 || number > (int) EItemType.Overflow)
        {
            return EItemType.None;
        }
        return (EItemType)number;
    }

    public int CastEItemTypeToNumber(EItemType type)
    {
        return (int) type;
    }

    public EItemType GetEItemTypeByString(string str)
    {
        for (var i = 1; i < (int) EItemType.Overflow; i++)
        {
            if (str == ((EItemType)i).ToString())
            {
                return (EItemType)i;
            }
        }
        return EItemType.None;
    }

    #region Data

    public bool
        IsDecorating; // true 说明已经进入装饰界面，这时候添加装饰需要纳入管理。  flase 说明还未进入装饰界面，操作可以视为是临时添加的。

    /// <summary>
    /// Outer key is the type; the inner key is the record's OldPref, which is its pref string as
    /// loaded or last saved. InitGameData adds an entry for every type from 1 to Overflow-1, and
    /// the add, remove and save methods index it directly, so they need InitGameData to have run.
    /// </summary>
    public Dictionary<EDecorationType, Dictionary<string, DecorationData>> DecorationDataDic =
        new Dictionary<EDecorationType, Dictionary<string, DecorationData>>();

    /// <summary>
    /// Records added since the last save or clear; RemoveMovableDecoration uses this list to undo
    /// an addition instead of logging a removal.
    /// </summary>
    public List<MovableDecorationData>
        TemporaryAddMovableDecorationDataList = new List<MovableDecorationData>();

    public List<MovableDecorationData>
        TemporaryRemoveMovableDecorationDataList = new List<MovableDecorationData>();

    public List<MannequinData> MannequinDataList = new List<MannequinData>();

    private MannequinData curSelectedMannequinData;

    /// <summary>
    /// Magnificence thresholds for CalculateGetCoin; the coin array below must hold one more
    /// element than this one, because the last element is read for values at or above the highest
    /// threshold.
    /// </summary>
    public int[] MagnificenceSeparatrixes = { 400, 800 };

    public int[] EachMagnificenceRegionCanGetCoinNumbers = { 1, 2, 3 };

    /// <summary>
    /// The default mannequin created here on a null field is not added to MannequinDataList or
    /// DecorationDataDic.
    /// </summary>
    public MannequinData CurSelectedMannequinData
    {
        get
        {
            if (curSelectedMannequinData == null)
            {
                curSelectedMannequinData = new MannequinData();
                curSelectedMannequinData.ConfigKey = "P001:Mannequin:001";
            }
            return curSelectedMannequinData;
        }
        set
        {
            curSelectedMannequinData = value;
        }
    }

    private string selectedStoryGuestKey;
    public string SelectedStoryGuestKey
    {
        get
        {
            // The getter reads PlayerPrefs every time, so the field is only a cache of the last
            // read or write; a missing key gives "".
            selectedStoryGuestKey = PlayerPrefs.GetString(SettingReader.ScriptableObject.GameName + ":SelectedStoryGuestKey", "");
            return selectedStoryGuestKey;
        }
        set
        {
            selectedStoryGuestKey = value;
            PlayerPrefs.SetString(SettingReader.ScriptableObject.GameName + ":SelectedStoryGuestKey", selectedStoryGuestKey);
        }
    }

    private bool isEnterDressScene;
    public bool IsEnterDressScene
    {
        get
        {
            // A missing key reads as 0, so the flag defaults to false.
            isEnterDressScene = PlayerPrefs.GetInt(SettingReader.ScriptableObject.GameName + ":IsEnterDressScene") == 1;
            return isEnterDressScene;
        }
        set
        {
            isEnterDressScene = value;
            PlayerPrefs.SetInt(SettingReader.ScriptableObject.GameName + ":IsEnterDressScene", isEnterDressScene ? 1 : 0);
        }
    }

    private bool isOperatedStoryGuest;
    public bool IsOperatedStoryGuest
    {
        get
        {
            isOperatedStoryGuest = PlayerPrefs.GetInt(SettingReader.ScriptableObject.GameName + ":IsOperatedStoryGuest") == 1;
            return isOperatedStoryGuest;
        }
        set
        {
            isOperatedStoryGuest = value;
            PlayerPrefs.SetInt(SettingReader.ScriptableObject.GameName + ":IsOperatedStoryGuest", isOperatedStoryGuest ? 1 : 0);
        }
    }

    private bool willGetGift;
    public bool WillGetGift
    {
        get
        {
            willGetGift = PlayerPrefs.GetInt(SettingReader.ScriptableObject.GameName + ":WillGetGift") == 1;
            return willGetGift;
        }
        set
        {
            willGetGift = value;
            PlayerPrefs.SetInt(SettingReader.ScriptableObject.GameName + ":WillGetGift", willGetGift ? 1 : 0);
            // Setting WillGetGift, to either value, also marks the story guest as operated.
            IsOperatedStoryGuest = true;
        }
    }

    private int coin;
    public int Coin
    {
        get
        {
            coin = PlayerPrefs.GetInt(SettingReader.ScriptableObject.GameName + ":Coin", 0);
            return coin;
        }
        set
        {
            // The delta uses the cached field, which only a getter call or an earlier set
            // refreshes. With 50 stored and read, setting 30 reports -20. Setting -10 reports -60,
            // although 0 is what gets stored.
            var changeValue = value - coin;
            if (OnPreCoinValueChange != null)
            {
                OnPreCoinValueChange(changeValue);
            }
            coin = value >= 0 ? value : 0;

            PlayerPrefs.SetInt(SettingReader.ScriptableObject.GameName + ":Coin", coin);
            if (OnAfterCoinValueChange != null)
            {
                OnAfterCoinValueChange(changeValue);
            }
        }
    }

    #endregion

    #region life

    private static GameDataManager instance;

    /// <summary>
    /// Creation takes no lock. InitGameData runs once, here, and must not be run again on the same
    /// instance, because Dictionary.Add would then throw on the type keys that already exist.
    /// </summary>
    public static GameDataManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameDataManager();
                instance.InitGameData();
            }
            return instance;
        }
    }

    private GameDataManager()
    {
    }

    #endregion

    #region public

    /// <summary>
    /// For each type from Mannequin to Wall, a default string is written only when the key is
    /// missing. The saved string is then read back, split on '#' and parsed into one record per
    /// piece. Mannequins also go into MannequinDataList. An empty string leaves an empty dictionary
    /// for that type. Two identical pieces would throw on Add, since each record is keyed by its
    /// own text.
    /// </summary>
    public void InitGameData()
    {
        for (var i = 1; i < (int) EDecorationType.Overflow; i++)
        {
            var dataDic = new Dictionary<string, DecorationData>();

            var decorationTypeStr = ((EDecorationType)i).ToString();
            // "Torvilor" is the fallback for a missing key, so it marks a type that has never been
            // saved. Only then are the defaults written below.
            var decorationDataStr = PlayerPrefs.GetString(SettingReader.ScriptableObject.GameName + "-DecorationData-" + decorationTypeStr, "Torvilor");
            if (i == (int)EDecorationType.Ground)//地面
            {
                if (decorationDataStr == "Torvilor")
                {
                    PlayerPrefs.SetString(SettingReader.ScriptableObject.GameName + "-DecorationData-" + decorationTypeStr, "1|P001:Ground:001");
                }
            }
            else if (i == (int)EDecorationType.Wall)//墙壁
            {
                if (decorationDataStr == "Torvilor")
                {
                    PlayerPrefs.SetString(SettingReader.ScriptableObject.GameName + "-DecorationData-" + decorationTypeStr, "1|P001:Wall:001");
                }
            }
            else if (i == (int)EDecorationType.Mannequin)//人
            {
                if (decorationDataStr == "Torvilor")
                {
                    PlayerPrefs.SetString(SettingReader.ScriptableObject.GameName + "-DecorationData-" + decorationTypeStr, "1|P001:Mannequin:001|(0,2,0)|(-1.12,4.47,0)|(0.52,-0.43,0)|0.9|-0.9|10|0|(-3.23,4.28,0)|(2.8,4.28,0)|P002:Clothes:005|TemporaryPath|153#1|P001:Mannequin:001|(-1.8,0.3,0)|(-1.12,4.47,0)|(0.52,-0.43,0)|0.9|-0.9|10|0|(-3.23,4.28,0)|(2.8,4.28,0)|P002:Clothes:005|TemporaryPath|153");
                }
            }
            else if (i == (int)EDecorationType.MovableDecoration)//可移动装饰
            {
                if (decorationDataStr == "Torvilor")
                {
                    PlayerPrefs.SetString(SettingReader.ScriptableObject.GameName + "-DecorationData-" + decorationTypeStr, "");
                }
            }

            // Reading back after seeding lets the default and saved data go through the same
            // parsing path.
            decorationDataStr = PlayerPrefs.GetString(SettingReader.ScriptableObject.GameName + "-DecorationData-" + decorationTypeStr);
            if (string.IsNullOrEmpty(decorationDataStr))
            {
                DecorationDataDic.Add((EDecorationType)i, dataDic);
                continue;
            }

            // The Mannequin default holds one '#', so a fresh save starts with two mannequin
            // records.
            var decorationDataStrArr = decorationDataStr.Split('#');
            for (var j = 0; j < decorationDataStrArr.Length; j++)
            {
                if (i == (int)EDecorationType.Mannequin)
                {
                    var data = new MannequinData();
                    data.Pref = decorationDataStrArr[j];
                    data.OldPref = decorationDataStrArr[j];
                    data.GetDataFromPref(data.OldPref);
                    dataDic.Add(data.OldPref, data);
                    MannequinDataList.Add(data);
                }
                else if (i == (int)EDecorationType.MovableDecoration)
                {
                    var data = new MovableDecorationData();
                    data.Pref = decorationDataStrArr[j];
                    data.OldPref = decorationDataStrArr[j];
                    data.GetDataFromPref(data.OldPref);
                    dataDic.Add(data.OldPref, data);
                }
                else
                {
                    var data = new DecorationData();
                    data.Pref = decorationDataStrArr[j];
                    data.OldPref = decorationDataStrArr[j];
                    data.GetDataFromPref(data.OldPref);
                    dataDic.Add(data.OldPref, data);
                }
            }

            DecorationDataDic.Add((EDecorationType)i, dataDic);
        }
    }

    public void ClearTemporaryData()
    {
        TemporaryAddMovableDecorationDataList.Clear();
        TemporaryRemoveMovableDecorationDataList.Clear();
    }

    /// <summary>
    /// Nothing is tracked outside decorating mode. Ground and Wall types are ignored. The data is
    /// keyed by its current OldPref, so Add throws if that key is already present.
    /// </summary>
    public void AddMovableDecoration(MovableDecoration movableDecoration)
    {
        if (!IsDecorating)
        {
            return;
        }
        if (movableDecoration.Type == EDecorationType.MovableDecoration)
        {
            TemporaryAddMovableDecorationDataList.Add(movableDecoration.MovableDecorationData);
            //因为这里不允许有 2 个一样的全局坐标。 所以用全局坐标作为 Key；
            DecorationDataDic[EDecorationType.MovableDecoration].Add(
                movableDecoration.MovableDecorationData.OldPref,
                movableDecoration.MovableDecorationData
            );
        }
        else if (movableDecoration.Type == EDecorationType.Mannequin)
        {
            var mannequin = movableDecoration as Mannequin;
            TemporaryAddMovableDecorationDataList.Add(mannequin.MannequinData);
            DecorationDataDic[EDecorationType.Mannequin].Add(
                mannequin.MannequinData.OldPref,
                mannequin.MannequinData
            );
            MannequinDataList.Add(mannequin.MannequinData);
        }
    }

    /// <summary>
    /// An item added in this session is first removed from the add list, the dictionary and
    /// MannequinDataList. Its key is then gone, so it is not also logged as removed. An item that
    /// was loaded or saved earlier is logged in the remove list only while the dictionary still
    /// maps its OldPref to this data. The final Remove calls do nothing when the key is absent.
    /// </summary>
    public void RemoveMovableDecoration(MovableDecoration movableDecoration)
    {
        if (!IsDecorating)
        {
            return;
        }

        if (movableDecoration.Type == EDecorationType.MovableDecoration)
        {
            if (TemporaryAddMovableDecorationDataList
                .Contains(movableDecoration.MovableDecorationData))
            {
                TemporaryAddMovableDecorationDataList
                    .Remove(movableDecoration.MovableDecorationData);
                DecorationDataDic[EDecorationType.MovableDecoration].Remove(
                    movableDecoration.MovableDecorationData.OldPref);
            }

            //确保字典里有这条数据，才去移除。并不是所有临时添加的都纳入管理。
            //因为可能这条装饰数据在之前是被移除的， 在这次操作前会临时被创建。
            if (DecorationDataDic[EDecorationType.MovableDecoration]
                    .ContainsKey(movableDecoration.MovableDecorationData.OldPref)
                && DecorationDataDic[EDecorationType.MovableDecoration][movableDecoration
                        .MovableDecorationData.OldPref]
                    == movableDecoration.MovableDecorationData)
            {
                TemporaryRemoveMovableDecorationDataList.Add(
                    movableDecoration.MovableDecorationData
                );
            }

            DecorationDataDic[EDecorationType.MovableDecoration]
                .Remove(movableDecoration.MovableDecorationData.OldPref);
        }
        else if (movableDecoration.Type == EDecorationType.Mannequin)
        {
            var mannequin = movableDecoration as Mannequin;
            if (TemporaryAddMovableDecorationDataList.Contains(mannequin.MannequinData))
            {
                TemporaryAddMovableDecorationDataList.Remove(mannequin.MannequinData);
                DecorationDataDic[EDecorationType.Mannequin].Remove(
                    mannequin.MannequinData.OldPref);
                MannequinDataList.Remove(mannequin.MannequinData);
            }

            if (DecorationDataDic[EDecorationType.Mannequin].ContainsKey(
                    mannequin.MannequinData.OldPref)
                && DecorationDataDic[EDecorationType.Mannequin][mannequin.MannequinData.OldPref]
                == mannequin.MannequinData)
            {
                TemporaryRemoveMovableDecorationDataList.Add(mannequin.MannequinData);
            }

            DecorationDataDic[EDecorationType.Mannequin].Remove(mannequin.MannequinData.OldPref);
            MannequinDataList.Remove(mannequin.MannequinData);
        }
    }

    /// <summary>
    /// Ground and Wall are written only when their Pref has changed. MovableDecoration and
    /// Mannequin are always rewritten in full, as Prefs joined by '#', or as an empty string when
    /// none remain. The temporary lists are cleared afterwards.
    /// </summary>
    public void SaveDecorationData()
    {
        for (var i = 1; i < (int) EDecorationType.Overflow; i++)
        {
            var type = (EDecorationType)i;
            if (type == EDecorationType.Ground || type == EDecorationType.Wall)
            {
                //Ground, Wall 只有 1 条，这里直接取第 1 个。
                var oldKey = DecorationDataDic[type].Keys.ToList()[0];
                var decorationData = DecorationDataDic[type][oldKey];
                var newKey = decorationData.Pref;
                if (oldKey != newKey)
                {
                    // Adding the new key before removing the old one means the record stays in the
                    // dictionary throughout. Add throws if another record already uses the new
                    // key.
                    DecorationDataDic[type].Add(newKey, decorationData);
                    DecorationDataDic[type].Remove(oldKey);
                    decorationData.OldPref = decorationData.Pref;

                    PlayerPrefs.SetString(
                        string.Format(
                            "{0}-DecorationData-{1}",
                            SettingReader.ScriptableObject.GameName,
                            type
                        ),
                        decorationData.Pref
                    );
                }
            }
            else if (type == EDecorationType.MovableDecoration || type == EDecorationType.Mannequin)
            {
                // The keys are copied to a list because the loop adds and removes dictionary
                // entries, which would break direct enumeration of Keys.
                foreach (var oldKey in DecorationDataDic[type].Keys.ToList())
                {
                    //判断 DecorationDataDic[type][oldKey] 是不是 MovableDecorationData
                    var movableDecorationData =
                        DecorationDataDic[type][oldKey] as MovableDecorationData;
                    if (movableDecorationData == null)
                    {
                        Debug.LogError(
                            DecorationDataDic[type][oldKey].Pref +
                            " DecorationData 转化为 MovableDecorationData 失败"
                        );
                        // The break only stops re-keying for this type; the rest of the records of
                        // this type are still written below under their Pref values.
                        break;
                    }

                    //键值更改（越界）后。
                    var newKey = movableDecorationData.Pref;
                    if (oldKey != newKey)
                    {
                        DecorationDataDic[type].Add(newKey, movableDecorationData);
                        DecorationDataDic[type].Remove(oldKey); //键值更改了位置。
                        // Updating OldPref keeps it equal to the dictionary key, so later
                        // RemoveMovableDecoration lookups find the record.
                        movableDecorationData.OldPref = movableDecorationData.Pref;
                    }
                }

                if (DecorationDataDic[type].Count > 0)
                {
                    var str = new StringBuilder();
                    foreach (var kv in DecorationDataDic[type])
                    {
                        str.Append(kv.Value.Pref + "#");
                    }
                    //去除末尾的 "#"
                    str.Remove(str.Length - 1, 1);

                    PlayerPrefs.SetString(
                        string.Format(
                            "{0}-DecorationData-{1}",
                            SettingReader.ScriptableObject.GameName,
                            type
                        ),
                        str.ToString()
                    );
                }
                else
                {
                    PlayerPrefs.SetString(
                        string.Format(
                            "{0}-DecorationData-{1}",
                            SettingReader.ScriptableObject.GameName,
                            type
                        ),
                        string.Empty
                    );
                }
            }
        }
        // Clearing here makes the next session's add and remove tracking start from the state just
        // saved.
        ClearTemporaryData();
    }

    /// <summary>
    /// The first threshold that Magnificence is below picks the coin count. With thresholds 400 and
    /// 800, a value of 399 gives 1, 400 gives 2, and 800 or more falls through to the last element,
    /// 3.
    /// </summary>
    public int CalculateGetCoin(MannequinData mannequinData)
    {
        for (var i = 0; i < MagnificenceSeparatrixes.Length; i++)
        {
            var separatrix = MagnificenceSeparatrixes[i];
            if (mannequinData.Magnificence < separatrix)
            {
                return EachMagnificenceRegionCanGetCoinNumbers[i];
            }
        }

        return EachMagnificenceRegionCanGetCoinNumbers[MagnificenceSeparatrixes.Length];
    }

    #endregion

    /// <summary>
    /// The numeric order matters: loops run from 1 to Overflow-1, so a type placed before Overflow
    /// is included automatically. The names are also used in PlayerPrefs keys and as the trigger
    /// tag, so renaming one changes which saved data and tags it matches.
    /// </summary>
    public enum EDecorationType
    {
        None,
        Mannequin, //人偶
        MovableDecoration, //可动装饰
        Ground, //地面
        Wall, //墙壁
        Overflow
    }

    /// <summary>
    /// CastNumberToEItemType maps numbers by this order, so inserting a value shifts every later
    /// number.
    /// </summary>
    public enum EItemType
    {
        None,
        Dress,
        Clothes,
        Pants,
        Coat,
        Shoes,
        Hair,
        Headwear,
        Handwear,
        Necklace,
        Earring,
        Makeup,
        Overflow
    }
}
