/*
 * Covers several service helpers on the simulated host. DeerCSUtils derives an A/B group from the
 * device id and stores it, reads positions from a text asset, and reads prices and currency codes
 * from product lists. SubscriptionManager is checked for validity with the time server
 * unreachable, and InitSDK's object must survive a scene load. LBStatTest's timed stat events and
 * SwitchObjectByLanguage's child selection are also checked. Process-wide state changed here is
 * restored in finally blocks: culture, proxy, platform, language, version and the debug flag.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using Analytics;
using TORVILOR;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class ServicesTests : World
    {
        /// <summary>
        /// Clears both the current and the old-user group statics, so the next lookup computes the
        /// group again.
        /// </summary>
        static void ResetAB()
        {
            DeerCSUtils.sABType = DeerCSUtils.ABConfVersionType.NoneType;
            typeof(DeerCSUtils).GetField("sOldUser", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, DeerCSUtils.ABConfVersionType.NoneType);
        }

        [Fact]
        public void AbGroupFromDeviceUidOldUsersAndDebugOverride()
        {
            ResetAB();
            Assert.Equal(32, WJUtils.GetDeviceUID().Length);
            PlayerPrefs.SetString("WJUtils_DeviceUID", "ABCDEF0000FF"); // 255 % 10 = 5: B
            // The group is stored as a number under DeerParty_ABConfVersion, with B as 1; the
            // end-number string is the same digit.
            DeerCSUtils.SetInstallABConfVersion();
            Assert.Equal(DeerCSUtils.ABConfVersionType.BType, DeerCSUtils.GetCurrentABType());
            Assert.Equal("1", DeerCSUtils.GetABConfVersionEndNumString());
            Assert.Equal(1, PlayerPrefs.GetInt("DeerParty_ABConfVersion"));

            // Not a debug build: the forced group is refused.
            DeerCSUtils.ChangeDeviceABConfVersion(DeerCSUtils.ABConfVersionType.AType);
            Assert.Equal(DeerCSUtils.ABConfVersionType.BType, DeerCSUtils.GetCurrentABType());
            Debug.isDebugBuild = true;
            try { DeerCSUtils.ChangeDeviceABConfVersion(DeerCSUtils.ABConfVersionType.AType); }
            finally { Debug.isDebugBuild = false; }
            // In a debug build, forcing A stores 0 and shows a message box, which appears in the
            // log.
            Assert.Equal(0, PlayerPrefs.GetInt("DeerParty_ABConfVersion"));
            Assert.True(Logged(LogType.Log, "MessageBox: "));

            // A new version without its install mark: an old user, A and "2", whatever was stored.
            ResetAB();
            PlayerPrefs.SetInt("DeerParty_ABConfVersion", 1);
            string version = Application.version;
            Application.version = "2.0";
            try
            {
                Assert.Equal(DeerCSUtils.ABConfVersionType.AType, DeerCSUtils.GetCurrentABType());
                Assert.Equal("2", DeerCSUtils.GetABConfVersionEndNumString());
            }
            finally { Application.version = version; ResetAB(); }
        }

        [Fact]
        public void PositionsFromTextAssetAndProductPrices()
        {
            // Each position is three comma-separated numbers ending in '!', so this text holds
            // two, and the index selects one.
            Host.RegisterAsset("Config/Pos.txt", new TextAsset("1.5,0,-2!3,4,5!"));
            Assert.Equal(2, DeerCSUtils.GetPositionListByPath("Config/Pos.txt").Count);
            Assert.Equal(new Vector3(3, 4, 5), DeerCSUtils.GetPositionWithTextFile("Config/Pos.txt", 1));
            // A device whose decimal separator is a comma reads the same positions.
            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try { Assert.Equal(new Vector3(1.5f, 0, -2), DeerCSUtils.GetPositionListByPath("Config/Pos.txt")[0]); }
            finally { CultureInfo.CurrentCulture = culture; }

            var products = new List<object>
            {
                new Dictionary<string, object> { { "productID", "a" }, { "productPriceNumber", 4.99 }, { "productCurrencyCode", "EUR" } },
                new Dictionary<string, object> { { "productID", "b" }, { "productPrice", "$1.50" } },
            };
            // A numeric productPriceNumber is used as given, while the productPrice string "$1.50"
            // yields 1.50. Passing true drops the decimal point: 4.99 becomes 499 and 1.50 becomes
            // 150. A missing currency code reads as USD.
            Assert.Equal("4.99", DeerCSUtils.GetProductNumericPriceByIapId(products, "a", false));
            Assert.Equal("499", DeerCSUtils.GetProductNumericPriceByIapId(products, "a", true));
            Assert.Equal("1.50", DeerCSUtils.GetProductNumericPriceByIapId(products, "b", false));
            Assert.Equal("150", DeerCSUtils.GetProductNumericPriceByIapId(products, "b", true));
            Assert.Equal("EUR", DeerCSUtils.GetProductCurrencyCodeByIapId(products, "a"));
            Assert.Equal("USD", DeerCSUtils.GetProductCurrencyCodeByIapId(products, "b"));
            // No store on this device: no products.
            Assert.Equal("0", DeerCSUtils.GetProductNumericPriceByIapId("a", false));
            Assert.Equal("USD", DeerCSUtils.GetProductCurrencyCodeByIapId("a"));
        }

        [Fact]
        public void SubscriptionValidOnlyWhileExpiryAhead()
        {
            // The time servers the code names are reached through a proxy on a closed port here.
            int port;
            using (var probe = new TcpListener(IPAddress.Loopback, 0)) { probe.Start(); port = ((IPEndPoint)probe.LocalEndpoint).Port; probe.Stop(); }
            IWebProxy proxy = HttpClient.DefaultProxy;
            HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port, true);
            try
            {
                var manager = SubscriptionManager.Instance;
                // With no server time the subscription is not valid, and the failure is logged
                // within some steps.
                Assert.False(manager.IsValid());
                Assert.True(StepUntil(() => Logged(LogType.Log, "Failed To Get Server Time.")));
            }
            finally { HttpClient.DefaultProxy = proxy; }

            var now = DateTime.UtcNow;
            // Even so, the server time reads within two seconds of the current UTC time.
            Assert.InRange(SubscriptionManager.Instance.GetServerDateTimeNow(), now.AddSeconds(-2), now.AddSeconds(2));
            // An expiry one hour ahead, in Unix seconds, makes the subscription valid and is
            // stored under Subscription_Expire_Time. It reads back as local time about 3600 s
            // ahead.
            int ahead = (int)(now - new DateTime(1970, 1, 1)).TotalSeconds + 3600;
            WJUtils.OnSubscriptionCallback(ahead.ToString());
            Assert.True(SubscriptionManager.Instance.IsValid());
            Assert.Equal(ahead, PlayerPrefs.GetInt("Subscription_Expire_Time"));
            Assert.InRange(SubscriptionManager.Instance.GetExpireDataTime(), DateTime.Now.AddSeconds(3598), DateTime.Now.AddSeconds(3602));

            // An expiry an hour in the past makes it invalid, and the active check then logs
            // CallAction_Void with 128.
            WJUtils.OnSubscriptionCallback((ahead - 7200).ToString());
            Assert.False(SubscriptionManager.Instance.IsValid());
            SubscriptionManager.Instance.CheckSubscriptionActive();
            Assert.True(Logged(LogType.Log, "CallAction_Void: 128"));
        }

        [Fact]
        public void InitSdkKeepsItsObjectAcrossLoads()
        {
            var sdk = new GameObject("SDK").AddComponent<InitSDK>();
            var other = new GameObject("Other");
            // After a Single-mode load, the SDK object is kept, the other object is destroyed, and
            // no exception is logged.
            Host.Step();
            UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("Next", UnityEngine.SceneManagement.LoadSceneMode.Single);
            for (int i = 0; i < 5; i++) Host.Step();
            Assert.True(sdk != null);
            Assert.True(other == null);
            Assert.DoesNotContain(Debug.Logs, l => l.Key == LogType.Exception);
        }

        [Fact]
        public void StatTestReportsThenInitsFourSecondsLater()
        {
            new GameObject("Stat").AddComponent<LBStatTest>();
            Host.Step();
            // The first step sends eight events, beginning with initMT. doInit follows only after
            // four seconds: there is none at 3.8 s and one by 4.1 s.
            Assert.Equal(8, StatServer.Events.Count);
            Assert.Equal("initMT|com.example.samplegame|com.example.samplegame", StatServer.Events[0]);
            Assert.Contains("purchase|10$|100|lb2019002010", StatServer.Events);
            Assert.Contains("ads|click|video||1|1|", StatServer.Events);
            Host.Run(3.8f);
            Assert.Equal(8, StatServer.Events.Count);
            Host.Run(0.3f);
            Assert.Equal("doInit|com.example.samplegame|com.example.samplegame", StatServer.Events[8]);
        }

        [Fact]
        public void SwitchObjectByLanguageShowsTheLanguagesChildren()
        {
            var platform = Application.platform;
            try
            {
                foreach (var lang in new[] { SystemLanguage.ChineseSimplified, SystemLanguage.English })
                {
                    var root = new GameObject("Root");
                    root.SetActive(false);
                    // The child for the system language is shown. Every other child is hidden,
                    // including the one without a suffix, and ChineseSimplified selects the @cn
                    // child.
                    foreach (var n in new[] { "Title@cn", "Title@en", "Other" }) new GameObject(n).transform.SetParent(root.transform);
                    Application.systemLanguage = lang;
                    var sw = root.AddComponent<SwitchObjectByLanguage>();
                    root.SetActive(true);
                    string shown = lang == SystemLanguage.English ? "Title@en" : "Title@cn";
                    foreach (Transform c in root.transform) Assert.Equal(c.name == shown, c.gameObject.activeSelf);
                    // Given the base name, GetTargetLanguageObject returns the child for the
                    // current language.
                    Assert.Equal(shown, sw.GetTargetLanguageObject("Title").name);
                }
                // On Android the channel decides; this device has no Chinese channel.
                Application.platform = RuntimePlatform.Android;
                Application.systemLanguage = SystemLanguage.Chinese;
                Assert.Equal("english", SwitchObjectByLanguage.GetLanguage());
            }
            finally { Application.platform = platform; Application.systemLanguage = SystemLanguage.English; }
        }
    }
}
