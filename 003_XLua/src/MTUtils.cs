/*
 * Measures how long the current game and each of its pages are played, using server time from
 * SubscriptionManager, and reports the totals on quit. StartGame opens a session. SettlePlayTime
 * folds the time elapsed since m_SessionStartTime into m_Playtime, and EnterPage adds page time to
 * m_PagePlayTimeDict under the page being left. Ad start and app pause settle both clocks, while
 * ad close and resume restart them, so time spent in ads or in the background is not counted. An
 * empty m_GameName means no game is running and turns all of this off.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using System.Globalization;
using TORVILOR;

public class MTUtils : MonoSingleton<MTUtils>
{
    /// <summary>
    /// 插屏广告来源
    /// </summary>
    public static int MTInterstitialSource = 0;
    /// <summary>
    /// Only grows while m_GameName is "MainApp". StartGame does not reset it, so it adds up over
    /// every MainApp session.
    /// </summary>
    public double mainappPlaytime = 0;
    private double m_Playtime;
    public double playtime
    {
        get { return m_Playtime; }
    }

    private DateTime m_SessionStartTime = new DateTime();

    private string m_GameName = "";
    public string gameName
    {
        get { return m_GameName; }
    }

    /// <summary>
    /// Seconds per page ID. StartGame creates it, so EnterPage with a previous page and
    /// GetPagePlayTimeDictString both need StartGame to have run first.
    /// </summary>
    private Dictionary<string, double> m_PagePlayTimeDict;
    /// <summary>
    /// Page seconds gathered in pieces split by ads and pauses for the current page; they move into
    /// m_PagePlayTimeDict on the next EnterPage.
    /// </summary>
    private double m_TempPagePlayTime = 0;
    private DateTime m_PageSessionStartTime;

    private string m_CurrentPage;

    DateTime GetServerDateTimeNow()
    {
        return SubscriptionManager.Instance.GetServerDateTimeNow();
    }

    protected override void Init()
    {
        base.Init();

        WJUtils.OnInterstitialStart += () =>
        {
            if (m_GameName != "")
            {
                // Banks game time up to the ad start, and the lines below bank the page time into
                // the temp total the same way.
                SettlePlayTime();
                
                TimeSpan delta = GetServerDateTimeNow() - m_PageSessionStartTime;
                m_TempPagePlayTime += delta.TotalSeconds;
                m_PageSessionStartTime = GetServerDateTimeNow();
            }
        };
        WJUtils.OnInterstitialStop += () =>
        {
            if (m_GameName != "")
            {
                // Restarting both clocks when the ad ends drops the ad's duration from both
                // totals.
                m_SessionStartTime = GetServerDateTimeNow();
                m_PageSessionStartTime = GetServerDateTimeNow();
            }
        };
        WJUtils.OnGetFreeRewardVideoStart += (placement, count) =>
        {
            if (m_GameName != "")
            {
                SettlePlayTime();
                
                TimeSpan delta = GetServerDateTimeNow() - m_PageSessionStartTime;
                m_TempPagePlayTime += delta.TotalSeconds;
                m_PageSessionStartTime = GetServerDateTimeNow();
            }
        };
        WJUtils.OnGetFreeRewardVideoClose += (placement, count) =>
        {
            if (m_GameName != "")
            {
                m_SessionStartTime = GetServerDateTimeNow();
                m_PageSessionStartTime = GetServerDateTimeNow();
            }
        };

        MonoSingleton<GameManager>.Instance.onStartGameCallback += () =>
        {
            // Replaces the Lua global WJUtils with a shallow copy of its fields, plus lower-camel
            // aliases for the ad-click and interstitial event members.
            MonoSingleton<XLuaManager>.Instance.SafeDoString(" local t = {} \n for k, v in pairs(WJUtils) do \n t[k] = v \n end \n t.onAdsClick = WJUtils.OnAdsClick \n t.onInterstitialStart = WJUtils.OnInterstitialStart \n t.onInterstitialStop = WJUtils.OnInterstitialStop \n t.onInterstitialFail = WJUtils.OnInterstitialFail \n WJUtils = t", false);
        };
    }

    public void OnApplicationPause(bool pauseStatus)
    {
        // false means the app is resuming, so both clocks restart from now.
        if (!pauseStatus)
        {
            if (m_GameName != "")
            {
                m_SessionStartTime = GetServerDateTimeNow();
                m_PageSessionStartTime = GetServerDateTimeNow();
            }
        }
        else
        {
            if (m_GameName != "")
            {
                SettlePlayTime();

                TimeSpan delta = GetServerDateTimeNow() - m_PageSessionStartTime;
                m_TempPagePlayTime += delta.TotalSeconds;
                m_PageSessionStartTime = GetServerDateTimeNow();
            }
        }
    }

    public void SettlePlayTime()
    {
        // Example: with the session started at 10:00:00, a call at 10:00:45 adds 45 s and moves
        // the start to now, so two calls never count the same span twice.
        TimeSpan delta = GetServerDateTimeNow() - m_SessionStartTime;
        m_Playtime += delta.TotalSeconds;
        m_SessionStartTime = GetServerDateTimeNow();

        if (m_GameName == "MainApp")
            mainappPlaytime += delta.TotalSeconds;
    }

    public void StartGame(string gameName)
    {
        // Resets game and page totals for the new game; mainappPlaytime is kept.
        m_Playtime = 0;
        m_SessionStartTime = GetServerDateTimeNow();
        m_GameName = gameName;

        m_PagePlayTimeDict = new Dictionary<string, double>();
        m_TempPagePlayTime = 0;
        m_PageSessionStartTime = GetServerDateTimeNow();
    }

    public void EndGame(string gameName)
    {
        SettlePlayTime();
        // Clearing the name turns off the ad and pause handlers and makes OnApplicationQuit return
        // early.
        m_GameName = "";
    }

    public void EnterPage(string pageNumber, string lastPageNumber)
    {
        m_CurrentPage = pageNumber;

        // An empty previous page, such as on the first page of a game, records nothing but still
        // clears the temp total. Example: page "2" runs 10 s, then an ad starts (temp becomes 10)
        // and lasts 20 s. Five seconds after it closes, EnterPage("3", "2") adds 15 to page "2".
        if (!string.IsNullOrEmpty(lastPageNumber))
        {
            TimeSpan delta = GetServerDateTimeNow() - m_PageSessionStartTime;
            m_TempPagePlayTime += delta.TotalSeconds;
            m_PageSessionStartTime = GetServerDateTimeNow();

            double t;
            // Revisited pages add to their earlier total.
            if (m_PagePlayTimeDict.TryGetValue(lastPageNumber, out t))
                m_PagePlayTimeDict[lastPageNumber] = t + m_TempPagePlayTime;
            else
                m_PagePlayTimeDict[lastPageNumber] = m_TempPagePlayTime;
        }
        m_TempPagePlayTime = 0;
    }

    public string GetPagePlayTimeDictString()
    {
        StringBuilder pagePlayTimeDictString = new StringBuilder();
        pagePlayTimeDictString.Append("{");

        foreach (KeyValuePair<string, double> kv in m_PagePlayTimeDict)
        {
            string key = kv.Key;
            // Seconds are truncated, keys are not quoted and a trailing comma is left, e.g.
            // {2:15,3:40,}.
            int time = (int)kv.Value;
            string s = key + ":" + time + ",";
            pagePlayTimeDictString.Append(s);
        }

        pagePlayTimeDictString.Append("}");
        return pagePlayTimeDictString.ToString();
    }

    public void OnApplicationQuit()
    {
        // The MainApp state and the no-game state report nothing on quit.
        if (m_GameName == "" || m_GameName == "MainApp")
            return;

        // Commits the open page's time into the dictionary before it is reported.
        EnterPage("", m_CurrentPage);
        
        // Single-game apps stop here, after page time is committed, without sending gameEnd.
        if (SettingReader.ScriptableObject.isSingleGameApp)
            return;

        // Adds the last open span without moving m_SessionStartTime, since the app is quitting.
        TimeSpan delta = GetServerDateTimeNow() - m_SessionStartTime;
        m_Playtime += delta.TotalSeconds;
        // gameEnd carries total seconds, the game name, an empty field and the page-time string.
        MagicTavernHelper.Track("gameEnd", m_Playtime, m_GameName, "", GetPagePlayTimeDictString());

    }

    /// <summary>
    /// 根据内购ID 得到价格（没有货币符号，小数点前后在）
    /// </summary>
    public static string GetProductNumericPriceByIapId(List<object> productInfoList, string iapId, bool isMagicTavern)
    {
        // Follows the same rules as DeerCSUtils's method of the same name: the first entry with
        // the ID decides, and the numeric price is used before the display string. For example,
        // 0.99 with isMagicTavern gives "99".
        foreach (Dictionary<string, object> productInfo in productInfoList)
        {
            if ((string)productInfo["productID"] == iapId)
            {
                if (productInfo.ContainsKey("productPriceNumber"))
                {
                    if (isMagicTavern)
                        return Convert.ToInt32(Convert.ToSingle(productInfo["productPriceNumber"]) * 100).ToString();
                    else
                        return Convert.ToSingle(productInfo["productPriceNumber"]).ToString("F2", CultureInfo.InvariantCulture);
                }
                else
                {
                    // Leading text such as "USD " in "USD 2.99" is skipped, and "2.99" is parsed.
                    var productPrice = (string)productInfo["productPrice"];
                    // 移除货币符号
                    int index = 0;
                    foreach (char ch in productPrice)
                    {
                        if ('0' <= ch && ch <= '9')
                            break;
                        index++;
                    }

                    // With no digit, the loop moves on to later entries, and "0" is returned if
                    // none yields a price.
                    if (index < productPrice.Length)
                        if (isMagicTavern)
                            return Convert.ToInt32(Convert.ToSingle(productPrice.Substring(index)) * 100).ToString();
                        else
                            return Convert.ToSingle(productPrice.Substring(index)).ToString("F2", CultureInfo.InvariantCulture);
                }
            }
        }

        return "0";
    }

    public static string GetProductNumericPriceByIapId(string iapId, bool isMagicTavern)
    {
        return GetProductNumericPriceByIapId(WJUtils.GetProductInfoList(), iapId, isMagicTavern);
    }

    public static string GetProductCurrencyCodeByIapId(List<object> productInfoList, string iapId)
    {
        foreach (Dictionary<string, object> productInfo in productInfoList)
        {
            // Defaults to USD when no entry with this ID carries a currency code.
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
