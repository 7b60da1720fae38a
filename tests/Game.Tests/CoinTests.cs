/*
 * Checks the coin tab of a shop scene from ShopWorld.BuildScene. CreateCoin spawns coins inside a
 * rectangle and reports the list of coins, and the coins bob in place. CollectCoin either flies a
 * coin to the tab or counts it at once; either way it adds to GameDataManager's coin total and the
 * tab's text. A bad prefab path must log an error and skip the callback.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class CoinTests : ShopWorld
    {
        [Fact]
        public void CoinsSpawnBobFlyToTheTabAndHideWhileDecorating()
        {
            BuildScene(100f);
            int reported = 0;
            List<Coin> made = null;
            // A count of 0 is expected never to report, so only the count-3 call runs its
            // callback.
            Scene.CoinTab.CreateCoin(Scene.FollowScrollViewObjects, 0, new Rect(1f, 2f, 2f, 1f), l => reported++);
            Scene.CoinTab.CreateCoin(Scene.FollowScrollViewObjects, 3, new Rect(1f, 2f, 2f, 1f), l => { reported++; made = l; });
            Assert.Equal(1, reported);
            Assert.Equal(made, Scene.CoinTab.CoinList);
            float y = made[0].transform.localPosition.y;
            foreach (Coin c in made)
            {
                Assert.InRange(c.transform.localPosition.x, 1f, 3f);
                // Rect(1,2,2,1) spans x 1..3 and y 2..3; y is allowed 0.2 more above the top.
                Assert.InRange(c.transform.localPosition.y, 2f, 3.2f);
            }
            Host.Run(0.1f);
            Assert.NotEqual(y, made[0].transform.localPosition.y);

            Coin flying = made[0], counted = made[1];
            // With true the coin starts its fly tween and plays the pickup sound, while false
            // counts it at once, making the total 1 before any frame runs.
            flying.CollectCoin(true);
            Assert.True(flying.IsFlyTweenerPlaying);
            Assert.Contains("Common:getheart", Sounds);
            counted.CollectCoin(false);
            Assert.Equal(1, GameDataManager.Instance.Coin);
            Assert.Equal("1", Scene.CoinTab.CoinValueTxt.text);
            // Decorating hides coins that are not flying (made[2]), while the flying one stays
            // active.
            GameDataManager.Instance.IsDecorating = true;
            Host.Step();
            Assert.True(flying.gameObject.activeSelf);
            Assert.False(made[2].gameObject.activeSelf);
            Host.Run(0.1f);
            // After 0.1 s both collected coins are destroyed, the total reaches 2, and the list
            // keeps only the uncollected coin.
            Assert.True(flying == null && counted == null);
            Assert.Equal(2, GameDataManager.Instance.Coin);
            Assert.Equal("2", Scene.CoinTab.CoinValueTxt.text);
            Assert.Equal(new[] { made[2] }, Scene.CoinTab.CoinList);
        }

        [Fact]
        public void AMissingCoinPrefabIsLoggedAndNeverReported()
        {
            BuildScene(100f);
            Scene.CoinTab.CoinPrefabPath = "Nope";
            bool reported = false;
            Scene.CoinTab.CreateCoin(Scene.FollowScrollViewObjects, 2, new Rect(0f, 0f, 1f, 1f), l => reported = true);
            Assert.True(Logged(LogType.Error, "Load Nope failed"));
            Assert.False(reported);
        }
    }
}
