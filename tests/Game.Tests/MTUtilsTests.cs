/*
 * Follows MTUtils's per-page play-time count and the gameEnd event it reports on quit. Server time
 * is set by reflection on SubscriptionManager's private static fields. Interstitials, reward
 * videos and application pauses all leave time uncounted. A last check confirms that the
 * game-start callback adds lowercase-initial copies of the Lua WJUtils table's handler fields. The
 * proxy and server time are restored in finally.
 */
using System;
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
    public class MTUtilsTests : World
    {
        static void SetServerTime(int serverTime, int startupTime)
        {
            typeof(SubscriptionManager).GetField("serverTime", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, serverTime);
            typeof(SubscriptionManager).GetField("startupTime", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, startupTime);
        }

        /// <summary>
        /// Invokes WJUtils's private static delegate field with this name through DynamicInvoke,
        /// passing args; it throws if the field holds no handler.
        /// </summary>
        static void Raise(string wjEvent, params object[] args)
        {
            ((Delegate)typeof(WJUtils).GetField(wjEvent, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).DynamicInvoke(args);
        }

        [Fact]
        public void PlayTimeIsCountedPerPageOutsideAdsAndPauses()
        {
            // The time servers the code names are reached through a proxy on a closed port here.
            int port;
            // Binding port 0 gets a free port, and stopping the listener leaves that port closed.
            using (var probe = new TcpListener(IPAddress.Loopback, 0)) { probe.Start(); port = ((IPEndPoint)probe.LocalEndpoint).Port; probe.Stop(); }
            IWebProxy proxy = HttpClient.DefaultProxy;
            HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port, true);
            SetServerTime(1000, 1);
            new GameObject("xlua").AddComponent<XLuaEnvStarter>();
            try
            {
                var mt = MTUtils.Instance;
                mt.StartGame("Bakery");
                mt.EnterPage("1", null);
                Host.Run(10.5f);
                mt.EnterPage("2", "1");
                Host.Run(4);
                Raise("OnInterstitialStart");
                Host.Run(30);
                Raise("OnInterstitialStop");
                Host.Run(2);
                Raise("OnGetFreeRewardVideoStart", "p", 1);
                Host.Run(20);
                Raise("OnGetFreeRewardVideoClose", "p", 1);
                Host.Pause(true);
                Host.Run(50);
                Host.Pause(false);
                Host.Run(1);
                mt.EnterPage("1", "2");
                // Page 1 ran 10.5 s, counted as 10. Page 2 counts 4 + 2 + 1 = 7, leaving out the
                // 30 s interstitial, the 20 s video and the 50 s pause.
                Assert.Equal("{1:10,2:7,}", mt.GetPagePlayTimeDictString());
                Host.Run(3);
                Host.Quit();
                // After 3 more seconds, page 1 reads 13, and the game total is 13 + 7 = 20.
                Assert.Equal(new[] { "gameEnd|20|Bakery||{1:13,2:7,}" }, StatServer.Events.ToArray());

                // Later quits add no event, either with isSingleGameApp set or after EndGame.
                SettingReader.ScriptableObject.isSingleGameApp = true;
                Host.Quit();
                SettingReader.ScriptableObject.isSingleGameApp = false;
                mt.EndGame("Bakery");
                Host.Quit();
                Assert.Single(StatServer.Events);

                MonoSingleton<XLuaManager>.Instance.SafeDoString("WJUtils = { OnAdsClick = 'click', OnInterstitialStart = 'start' }");
                MonoSingleton<GameManager>.Instance.onStartGameCallback();
                Assert.Equal(new object[] { "click", "start", "click" }, MonoSingleton<XLuaManager>.Instance.luaEnv.DoString("return WJUtils.onAdsClick, WJUtils.onInterstitialStart, WJUtils.OnAdsClick"));
            }
            finally
            {
                HttpClient.DefaultProxy = proxy;
                SetServerTime(0, 0);
            }
        }
    }
}
