/*
 * Runs NormalGuest prefabs inside a built shop scene and follows each guest by the animation it
 * plays. The path runs from walking in to choosing at a mannequin, then success or failure,
 * packing the bag, and leaving. A guest leaves by destroying itself, which also drops it from the
 * scene's guest dictionary. Whether a guest buys is random, so the buyer tests spawn up to 40
 * guests until one buys.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class GuestTests : ShopWorld
    {
        /// <summary>
        /// The first mannequin record in the manager; the tests change it in place.
        /// </summary>
        MannequinData Data { get { return GameDataManager.Instance.MannequinDataList[0]; } }

        /// <summary>
        /// Guests are created under the scene's scroll-following parent. The target and buy
        /// callback are set before Init, and a null target makes a guest that only wanders.
        /// </summary>
        NormalGuest Guest(Mannequin target, System.Action onBuy = null)
        {
            NormalGuest g = Object.Instantiate((GameObject)Host.GetAsset("Guest"), Scene.FollowScrollViewObjects, false).GetComponent<NormalGuest>();
            g.SetTarget(target, onBuy);
            g.Init();
            return g;
        }

        [Fact]
        public void AwakeRegistersAndPicksASkinOtherThanZeroAndThePrevious()
        {
            BuildScene(100f);
            // Twenty guests in a row must never get the "default" skin or the previous guest's
            // skin. After each guest, the scene's PreSkinIndex points at the skin just chosen.
            for (int i = 0; i < 20; i++)
            {
                int pre = Scene.PreSkinIndex;
                NormalGuest g = Guest(null);
                string skin = g.SkeletonAnimation.initialSkinName;
                Assert.NotEqual("default", skin);
                Assert.NotEqual(Skeleton.GetSkeletonData(true).skins.Items[pre].name, skin);
                Assert.Equal(skin, Skeleton.GetSkeletonData(true).skins.Items[Scene.PreSkinIndex].name);
                Assert.Same(g, Scene.NormalGuestDic[g.NormalGuestData]);
            }
        }

        [Fact]
        public void WithoutATargetItWandersLooksAroundAndLeaves()
        {
            BuildScene(100f);
            NormalGuest g = Guest(null);
            Assert.Equal("ani_npcWalk_01", g.SkeletonAnimation.AnimationName);
            // The guest stops at WalkEndLocalPos to look around. It then walks off with the second
            // walk animation, is destroyed, and leaves the dictionary empty.
            Assert.True(Until(() => g.SkeletonAnimation.AnimationName == "ani_npcLookAround"));
            Assert.Equal(g.WalkEndLocalPos, g.transform.localPosition);
            Assert.True(Until(() => g.SkeletonAnimation.AnimationName == "ani_npcWalk_02"));
            Assert.True(Until(() => g == null));
            Assert.Empty(Scene.NormalGuestDic);
        }

        [Fact]
        public void ItDeclinesAnUndressedFigure()
        {
            BuildScene(100f);
            // Clearing the clothing keys leaves the figure undressed. The guest still walks to 90%
            // of its side's reach offset from the mannequin, compared in x and y only, then fails
            // without calling the buy callback.
            Data.DecoConfigKeyDic.Clear();
            int bought = 0;
            NormalGuest g = Guest(Place(Data), () => bought++);
            Vector3 reach = Data.LocalPosition + (g.WalkDirectionType == NormalGuest.EWalkDirectionType.Left ? Data.LeftGuestReachPos : Data.RightGuestReachPos) * 0.9f;
            Assert.True(Until(() => g.SkeletonAnimation.AnimationName == "ani_npcChoose"));
            Assert.Equal((Vector2)reach, (Vector2)g.transform.localPosition);
            Assert.True(Until(() => g.SkeletonAnimation.AnimationName == "ani_npcFail"));
            Assert.True(Until(() => g == null));
            Assert.Equal(0, bought);
        }

        [Fact]
        public void ABuyerPacksTheBagFliesItAndLeaves()
        {
            BuildScene(100f);
            Mannequin m = Place(Data);
            int bought = 0;
            NormalGuest g = null;
            // Each attempt waits until the guest is gone or has bought; the loop ends at the first
            // purchase.
            for (int i = 0; i < 40 && bought == 0; i++)
            {
                g = Guest(m, () => bought++);
                Assert.True(Until(() => g == null || bought > 0));
            }
            Assert.Equal(1, bought);
            Assert.True(g.NormalGuestData.WillBuyGoods);
            Assert.Equal("ani_npcSuccess", g.SkeletonAnimation.AnimationName);
            PackBag bag = g.PackBag;
            // One step after the success animation, the bag is active and packaging. By the time
            // the guest plays its third walk animation, the bag has been destroyed.
            Host.Step();
            Assert.True(bag.gameObject.activeSelf);
            Assert.Equal("ani_clothingPackaging", bag.SkeletonAnimation.AnimationName);
            Assert.True(Until(() => g.SkeletonAnimation.AnimationName == "ani_npcWalk_03"));
            Assert.True(bag == null);
            Assert.True(Until(() => g == null));
            NoExceptions();
        }

        [Fact]
        public void AGuestDisposedWhileChoosingNeitherBuysNorActs()
        {
            BuildScene(100f);
            Mannequin m = Place(Data);
            int bought = 0;
            NormalGuest g = null;
            bool buyer = false;
            for (int i = 0; i < 40 && !buyer; i++)
            {
                // Each guest walks in with decorating off. Once it is choosing, turning decorating
                // on destroys it within a step. The loop repeats until a guest that would have
                // bought is removed this way, and a further second shows no purchase follows.
                GameDataManager.Instance.IsDecorating = false;
                g = Guest(m, () => bought++);
                Assert.True(Until(() => g.SkeletonAnimation.AnimationName == "ani_npcChoose"));
                buyer = g.NormalGuestData.WillBuyGoods;
                GameDataManager.Instance.IsDecorating = true;
                Host.Step();
            }
            Assert.True(buyer && g == null);
            Host.Run(1f);
            Assert.Equal(0, bought);
            NoExceptions();
        }
    }
}
