/*
 * Assigns and saves the device's A/B test group in PlayerPrefs, parses position lists from text
 * assets, and reads prices and currency codes from the store's product info list. The group is
 * resolved lazily. GetCurrentABType calls InitABConfVersion, which keeps any group already set in
 * the static field. Failing that, users whose install flag for the current app version is unset go
 * to group A, then a saved group is reused, and otherwise a group is derived from the device UID
 * and saved. The price helpers scan a list of dictionaries keyed by productID.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using AssetBundleBrowser.AssetBundlePacker;
using UnityEngine;

public class DeerCSUtils
{
    /// <summary>
    /// The integer values 0 to 3 are what gets stored under SAVE_ABCONFVERSION_KEY and what
    /// GetABConfVersionEndNumString returns, so reordering members changes saved data and the
    /// returned suffix.
    /// </summary>
    public enum ABConfVersionType
    {
        /// <summary>
        /// 普通版
        /// </summary>
        AType,
        /// <summary>
        /// 加强版
        /// </summary>
        BType,
        /// <summary>
        /// 老用户版
        /// </summary>
        OldUserType,
        /// <summary>
        /// Marks "not resolved yet" in both static caches; InitABConfVersion only does work while
        /// sABType holds it.
        /// </summary>
        NoneType,
    }

    /// <summary>
    /// 当前A/B测试类型
    /// </summary>
    public static ABConfVersionType sABType = ABConfVersionType.NoneType;
    /// <summary>
    /// Caches IsOldUser: OldUserType means old, BType means checked and not old, and NoneType means
    /// not checked yet.
    /// </summary>
    private static ABConfVersionType sOldUser = ABConfVersionType.NoneType;

    #region AB测试
    private const string SAVE_ABCONFVERSION_KEY = "DeerParty_ABConfVersion";
    private const string ABCONFVERSION_INSTALL_KEY = "DeerParty_InstallABConfVersion";
    /// <summary>
    /// 安装默认标准版本号，不应该发生更改，只作比较
    /// </summary>
    private const string ABCONFVERSION_INSTALL_DEFAULT_VALUE = "0000";

    /// <summary>
    /// 初始化AB测试版本
    /// </summary>
    private static void InitABConfVersion()
    {
        // Already resolved, for example by ChangeDeviceABConfVersion, so nothing is recomputed or
        // saved again.
        if (sABType != ABConfVersionType.NoneType) return;

        // Old users override any saved group and are written back as A on the first resolution in
        // each process.
        if (IsOldUser())
        {
            sABType = ABConfVersionType.AType;
            PlayerPrefs.SetInt(SAVE_ABCONFVERSION_KEY, (int)sABType);
            PlayerPrefs.Save();
            Debug.Log("<color=red>当前用户为老用户，将直接分配到A组</color>");

            Debug.Log("<color=yellow>当前项目的AB测试版本为：</color><color=#69d7f7>" + sABType + "</color>");
            return;
        }

        // -1 means no saved group; a saved integer is cast back to the enum as is.
        int saveABValue = PlayerPrefs.GetInt(SAVE_ABCONFVERSION_KEY, -1);
        if (saveABValue != -1)
        {
            sABType = (ABConfVersionType)saveABValue;
            Debug.Log("<color=yellow>当前项目的AB测试版本为：</color><color=#69d7f7>" + sABType + "</color>");
        }
        else
        {
            //根据设备UID读取AB比例配置，分配AB分组
            InitABConfVersionByDeviceUID();
        }
    }

    public static void SetIsTestOldUser(bool value)
    {
        // Only debug builds write this flag, as 1 or 0.
        if (Debug.isDebugBuild)
        {
            if (value)
                PlayerPrefs.SetInt("IsTestOldUser", 1);
            else
                PlayerPrefs.SetInt("IsTestOldUser", 0);
            
            PlayerPrefs.Save();
        }
    }
    
    private static bool IsOldUser()
    {
        if (sOldUser != ABConfVersionType.NoneType)
        {
            if (sOldUser == ABConfVersionType.OldUserType)
                return true;
            else
                return false;
        }

        // Old means the per-version install flag still reads 0, that is, SetInstallABConfVersion
        // has not run for this Application.version.
        bool result = GetInstallABConfVersion() == 0;

        if (result)
        {
            sOldUser = ABConfVersionType.OldUserType;
            return result;
        }
        else
        {
            // BType here only records "checked, not old"; this method never assigns it to sABType.
            sOldUser = ABConfVersionType.BType;
            return result;
        }
    }
    private static void InitABConfVersionByDeviceUID()
    {
        string uid = WJUtils.GetDeviceUID();
        // The last six UID characters are read as hex and reduced mod 10, giving 0 to 9. For
        // example, a UID ending in 00000F gives 15, then 5, which lands in B with the 5/5 split.
        // UIDs shorter than six characters, or with a non-hex ending, throw.
        int decValue = Convert.ToInt32(uid.Substring(uid.Length - 6, 6), 16);
        decValue = decValue % 10;
        int aWeight = 5;//AB测试比例配置，格式+-d，如：5 + 5,分别代表A组出现概率和B组出现概率
        int bWeight = 5;//注：请保证两个参数之和要等于10，以上配置则代表A组占总人数的50%，B组占总人数上的50%
        // Any invalid split falls back to 5/5, so every value from 0 to 9 maps to a group.
        if (aWeight + bWeight != 10 || aWeight < 0 || bWeight < 0)
        {
            Debug.LogError("DeerCSUrils:InitABConfVersionByDeviceUID， 比例配置错误，请检查比例配置，两个比例配置之和应该为10");
            Debug.LogError("因为比例错误，现在将强制将比例转为，A组：5，B组：5");
            aWeight = 5;
            bWeight = 5;
        }
        // With 5/5, values 0 to 4 give A and 5 to 9 give B; because the weights sum to 10, one
        // branch always matches.
        if (decValue >= 0 && decValue < aWeight)
        {
            sABType = ABConfVersionType.AType;
        }
        else if (decValue >= aWeight && decValue < aWeight + bWeight)
        {
            sABType = ABConfVersionType.BType;
        }

        Debug.Log("<color=yellow>当前项目的AB测试版本为：</color><color=#69d7f7>" + sABType + "</color>");
        // Once saved, later launches take the saved-value branch instead of recomputing from the
        // UID.
        PlayerPrefs.SetInt(SAVE_ABCONFVERSION_KEY, (int)sABType);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// 保存安装时的AB测试版本，如果每次更新此方法，将被认为是新安装
    /// </summary>
    public static void SetInstallABConfVersion()
    {
        // The key is the version string itself, so the flag is per app version. A new version
        // string reads 0 again, and IsOldUser treats the device as old until this runs.
        PlayerPrefs.SetInt(Application.version, 1);
        PlayerPrefs.Save();
    }

    public static int GetInstallABConfVersion()
    {
        return PlayerPrefs.GetInt(Application.version, 0);
    }

    /// <summary>
    /// 强制修改设备AB测试量
    /// </summary>
    /// <param name="type"></param>
    public static void ChangeDeviceABConfVersion(ABConfVersionType type)
    {
        if (Debug.isDebugBuild)
        {
            InitABConfVersion();

            // Overrides both the in-memory and the saved group; on later launches an old user is
            // still forced back to A by InitABConfVersion.
            sABType = type;
            PlayerPrefs.SetInt(SAVE_ABCONFVERSION_KEY, (int)sABType);
            PlayerPrefs.Save();
            Debug.LogWarning("<color=yellow>当前项目的AB测试版本被强制修改了，请注意是否为测试操作：</color>\n<color=#69d7f7>" + sABType + "</color>");
            WJUtils.ShowMessageBox("当前项目的AB测试被强制修改为了：\n" + sABType.ToString() + "\n重启生效");

        }
    }

    /// <summary>
    /// 获取当前A/B测试类型
    /// </summary>
    /// <returns></returns>
    public static ABConfVersionType GetCurrentABType()
    {
        InitABConfVersion();
        // Still NoneType only when the saved value was NoneType's number, 3; the error is logged
        // and the value is returned anyway.
        if (sABType == ABConfVersionType.NoneType)
        {
            Debug.LogError("AB测试数据初始化失败，请检查 DeerCSUtils.InitABConfVersion，查找原因");
        }

        return sABType;
    }

    /// <summary>
    /// 获取ab版本末尾，末尾加载，也是文件名末尾
    /// </summary>
    /// <returns></returns>
    public static string GetABConfVersionEndNumString()
    {
        // For new users this is the group number, so B gives "1". Old users get "2" (OldUserType)
        // even though their sABType is A.
        int endNumber = (int) GetCurrentABType();

        if (IsOldUser())
            endNumber = (int)ABConfVersionType.OldUserType;
        return endNumber.ToString();
    }
    #endregion

    public static Vector3 GetPositionWithTextFile(string path, int posNum)
    {
        // Reloads and reparses the whole file on every call; posNum must be a valid index into the
        // parsed list.
        return GetPositionListByPath(path)[posNum];
    }

    public static List<Vector3> GetPositionListByPath(string path)
    {
        string text;
        // Entries are split by '!' and each one is "x,y,z". For example, "1.5,0,-2!3,4,5!" gives
        // two vectors. Empty entries, such as one after a trailing '!', are skipped. Fields after
        // the third are ignored, and fewer than three throw. The decimal point is always '.'.
        TextAsset tempTxt = AssetBundleBrowser.AssetBundlePacker.ResourcesManager.LoadByRelativePath(path) as TextAsset;
        // `as` yields null when the loaded object is not a TextAsset, and reading .text then
        // throws.
        text = tempTxt.text;
        string[] s = text.Split('!');
        List<Vector3> positionList = new List<Vector3>();
        foreach (string t in s)
        {
            if (t != "")
            {
                string[] list = t.Split(',');
                Vector3 vector;
                vector.x = float.Parse(list[0], CultureInfo.InvariantCulture);
                vector.y = float.Parse(list[1], CultureInfo.InvariantCulture);
                vector.z = float.Parse(list[2], CultureInfo.InvariantCulture);
                positionList.Add(vector);
            }
        }
        return positionList;
    }

    /// <summary>
    /// 根据内购ID 得到价格（没有货币符号，小数点前后在）
    /// </summary>
    public static string GetProductNumericPriceByIapId(string iapId, bool isMagicTavern)
    {
        return GetProductNumericPriceByIapId(WJUtils.GetProductInfoList(), iapId, isMagicTavern);
    }

    public static string GetProductNumericPriceByIapId(List<object> productInfoList, string iapId, bool isMagicTavern)
    {
        // Each element must be a Dictionary<string, object> with a productID entry, and the first
        // entry with a matching ID decides the result.
        foreach (Dictionary<string, object> productInfo in productInfoList)
        {
            if ((string)productInfo["productID"] == iapId)
            {
                // The numeric price is used before the display string. With isMagicTavern, 1.99
                // becomes "199" (hundredths, rounded to an integer); otherwise it becomes "1.99",
                // with two decimals and '.' as the separator.
                if (productInfo.ContainsKey("productPriceNumber"))
                {
                    if (isMagicTavern)
                        return Convert.ToInt32(Convert.ToSingle(productInfo["productPriceNumber"]) * 100).ToString();
                    else
                        return Convert.ToSingle(productInfo["productPriceNumber"]).ToString("F2", CultureInfo.InvariantCulture);
                }
                else
                {
                    // Leading non-digit characters are skipped: "$4.99" gives index 1, and "4.99"
                    // is parsed.
                    var productPrice = (string)productInfo["productPrice"];
                    // 移除货币符号
                    int index = 0;
                    foreach (char ch in productPrice)
                    {
                        if ('0' <= ch && ch <= '9')
                            break;
                        index++;
                    }

                    // A price string with no digit returns nothing here, so the loop moves on to
                    // later entries and may end at "0".
                    if (index < productPrice.Length)
                        if (isMagicTavern)
                            return Convert.ToInt32(Convert.ToSingle(productPrice.Substring(index)) * 100).ToString();
                        else
                            return Convert.ToSingle(productPrice.Substring(index)).ToString("F2", CultureInfo.InvariantCulture);
                }
            }
        }

        // Returned when no entry yields a price for the ID.
        return "0";
    }

    public static string GetProductCurrencyCodeByIapId(List<object> productInfoList, string iapId)
    {
        foreach (Dictionary<string, object> productInfo in productInfoList)
        {
            // Entries with the ID but no currency code are skipped, and USD is returned if none
            // qualifies.
            if ((string)productInfo["productID"] == iapId && productInfo.ContainsKey("productCurrencyCode"))
                return (string)productInfo["productCurrencyCode"];
        }

        return "USD";
    }

    public static string GetProductCurrencyCodeByIapId(string iapId)
    {
        return GetProductCurrencyCodeByIapId(WJUtils.GetProductInfoList(), iapId);
    }
}
