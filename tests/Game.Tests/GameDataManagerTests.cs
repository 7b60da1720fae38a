/*
 * Checks GameDataManager's singleton against the PlayerPrefs store. First access writes default
 * records. During a decorating session, movable decorations are queued for adding or removing
 * until SaveDecorationData commits them. A fresh instance then reloads the saved strings. Coin,
 * gift, reward and enum helpers are checked as well. The private static instance field is cleared
 * by reflection before and after each test, so each Instance access after a reset builds a manager
 * that loads from the stored strings.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using static GameDataManager;

namespace Game.Tests
{
    public class GameDataManagerTests : World
    {
        /// <summary>
        /// Handle to the private static singleton field; null makes the next Instance call
        /// construct a new manager.
        /// </summary>
        static readonly FieldInfo s_Instance = typeof(GameDataManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static);

        public GameDataManagerTests() { s_Instance.SetValue(null, null); }
        /// <summary>
        /// Clearing again on dispose keeps this test's manager from reaching any later test.
        /// </summary>
        public override void Dispose() { s_Instance.SetValue(null, null); base.Dispose(); }

        /// <summary>
        /// Builds a MovableDecoration on an inactive object, so the component's Awake does not run
        /// when it is added. Its data is parsed from a record string, with Pref and OldPref
        /// starting equal.
        /// </summary>
        static MovableDecoration Movable(string pref)
        {
            var go = new GameObject("Movable");
            go.SetActive(false);
            var m = go.AddComponent<MovableDecoration>();
            m.Type = EDecorationType.MovableDecoration;
            m.MovableDecorationData = new MovableDecorationData { Pref = pref, OldPref = pref };
            m.MovableDecorationData.GetDataFromPref(pref);
            return m;
        }

        [Fact]
        public void DefaultsLoadEditsSaveAndReload()
        {
            var data = GameDataManager.Instance;
            // First access stores a ground record and a wall record, each with leading field 1. It
            // also stores an empty movable list; the "none" fallback is not returned, which shows
            // the key exists.
            Assert.Equal("1|P001:Ground:001", PlayerPrefs.GetString("DressShop-DecorationData-Ground"));
            Assert.Equal("1|P001:Wall:001", PlayerPrefs.GetString("DressShop-DecorationData-Wall"));
            Assert.Equal("", PlayerPrefs.GetString("DressShop-DecorationData-MovableDecoration", "none"));
            // The defaults hold two mannequins, and the second already has a key in its Clothes
            // slot.
            Assert.Equal(2, data.MannequinDataList.Count);
            Assert.Equal(2, data.DecorationDataDic[EDecorationType.Mannequin].Count);
            Assert.Equal("P002:Clothes:005", data.MannequinDataList[1].DecoConfigKeyDic[EItemType.Clothes]);

            // Outside decorating nothing is counted; an add undone in the same session leaves nothing.
            var lamp = Movable("1|P001:Lamp:001|(1,1,0)|(0,0,0)|(0,0,0)|1|-1");
            data.AddMovableDecoration(lamp);
            Assert.Empty(data.DecorationDataDic[EDecorationType.MovableDecoration]);
            data.IsDecorating = true;
            // With IsDecorating on, an add lands in the temporary add list rather than the saved
            // dictionary.
            data.AddMovableDecoration(lamp);
            Assert.Single(data.TemporaryAddMovableDecorationDataList);
            data.RemoveMovableDecoration(lamp);
            Assert.Empty(data.TemporaryAddMovableDecorationDataList);
            Assert.Empty(data.TemporaryRemoveMovableDecorationDataList);
            Assert.Empty(data.DecorationDataDic[EDecorationType.MovableDecoration]);

            var chair = Movable("1|P001:Chair:001|(2,1,0)|(0,0,0)|(0,0,0)|1|-1");
            data.AddMovableDecoration(chair);
            data.AddMovableDecoration(lamp);
            chair.MovableDecorationData.LocalPosition = new Vector3(3, 1, 0);
            chair.MovableDecorationData.SaveDataTemporarily();
            var ground = data.DecorationDataDic[EDecorationType.Ground]["1|P001:Ground:001"];
            // Raising StarLevel to 2 changes the record's leading field. After saving, the record
            // is stored and later keyed as 2|P001:Ground:001.
            ground.StarLevel = 2;
            ground.SaveDataTemporarily();
            // Saving empties the add queue, moves the queued records into the dictionary and sets
            // each Pref back into OldPref. Movable records are written joined by '#'. Their order
            // is not fixed, so the comparison sorts them.
            data.SaveDecorationData();
            Assert.Empty(data.TemporaryAddMovableDecorationDataList);
            Assert.True(data.DecorationDataDic[EDecorationType.MovableDecoration].ContainsKey(chair.MovableDecorationData.Pref));
            Assert.Equal(chair.MovableDecorationData.Pref, chair.MovableDecorationData.OldPref);
            var saved = PlayerPrefs.GetString("DressShop-DecorationData-MovableDecoration").Split('#');
            Assert.Equal(new[] { chair.MovableDecorationData.Pref, lamp.MovableDecorationData.Pref }, saved.OrderBy(x => x));
            Assert.Equal("2|P001:Ground:001", PlayerPrefs.GetString("DressShop-DecorationData-Ground"));

            // A saved record removed later is queued for removal, then saved away.
            data.RemoveMovableDecoration(lamp);
            Assert.Single(data.TemporaryRemoveMovableDecorationDataList);
            data.SaveDecorationData();
            Assert.Empty(data.TemporaryRemoveMovableDecorationDataList);

            // Dropping the instance makes the next access read back the stored strings. The edited
            // ground level returns, and so does the chair's moved position. Only the chair
            // remains, because the lamp's removal was saved.
            s_Instance.SetValue(null, null);
            var again = GameDataManager.Instance;
            Assert.NotSame(data, again);
            Assert.Equal(2, again.DecorationDataDic[EDecorationType.Ground]["2|P001:Ground:001"].StarLevel);
            Assert.Equal(new Vector3(3, 1, 0), ((MovableDecorationData)again.DecorationDataDic[EDecorationType.MovableDecoration][chair.MovableDecorationData.Pref]).LocalPosition);
            Assert.Single(again.DecorationDataDic[EDecorationType.MovableDecoration]);
        }

        [Fact]
        public void CoinGiftRewardsAndEnumConversions()
        {
            var data = GameDataManager.Instance;
            int pre = 0, after = 0;
            data.OnPreCoinValueChange += c => pre = c;
            data.OnAfterCoinValueChange += c => after = c;
            data.Coin = 5;
            Assert.Equal(5, after);
            // Going from 5 to -3 is a change of -8, and both events receive -8. The stored value
            // still ends at 0, so the clamp applies after the events.
            data.Coin = -3;
            Assert.Equal(-8, pre);
            Assert.Equal(-8, after);
            Assert.Equal(0, data.Coin);

            Assert.False(data.IsOperatedStoryGuest);
            // Clearing WillGetGift marks the story guest as handled.
            data.WillGetGift = false;
            Assert.True(data.IsOperatedStoryGuest);

            // Rewards step every 400 magnificence: 399 gives 1, 400 gives 2, and 800 gives 3.
            Assert.Equal(1, data.CalculateGetCoin(new MannequinData { Magnificence = 399 }));
            Assert.Equal(2, data.CalculateGetCoin(new MannequinData { Magnificence = 400 }));
            Assert.Equal(3, data.CalculateGetCoin(new MannequinData { Magnificence = 800 }));

            // 5 maps to Overflow, and 6 is out of range and gives None; Wall is 4. Name lookups
            // reject Overflow and are case-sensitive, so "hair" gives None.
            Assert.Equal(EDecorationType.Overflow, data.CastNumberToEDecorationType(5));
            Assert.Equal(EDecorationType.None, data.CastNumberToEDecorationType(6));
            Assert.Equal(4, data.CastEDecorationTypeToNumber(EDecorationType.Wall));
            Assert.Equal(EDecorationType.Wall, data.GetEDecorationTypeByString("Wall"));
            Assert.Equal(EDecorationType.None, data.GetEDecorationTypeByString("Overflow"));
            Assert.Equal(EItemType.None, data.CastNumberToEItemType(-1));
            Assert.Equal(11, data.CastEItemTypeToNumber(EItemType.Makeup));
            Assert.Equal(EItemType.Hair, data.GetEItemTypeByString("Hair"));
            Assert.Equal(EItemType.None, data.GetEItemTypeByString("hair"));
        }
    }
}
