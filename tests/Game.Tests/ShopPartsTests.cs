/*
 * Tests three shop parts and a dress scene, each built from the prefabs and scene that ShopWorld
 * sets up fresh for every test. The first test binds, locks, unlocks and resets a DecorationTool
 * and counts handlers and sounds. The second runs a PackBag from its packing animation to its
 * flight and callback. The third covers polygon points read from text, trigger overlaps, drag
 * scrolling under lock, and P003Scene clearing its parts when it wakes.
 */
using System.Collections.Generic;
using ContainerCore.CommonUI;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Game.Tests
{
    public class ShopPartsTests : ShopWorld
    {
        [Fact]
        public void DecorationToolBindsOnceShowsEnterForFiguresAndLocks()
        {
            BuildScene(100f);
            DecorationTool tool = Scene.DecorationTool;
            // Both figures come from saved records; the second is turned into a plain movable
            // decoration, which is why the Enter button is hidden when it is bound later.
            Mannequin figure = Place(GameDataManager.Instance.MannequinDataList[0]), other = Place(GameDataManager.Instance.MannequinDataList[1]);
            other.Type = GameDataManager.EDecorationType.MovableDecoration;
            int confirmed = 0;
            System.Action confirm = () => confirmed++;
            tool.SetDecorationTool(figure, confirm, () => { }, () => { });
            // Binding the same target twice must not stack handlers, so one confirm delegate
            // stays.
            tool.SetDecorationTool(figure, confirm, () => { }, () => { });
            Assert.Single(tool.OnConfirm.GetInvocationList());
            Assert.True(tool.EnterBtn.gameObject.activeSelf);
            Assert.Equal(1f, tool.CanvasGroup.alpha);
            // A click on Confirm runs the confirm action once and plays the common button sound.
            tool.ConfirmBtn.OnPointerClick(new PointerEventData(null));
            Assert.Equal(1, confirmed);
            Assert.Equal(new[] { "Common:button" }, Sounds);
            // While locked, neither a new bind nor a reset replaces the bound figure.
            tool.Lock();
            tool.SetDecorationTool(other, confirm, null, null);
            tool.ResetDecorationTool();
            Assert.Same(figure, tool.Target);
            tool.Unlock();
            // Binding another target without a reset drops the first one's handlers.
            tool.SetDecorationTool(other, () => confirmed += 10, null, null);
            Assert.Single(tool.OnConfirm.GetInvocationList());
            Assert.False(tool.EnterBtn.gameObject.activeSelf);
            // A reset drops the target and all handlers and makes the tool non-interactable, so
            // the click below neither confirms nor adds a second sound.
            tool.ResetDecorationTool();
            Assert.Null(tool.Target);
            Assert.Null(tool.OnConfirm);
            Assert.False(tool.CanvasGroup.interactable);
            tool.ConfirmBtn.onClick.Invoke();
            Assert.Single(Sounds);
        }

        [Fact]
        public void PackBagPacksFliesThenCallsBackAndGoes()
        {
            BuildScene(100f);
            // The bag stays hidden until it is asked to pack.
            PackBag bag = Object.Instantiate((GameObject)Host.GetAsset("PackBag"), Scene.FollowScrollViewObjects, false).GetComponent<PackBag>();
            Assert.False(bag.gameObject.activeSelf);
            Vector3 at = Vector3.zero;
            // The callback records where the bag was when its flight ended. The target is (1, 2,
            // 0).
            bag.PackAndFlyToNormalGuest(new Vector3(1f, 2f, 0f), () => at = bag.transform.localPosition);
            Host.Step();
            Assert.Equal("ani_clothingPackaging", bag.SkeletonAnimation.AnimationName);
            // With FlyDuration set to 0.3 in ShopWorld, the bag should fly and destroy itself well
            // within a second. Unity's == null reports a destroyed object.
            Assert.True(Until(() => bag == null, 1f));
            Assert.True(Vector3.Distance(new Vector3(1f, 2f, 0f), at) < 0.1f);
        }

        [Fact]
        public void CollidersScrollingAndTheDressScene()
        {
            BuildScene(100f);
            GameObject go = new GameObject("Points");
            // The object stays inactive until the fields below are set, so the components see them
            // when they wake.
            go.SetActive(false);
            Collider2DPoints points = go.AddComponent<Collider2DPoints>();
            points.PolygonCollider2D = go.AddComponent<PolygonCollider2D>();
            // Each entry is a key, then '|', then points joined by '#', each point as x,y. This
            // entry gives (1,2) and (3,4) under key "k".
            points.PointsKeyValueList.Add("k|1,2#3,4");
            go.SetActive(true);
            points.SetPoints("k");
            Assert.Equal(new[] { new Vector2(1f, 2f), new Vector2(3f, 4f) }, points.PolygonCollider2D.GetPath(0));
            // An unknown key throws instead of leaving the old path.
            Assert.Throws<KeyNotFoundException>(() => points.SetPoints("x"));

            Mannequin m = Place(GameDataManager.Instance.MannequinDataList[0]);
            InteractionCollider2D ic = go.AddComponent<InteractionCollider2D>();
            ic.MovableDecoration = m;
            // All three triggers start on the figure at (2, 3). The plain one is untagged and must
            // be ignored. The tagged one starts far off at x 20, and the second starts inactive.
            BoxCollider2D plain = new GameObject("Plain").AddComponent<BoxCollider2D>(), tagged = new GameObject("Tagged").AddComponent<BoxCollider2D>();
            BoxCollider2D second = new GameObject("Second").AddComponent<BoxCollider2D>();
            foreach (BoxCollider2D b in new[] { plain, tagged, second }) { b.isTrigger = true; b.transform.position = new Vector3(2f, 3f, 0f); }
            tagged.tag = second.tag = "MovableDecoration";
            tagged.transform.position = new Vector3(20f, 0f, 0f);
            second.gameObject.SetActive(false);
            Host.Step();
            Assert.False(m.IsCollidOther);
            tagged.transform.position = new Vector3(2.5f, 3f, 0f);
            second.gameObject.SetActive(true);
            Host.Step();
            Assert.True(m.IsCollidOther);
            // One leaving clears the flag; the other's stay sets it again.
            second.enabled = false;
            Host.Step();
            Assert.True(m.IsCollidOther);
            tagged.transform.position = new Vector3(20f, 0f, 0f);
            Host.Step();
            Assert.False(m.IsCollidOther);

            DragScrollRect drag = m.DragScrollRect;
            // Every drag event below moves the pointer 5 units in x.
            PointerEventData move = new PointerEventData(null) { delta = new Vector2(5f, 0f) };
            drag.OnBeginDrag(move);
            drag.OnDrag(move);
            drag.OnEndDrag(move);
            Host.Step();
            // The locked figure's drag scrolls the view, and the objects that follow it move by
            // the same 5.
            Assert.Equal(5f, Scene.FollowScrollViewObjects.position.x);
            m.Unlock();
            drag.OnBeginDrag(move);
            drag.OnDrag(move);
            // Relocking mid-drag still leaves the scroll content at 5, the place the first drag
            // left it.
            m.Lock();
            drag.OnDrag(move);
            Assert.Equal(5f, Scene.ScrollContent.anchoredPosition.x);

            GameObject p3 = new GameObject("P003");
            p3.SetActive(false);
            P003Scene dress = p3.AddComponent<P003Scene>();
            Fill(dress);
            // Values set before activation are cleared when the scene wakes.
            dress.Hair.sprite = new Sprite();
            dress.Dress_DA.assetData = ScriptableObject.CreateInstance<DynamicAssetData>();
            p3.SetActive(true);
            Assert.Null(dress.Hair.sprite);
            Assert.Null(dress.Dress_DA.assetData);
            // The dress scene takes the selected record from GameDataManager.
            Assert.Same(GameDataManager.Instance.CurSelectedMannequinData, dress.CurSelectedMannequinData);
        }
    }
}
