/*
 * Tests P001Scene end to end on the scene ShopWorld builds. Waking maps the UI nodes, loads the
 * DecorationTool hidden under the centre node, and shows or resets the tool on selection and on a
 * press of the scroll view. Guest timing is traced in seconds through Host.Run. Guests go only to
 * dressed figures, buy their last suit and leave a coin. Decorating removes guests, and a bad
 * prefab path is logged.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class ShopSceneTests : ShopWorld
    {
        [Fact]
        public void AwakeMapsNodesLoadsToolAndPressResetsIt()
        {
            // Moving Screen_Top first puts the AnchorUI children out of order. The scene then
            // files that object under the Screen_Left slot and logs an error naming Anchor UI.
            // GameUI is left in order and logs none.
            BuildScene(beforeAwake: pb => pb.transform.Find("AnchorUI/Screen_Top").SetAsFirstSibling());
            Assert.Equal(9, Scene.UINodeDic[P001Scene.EUINodeType.GameUI].Count);
            Assert.Equal("Screen_Right", Scene.UINodeDic[P001Scene.EUINodeType.GameUI][P001Scene.EUINodeInnerNodeType.Screen_Right].name);
            Assert.Equal("Screen_Top", Scene.UINodeDic[P001Scene.EUINodeType.AnchorUI][P001Scene.EUINodeInnerNodeType.Screen_Left].name);
            Assert.True(Logged(LogType.Error, "Anchor UI"));
            Assert.False(Logged(LogType.Error, "Game UI"));
            Assert.Equal(Scene.UINodeDic[P001Scene.EUINodeType.GameUI][P001Scene.EUINodeInnerNodeType.Screen_Center], Scene.DecorationTool.transform.parent);
            // The tool is loaded hidden: alpha 0 until a figure is selected.
            Assert.Equal(0f, Scene.DecorationTool.CanvasGroup.alpha);

            Mannequin m = Place(GameDataManager.Instance.MannequinDataList[0]);
            m.ManuallySelectThis();
            Assert.Equal(1f, Scene.DecorationTool.CanvasGroup.alpha);
            // A press on the scroll view deselects, resetting and hiding the tool.
            Scene.ScrollRect.OnPointerDown(Pointer(Vector3.zero, Vector3.zero));
            Assert.Null(Scene.DecorationTool.Target);
            Assert.Equal(0f, Scene.DecorationTool.CanvasGroup.alpha);
        }

        [Fact]
        public void GuestsComeToDressedFiguresBuyAndStripTheLastSuit()
        {
            BuildScene();
            var data = GameDataManager.Instance.MannequinDataList;
            data[0].RemainedSuitCount = 1;
            // The second figure has no decoration keys, so only the dressed first figure draws
            // guests.
            data[1].DecoConfigKeyDic.Clear();
            Mannequin dressed = Place(data[0]);
            Place(data[1]);
            // The first guest is due after one second. None exists at 0.9 s, and one exists at 1.1
            // s.
            Host.Run(0.9f);
            Assert.Empty(Scene.NormalGuestDic);
            Host.Run(0.2f);
            NormalGuestData first = Scene.NormalGuestDic.Keys.Single();
            Assert.Same(data[0], first.Target);
            // With a 3-second interval, no second guest exists at 4.05 s, but one exists by 4.15
            // s.
            Host.Run(2.95f);
            Assert.DoesNotContain(Scene.NormalGuestDic.Keys, k => k != first);
            Host.Run(0.1f);
            Assert.Contains(Scene.NormalGuestDic.Keys, k => k != first);
            // The guest buys the single remaining suit. That leaves 0 suits and 1 coin, clears the
            // figure's keys, magnificence and clothes sprite, and is saved.
            Assert.True(Until(() => data[0].RemainedSuitCount == 0));
            Assert.Equal(1, data[0].RemainedCoinCount);
            Assert.Empty(data[0].DecoConfigKeyDic);
            Assert.Equal(0, data[0].Magnificence);
            Assert.Null(dressed.Clothes.sprite);
            Assert.Contains("Common:button", Sounds);
            Assert.StartsWith("1|P001:Mannequin:001|(0.000000, 2.000000, 0.000000)", PlayerPrefs.GetString("DressShop-DecorationData-Mannequin"));
            // The saved string holds records split by '#' and fields split by '|'. Only the first
            // record is checked.
            Assert.EndsWith("|0|1|(-3.230000, 4.280000, 0.000000)|(2.800000, 4.280000, 0.000000)", PlayerPrefs.GetString("DressShop-DecorationData-Mannequin").Split('#')[0]);
            Coin coin = dressed.CoinList.Single();
            // The coin falls near the figure, within one unit either side.
            Assert.InRange(coin.transform.localPosition.x, -1f, 1f);
            NoExceptions();
        }

        [Fact]
        public void DecoratingDisposesGuestsAndSpawnsNone()
        {
            // The first guest comes at once and then one each second.
            BuildScene(0f, 1f);
            Place(GameDataManager.Instance.MannequinDataList[0]);
            Assert.True(Until(() => Scene.NormalGuestDic.Count > 0));
            GameObject guest = Scene.NormalGuestDic.Values.First().gameObject;
            GameDataManager.Instance.IsDecorating = true;
            // One frame after decorating starts, every guest is destroyed and removed from the
            // dictionary. None comes in the five seconds after.
            Host.Step();
            Assert.Empty(Scene.NormalGuestDic);
            Assert.True(guest == null);
            Host.Run(5f);
            Assert.Empty(Scene.NormalGuestDic);
        }

        [Fact]
        public void AMissingGuestPrefabIsLogged()
        {
            BuildScene(0f, 1f);
            // No asset is registered as "Nope", so loading fails and is logged by name.
            Scene.NormalGuestPrefabPath = new[] { "Nope" };
            Host.Run(0.1f);
            Assert.True(Logged(LogType.Error, "Load Nope failed"));
            Assert.Empty(Scene.NormalGuestDic);
        }
    }
}
