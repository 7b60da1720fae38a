/*
 * Exercises mannequins and movable decorations in a shop scene from ShopWorld.BuildScene, using
 * the first mannequin record in GameDataManager as data. The tests cover restoring a placed figure
 * from its record, and creating a record while the decoration tool stays locked as the piece
 * overlaps another. They also cover dragging with side scrolling and the tween back after an
 * illegal drop, and the tool's enter, confirm and delete buttons. The rest covers coins collected
 * by taps, sprite loading by visibility, and plain decorations. Time moves only through Host.Step,
 * Host.Run and Until, so each check depends on the frames run before it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class FigureTests : ShopWorld
    {
        /// <summary>
        /// The list is read on each access, so after a deletion this returns a different record or
        /// fails, which is why the delete test keeps its own reference first.
        /// </summary>
        MannequinData Data { get { return GameDataManager.Instance.MannequinDataList[0]; } }

        [Fact]
        public void SetDataRestoresPlaceScaleReachPointsAndCoins()
        {
            BuildScene(100f);
            Data.LocalPosition = new Vector3(1f, 4f, 0f);
            Data.RightGuestReachPos = new Vector3(2f, 1f, 0f);
            Data.RemainedCoinCount = 3;
            Mannequin m = Place(Data);
            // Local z comes out equal to y in the cases shown: (1,4,0) becomes (1,4,4) here, and
            // (0,1,0) becomes (0,1,1) in the next test.
            Assert.Equal(new Vector3(1f, 4f, 4f), m.transform.localPosition);
            Assert.Equal(0.8f, m.transform.localScale.x, 4);
            Assert.Equal(new Vector3(2f, 1f, 0f), m.RightGuestReachPos.localPosition);
            Assert.Equal(3, m.CoinList.Count);
            Assert.True(m.IsCreated && m.IsSetted && m.IsResolvedIlegal);
        }

        [Fact]
        public void CreateDataBuildsTheRecordAndLocksTheToolUntilLegal()
        {
            BuildScene(100f);
            GameObject other = new GameObject("Other", typeof(BoxCollider2D));
            other.layer = 8;
            other.tag = "MovableDecoration";
            // A trigger collider on the same layer as the figure's indication collider, tagged as
            // a movable decoration and left at the origin, overlaps the new figure.
            other.GetComponent<BoxCollider2D>().isTrigger = true;
            Mannequin m = Object.Instantiate(Figure, Scene.FollowScrollViewObjects, false);
            m.IndicationCapsuleCollider2D.gameObject.layer = 8;
            m.IndicationCapsuleCollider2D.gameObject.AddComponent<InteractionCollider2D>().MovableDecoration = m;
            m.transform.localPosition = new Vector3(0f, 1f, 0f);
            // A frame before the record is made runs without it.
            Host.Step();
            NoExceptions();
            m.CreateData(2, "P001:Mannequin:001", "Sprites/mannequin");
            Assert.Equal("Sprites/mannequin", m.Sprite.sprite.name);
            Assert.Equal(GameDataManager.EDecorationType.Mannequin, m.Type);
            Assert.Equal(new Vector3(-1.12f, 4.47f, 0f), m.MannequinData.SpriteLeft);
            Assert.Equal(0.9f, m.MannequinData.IndicationTop, 4);
            // The saved record has default reach positions of (−3,0,0) and (3,0,0) and zero
            // counts.
            Assert.Equal("2|P001:Mannequin:001|(0.000000, 1.000000, 1.000000)|(-1.120000, 4.470000, 0.000000)|(0.520000, -0.430000, 0.000000)|0.9|-0.9|0|0|(-3.000000, 0.000000, 0.000000)|(3.000000, 0.000000, 0.000000)", m.MannequinData.OldPref);
            Assert.True(m.IsCollidOther);
            Assert.False(m.IsLegal);
            Assert.Same(m, Scene.DecorationTool.Target);
            // While it overlaps, the figure is illegal and the tool is locked on it.
            Assert.True(Scene.DecorationTool.IsLock);
            Host.Step();
            Assert.True(Scene.DecorationTool.IsLock);
            // Moving the other collider to x = 5 ends the overlap, and the next frame makes the
            // figure legal and unlocks the tool.
            other.transform.position = new Vector3(5f, 1f, 0f);
            Host.Step();
            Assert.True(m.IsLegal);
            Assert.False(Scene.DecorationTool.IsLock);
        }

        [Fact]
        public void DragMovesScrollsAtTheSideAndAnIllegalDropTweensBack()
        {
            BuildScene(100f);
            Mannequin m = Place(Data);
            m.Unlock();
            m.ManuallySelectThis();
            TouchEventTrigger t = m.Sprite.GetComponent<TouchEventTrigger>();
            Vector3 press = new Vector3(0.5f, 2.5f, 0f);
            t.OnPointerDown(Pointer(press, press));
            // A drag delta of (3,−1) from the press point is expected to put the figure at (3,1).
            t.OnDrag(Pointer(press, new Vector3(3.5f, 1.5f, 0f)));
            Host.Step();
            Assert.Equal(new Vector2(3f, 1f), (Vector2)m.transform.position);
            t.OnPointerUp(Pointer(press, new Vector3(3.5f, 1.5f, 0f)));
            // Releasing writes the new place into the record, with z again equal to y.
            Assert.Equal(new Vector3(3f, 1f, 1f), Data.LocalPosition);

            t.OnPointerDown(Pointer(press, press));
            // A drag far off to the left scrolls the content to x = 10 and leaves the figure
            // overlapping or out of bounds, so it is illegal.
            t.OnDrag(Pointer(press, new Vector3(-20f, 10f, 0f)));
            Host.Step();
            Assert.Equal(10f, Scene.ScrollContent.anchoredPosition.x);
            Assert.False(m.IsLegal);
            t.OnPointerUp(Pointer(press, new Vector3(-20f, 10f, 0f)));
            Host.Run(0.3f);
            // The figure cannot be operated during the return tween; after 0.6 s in all it is back
            // at (3,1) and set.
            Assert.False(m.CanBeOperated);
            Host.Run(0.3f);
            Assert.Equal(new Vector2(3f, 1f), (Vector2)m.transform.localPosition);
            Assert.True(m.CanBeOperated && m.IsSetted);
        }

        [Fact]
        public void ToolConfirmEnterAndDelete()
        {
            BuildScene(100f);
            GameDataManager.Instance.IsDecorating = true;
            Data.RemainedCoinCount = 2;
            Mannequin m = Place(Data);
            int entered = 0;
            m.OnEnterMannequin = () => entered++;
            Host.Step();
            m.ManuallySelectThis();
            Scene.DecorationTool.EnterBtn.onClick.Invoke();
            // Enter makes this record the selected mannequin and fires OnEnterMannequin once.
            Assert.Same(Data, GameDataManager.Instance.CurSelectedMannequinData);
            Assert.Equal(1, entered);
            Scene.DecorationTool.ConfirmBtn.onClick.Invoke();
            Assert.Null(Scene.DecorationTool.Target);

            m.ManuallySelectThis();
            MannequinData data = Data;
            // Delete refunds the record's two remaining coins, zeroes its count and removes it
            // from both the scene dictionary and the data list; each of the three buttons plays
            // one click sound.
            Scene.DecorationTool.DeleteBtn.onClick.Invoke();
            Host.Step();
            Assert.True(m == null);
            Assert.Equal(2, GameDataManager.Instance.Coin);
            Assert.Equal(0, data.RemainedCoinCount);
            Assert.False(Scene.MovableDecorationDic.ContainsKey(data));
            Assert.DoesNotContain(data, GameDataManager.Instance.MannequinDataList);
            Assert.Equal(3, Sounds.Count(s => s == "Common:button"));
        }

        [Fact]
        public void ATapOnTheCoinAreaCollectsCoinsOneByOne()
        {
            BuildScene(100f);
            Data.RemainedCoinCount = 3;
            Mannequin m = Place(Data);
            Host.Step();
            GameDataManager.Instance.IsDecorating = true;
            // While decorating, a tap collects nothing, even after 0.5 s.
            m.CoinTouchArea.OnPointerClick(Pointer(Vector3.zero, Vector3.zero));
            Host.Run(0.5f);
            Assert.Equal(3, m.CoinList.Count);
            GameDataManager.Instance.IsDecorating = false;
            Host.Step();
            // Two taps in one frame: two sequences take a coin each at once, and the second's
            // callbacks that find no coin left do nothing.
            m.CoinTouchArea.OnPointerClick(Pointer(Vector3.zero, Vector3.zero));
            m.CoinTouchArea.OnPointerClick(Pointer(Vector3.zero, Vector3.zero));
            Host.Step();
            Assert.Equal(0, GameDataManager.Instance.Coin);
            Assert.True(Until(() => GameDataManager.Instance.Coin == 2));
            Assert.True(Until(() => GameDataManager.Instance.Coin == 3, 1f));
            Assert.Empty(m.CoinList);
            NoExceptions();
            Assert.Equal("3", Scene.CoinTab.CoinValueTxt.text);
            // The first '#'-separated entry of the saved string shows a suit count of 10 and a
            // coin count of 0 after the taps.
            Assert.Contains("|10|0|", PlayerPrefs.GetString("DressShop-DecorationData-Mannequin").Split('#')[0]);
        }

        [Fact]
        public void SpritesLoadInViewAndUnloadOutOfIt()
        {
            BuildScene(100f);
            Mannequin m = Place(Data);
            // Sprites load asynchronously within a second; Pants has no sprite in this record.
            Assert.True(Until(() => m.IsLoadedSprites == MovableDecoration.ELoadSpriteStatus.Loaded, 1f));
            Assert.Equal("Sprites/mannequin", m.Sprite.sprite.name);
            Assert.Equal("Sprites/P002:Clothes:005", m.Clothes.sprite.name);
            Assert.Null(m.Pants.sprite);
            // Shifting the content by 30 takes the figure out of view; two frames are stepped
            // before sprites are expected to unload.
            Scene.ScrollContent.anchoredPosition = new Vector2(30f, 0f);
            Host.Step();
            Host.Step();
            Assert.Equal(MovableDecoration.ELoadSpriteStatus.NotLoaded, m.IsLoadedSprites);
            Assert.Null(m.Sprite.sprite);
            Assert.Null(m.Clothes.sprite);
        }

        [Fact]
        public void DecoratingHidesTheSuitCountAndCoinArea()
        {
            BuildScene(100f);
            Mannequin m = Place(Data);
            Host.Step();
            Assert.Equal("10/10", m.RemainedSuitCountTxt.text);
            Assert.False(m.EmptyHint.activeSelf);
            GameDataManager.Instance.IsDecorating = true;
            Host.Step();
            Assert.False(m.RemainedSuitCountTxt.transform.parent.gameObject.activeSelf);
            // Decorating hides the suit count and disables both the tap handler and its collider,
            // and leaving decorating turns both back on.
            Assert.False(m.CoinTouchArea.enabled || m.CoinTouchAreaCollider2D.enabled);
            GameDataManager.Instance.IsDecorating = false;
            Host.Step();
            Assert.True(m.CoinTouchArea.enabled && m.CoinTouchAreaCollider2D.enabled);
        }

        [Fact]
        public void PlainDecorationsLoadAndAMovableOneIsPlacedAndDeleted()
        {
            BuildScene(100f);
            GameDataManager.Instance.IsDecorating = true;
            Decoration ground = Prefab<Decoration>("Ground");
            ground.SetData(GameDataManager.Instance.DecorationDataDic[GameDataManager.EDecorationType.Ground].Values.Single());
            ground.SetSpritePath("Sprites/back");
            Assert.Equal(GameDataManager.EDecorationType.Ground, ground.Type);
            Assert.Equal("Sprites/back", ground.Sprite.sprite.name);

            MovableDecoration prefab = Prefab<MovableDecoration>("Deco");
            prefab.Collider2DPoints.PolygonCollider2D = prefab.Collider2D;
            // Each entry is a config key, a '|', then '#'-separated x,y points; the test expects
            // SpriteRight (1,0,0) from this record.
            prefab.Collider2DPoints.PointsKeyValueList.Add("P001:MovableDecoration:001|-1,1#1,0");
            prefab.IndicationCapsuleCollider2D.gameObject.layer = 8;
            MovableDecoration d = Object.Instantiate(prefab, Scene.FollowScrollViewObjects, false);
            Host.Step();
            NoExceptions();
            // The sprite path holds two paths separated by '|'.
            d.CreateData(1, "P001:MovableDecoration:001", "Sprites/mannequin|Sprites/back");
            Assert.Equal(GameDataManager.EDecorationType.MovableDecoration, d.Type);
            Assert.Equal(new Vector3(1f, 0f, 0f), d.MovableDecorationData.SpriteRight);
            GameDataManager.Instance.AddMovableDecoration(d);
            Assert.True(Until(() => d.IsLoadedSprites == MovableDecoration.ELoadSpriteStatus.Loaded, 1f));
            Assert.False(Scene.DecorationTool.IsLock);
            // Delete removes the decoration's record from both the data dictionary and the
            // temporary added list.
            Scene.DecorationTool.DeleteBtn.onClick.Invoke();
            Host.Step();
            Assert.True(d == null);
            Assert.Empty(GameDataManager.Instance.DecorationDataDic[GameDataManager.EDecorationType.MovableDecoration]);
            Assert.Empty(GameDataManager.Instance.TemporaryAddMovableDecorationDataList);

            // One made over another overlaps it.
            Object.Instantiate(prefab, Scene.FollowScrollViewObjects, false).CreateData(1, "P001:MovableDecoration:001", "Sprites/mannequin|Sprites/back");
            MovableDecoration over = Object.Instantiate(prefab, Scene.FollowScrollViewObjects, false);
            // The first copy made at the same spot makes the second one overlap.
            over.CreateData(1, "P001:MovableDecoration:001", "Sprites/mannequin|Sprites/back");
            Assert.True(over.IsCollidOther);
        }
    }
}
