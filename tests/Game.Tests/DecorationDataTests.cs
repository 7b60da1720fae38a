/*
 * Checks the pipe-separated text that decoration records write with SaveDataTemporarily and read
 * back with GetDataFromPref, for plain, movable and mannequin records. The constructor switches
 * the current culture to German and Dispose restores it. Formatting and parsing therefore have to
 * agree when the decimal separator is a comma.
 */
using System;
using System.Globalization;
using UnityEngine;
using Xunit;
using static GameDataManager;

namespace Game.Tests
{
    public class DecorationDataTests : World
    {
        /// <summary>
        /// The field initializer runs before the constructor body, so it captures the culture in
        /// place before the switch.
        /// </summary>
        readonly CultureInfo culture = CultureInfo.CurrentCulture;

        // Records read and write the same on a device whose decimal separator is a comma.
        public DecorationDataTests() { CultureInfo.CurrentCulture = new CultureInfo("de-DE"); }

        /// <summary>
        /// The culture is restored before the base class tears down the world.
        /// </summary>
        public override void Dispose() { CultureInfo.CurrentCulture = culture; base.Dispose(); }

        [Fact]
        public void RecordsSaveAndParseTheirTextForm()
        {
            var deco = new DecorationData { StarLevel = 3, ConfigKey = "a:b" };
            deco.SaveDataTemporarily();
            Assert.Equal("3|a:b", deco.Pref);

            var movable = new MovableDecorationData { StarLevel = 2, ConfigKey = "P001:Lamp:001", LocalPosition = new Vector3(1, 2, 0), SpriteRight = new Vector3(0.5f, -0.25f, 0), IndicationTop = 0.5f, IndicationBottom = -0.5f };
            movable.SaveDataTemporarily();
            // Vectors are written with six decimals and a dot even under de-DE; the unset vector
            // field is written as zeros, and the two plain floats in short form.
            Assert.Equal("2|P001:Lamp:001|(1.000000, 2.000000, 0.000000)|(0.000000, 0.000000, 0.000000)|(0.500000, -0.250000, 0.000000)|0.5|-0.5", movable.Pref);
            var back = new MovableDecorationData();
            back.GetDataFromPref(movable.Pref);
            Assert.Equal(movable.LocalPosition, back.LocalPosition);
            Assert.Equal(movable.SpriteRight, back.SpriteRight);
            Assert.Equal(-0.5f, back.IndicationBottom);

            // The three optional fields appear only with decoration keys; empty keys are dropped.
            var mannequin = new MannequinData { StarLevel = 1, ConfigKey = "P001:Mannequin:001", RemainedSuitCount = 9, RemainedCoinCount = 4, LeftGuestReachPos = new Vector3(-3, 4, 0), Magnificence = 500 };
            mannequin.DecoConfigKeyDic[EItemType.Dress] = "";
            mannequin.SaveDataTemporarily();
            // With only an empty key in the dictionary, no optional fields are written, leaving
            // 11.
            Assert.Equal(11, mannequin.Pref.Split('|').Length);
            mannequin.DecoConfigKeyDic[EItemType.Clothes] = "P002:Clothes:005";
            mannequin.DecoConfigKeyDic[EItemType.Hair] = "P002:Hair:001";
            mannequin.SaveDataTemporarily();
            // Keys are joined with commas and followed by the path and magnificence fields.
            Assert.EndsWith("|P002:Clothes:005,P002:Hair:001|TemporaryPath|500", mannequin.Pref);
            var loaded = new MannequinData();
            loaded.GetDataFromPref(mannequin.Pref);
            Assert.Equal(new Vector3(-3, 4, 0), loaded.LeftGuestReachPos);
            Assert.Equal(4, loaded.RemainedCoinCount);
            Assert.Equal("P002:Hair:001", loaded.DecoConfigKeyDic[EItemType.Hair]);
            Assert.Equal(500, loaded.Magnificence);
        }

        [Fact]
        public void TooFewOrBadFieldsThrow()
        {
            // A record with too few fields fails on indexing, and a non-numeric star level fails
            // to parse.
            Assert.Throws<IndexOutOfRangeException>(() => new DecorationData().GetDataFromPref("3"));
            Assert.Throws<FormatException>(() => new DecorationData().GetDataFromPref("x|a:b"));
            Assert.Throws<IndexOutOfRangeException>(() => new MovableDecorationData().GetDataFromPref("1|a:b|(0, 0, 0)"));
            // Two keys of one item type cannot stand in one record.
            Assert.Throws<ArgumentException>(() => new MannequinData().GetDataFromPref("1|P001:Mannequin:001|(0,2,0)|(0,0,0)|(0,0,0)|0.9|-0.9|10|0|(0,0,0)|(0,0,0)|P002:Hair:001,P002:Hair:002|TemporaryPath|1"));
        }
    }
}
