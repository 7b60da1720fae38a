/*
 * Gives the shop tests a common world, remade for each test because xUnit builds a fresh test
 * class per test. The constructor clears the GameDataManager singleton, records sound requests,
 * and registers sprites and prefabs with the host. It also prepares the Mannequin template that
 * Place copies. BuildScene then assembles PBase with P001Scene while inactive and wakes it. Fill
 * and Child give components the child objects their public fields expect, and Until steps the host
 * until a condition holds.
 */
using System;
using System.Linq;
using System.Reflection;
using ContainerCore.CommonUI;
using Spine;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    /// <summary>
    /// The shop as a scene would hold it: the prefabs the game loads, registered with the host under an
    /// inactive holder, and PBase with P001Scene and its nodes. GameDataManager starts afresh.
    /// </summary>
    public abstract class ShopWorld : World
    {
        /// <summary>
        /// These are the component types Fill creates for unset public fields. Fields of other
        /// types are left null.
        /// </summary>
        static readonly Type[] Parts = { typeof(SpriteRenderer), typeof(DynamicAsset), typeof(PolygonCollider2D), typeof(CapsuleCollider2D),
            typeof(BoxCollider2D), typeof(Collider2DPoints), typeof(DragScrollRect), typeof(TouchEventTrigger), typeof(TextMeshProUGUI),
            typeof(Button), typeof(CanvasGroup), typeof(SkeletonAnimation) };
        /// <summary>
        /// The holder is inactive, so prefabs built under it never wake; only their instances do.
        /// </summary>
        protected readonly GameObject Holder;
        protected readonly SkeletonDataAsset Skeleton;
        protected readonly Mannequin Figure;
        /// <summary>
        /// Sound keys, in the order the game asked for them.
        /// </summary>
        protected readonly System.Collections.Generic.List<string> Sounds = new System.Collections.Generic.List<string>();
        protected P001Scene Scene;

        protected ShopWorld()
        {
            // Clearing the private static "instance" field makes Instance build a fresh
            // GameDataManager, so state from another test cannot leak in.
            typeof(GameDataManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            GameDataManager.Instance.CallLuaPlaySoundEffect = s => Sounds.Add(s);
            Holder = new GameObject("Prefabs");
            Holder.SetActive(false);
            Skeleton = ScriptableObject.CreateInstance<SkeletonDataAsset>();
            // The skins and animations, 0.5 s each, are ones the guests and bags look up by name.
            foreach (string s in new[] { "default", "a", "b", "c" }) Skeleton.GetSkeletonData(true).skins.Add(new Skin(s));
            foreach (string a in new[] { "ani_npcWalk_01", "ani_npcWalk_02", "ani_npcWalk_03", "ani_npcLookAround", "ani_npcFail", "ani_npcChoose", "ani_npcSuccess", "ani_clothingPackaging" })
                Skeleton.GetSkeletonData(true).animations.Add(new Spine.Animation(a, 0.5f));
            // Each sprite is named after its path, so tests can check which path was loaded
            // through sprite.name.
            foreach (string p in new[] { "Sprites/mannequin", "Sprites/back", "Sprites/P002:Clothes:005" }) Host.RegisterAsset(p, new Sprite { name = p });

            Host.RegisterAsset("Contents/P001Main/Prefabs/DecorationTool.prefab", Prefab<DecorationTool>("DecorationTool").gameObject);
            Coin coin = Prefab<Coin>("Coin");
            Host.RegisterAsset("Coin", coin.gameObject);
            PackBag bag = Prefab<PackBag>("PackBag");
            bag.SkeletonAnimation.skeletonDataAsset = Skeleton;
            bag.FlyDuration = 0.3f;
            Host.RegisterAsset("PackBag", bag.gameObject);
            NormalGuest guest = Prefab<NormalGuest>("Guest");
            guest.SkeletonAnimation.skeletonDataAsset = Skeleton;
            guest.NormalGuestType = NormalGuest.ENormalGuestType.Skinny;
            guest.PackBagPrefabPath = "PackBag";
            // Guests walk at 0.25 and enter from x -12 or x 12. Their scale changes by 0.05 per
            // unit of height.
            guest.WalkSpeed = 0.25f;
            guest.EnterLeftPosX = -12f;
            guest.EnterRightPosX = 12f;
            guest.StandardScale = 1f;
            guest.PerPosYScaleChange = 0.05f;
            Host.RegisterAsset("Guest", guest.gameObject);

            Figure = Prefab<Mannequin>("Mannequin");
            Figure.StandardScale = 1f;
            Figure.PerPosYScaleChange = 0.05f;
            Figure.ReachBoundaryContentMoveSpeed = 10f;
            // The points component writes into the figure's own polygon collider. This entry is
            // the one for key "P001:Mannequin:001".
            Figure.Collider2DPoints.PolygonCollider2D = Figure.Collider2D;
            Figure.Collider2DPoints.PointsKeyValueList.Add("P001:Mannequin:001|-1.12,4.47#0.52,-0.43#0,0");
            Figure.IndicationCapsuleCollider2D.size = new Vector2(2f, 1.8f);
            Figure.CoinTouchAreaCollider2D.size = new Vector2(2f, 1f);
            Figure.LeftGuestReachPos.localPosition = new Vector3(-3f, 0f, 0f);
            Figure.RightGuestReachPos.localPosition = new Vector3(3f, 0f, 0f);
            Child(Figure.gameObject, "SuitCount").transform.SetParent(Figure.transform, false);
            // The count text is moved from its own child into SuitCount.
            Figure.RemainedSuitCountTxt.transform.SetParent(Figure.transform.Find("SuitCount"), false);
        }

        /// <summary>Builds PBase with P001Scene, its UI nodes, drag area, scroll view and coin tab, then wakes it.</summary>
        protected P001Scene BuildScene(float firstGuestWait = 1f, float guestInterval = 3f, Action<GameObject> beforeAwake = null)
        {
            GameObject pbase = new GameObject("PBase");
            // PBase stays inactive until every field is set, so P001Scene's Awake sees a complete
            // scene.
            pbase.SetActive(false);
            GameObject ui = Child(pbase, "GameUI"), anchor = Child(pbase, "AnchorUI");
            // Every inner node name gets a child under both GameUI and AnchorUI, in enum order.
            foreach (string n in Enum.GetNames(typeof(P001Scene.EUINodeInnerNodeType))) { Child(ui, n); Child(anchor, n); }
            Scene = pbase.AddComponent<P001Scene>();
            Scene.GameUI = ui.transform;
            Scene.AnchorUI = anchor.transform;
            Fill(Scene);
            // The drag area spans x -10 to 10 and y -5 to 6.
            Scene.DragAreaTop.position = new Vector3(0f, 6f, 0f);
            Scene.DragAreaBottom.position = new Vector3(0f, -5f, 0f);
            Scene.DragAreaLeft.position = new Vector3(-10f, 0f, 0f);
            Scene.DragAreaRight.position = new Vector3(10f, 0f, 0f);
            Scene.ScrollRect = Child(pbase, "ScrollView").AddComponent<CustomScrollRect>();
            Scene.ScrollContent = Child(Scene.ScrollRect.gameObject, "Content").AddComponent<RectTransform>();
            Scene.ScrollContent.sizeDelta = new Vector2(2000f, 0f);
            Scene.ScrollRect.content = Scene.ScrollContent;
            Scene.CoinTab = Child(pbase, "CoinTab").AddComponent<CoinTab>();
            Scene.CoinTab.CoinPrefabPath = "Coin";
            Scene.CoinTab.CoinValueTxt = Child(Scene.CoinTab.gameObject, "Value").AddComponent<TextMeshProUGUI>();
            Scene.NormalGuestPrefabPath = new[] { "Guest" };
            Scene.AfterLoadedSceneCreateNormalGuestWaitTime = firstGuestWait;
            Scene.CreateNormalGuestInterval = guestInterval;
            // The hook runs while PBase is still inactive, so it can rearrange nodes before Awake.
            beforeAwake?.Invoke(pbase);
            pbase.SetActive(true);
            return Scene;
        }

        /// <summary>Places a figure for a saved record, as the game does on load.</summary>
        protected Mannequin Place(MannequinData data)
        {
            // Each figure is a copy of the template, placed among the objects that follow the
            // scroll view.
            Mannequin m = Object.Instantiate(Figure, Scene.FollowScrollViewObjects, false);
            m.SetData(data);
            // The path list starts with the body sprite, then "key#Sprites/key" for each
            // decoration key, joined by '|'. For example, key P002:Clothes:005 gives
            // "Sprites/mannequin|P002:Clothes:005#Sprites/P002:Clothes:005".
            m.SetSpritePath(string.Join("|", new[] { "Sprites/mannequin" }.Concat(data.DecoConfigKeyDic.Values.Select(k => k + "#Sprites/" + k))));
            // The scene tracks the figure by its record, as it does for loaded figures.
            Scene.MovableDecorationDic.Add(data, m);
            return m;
        }

        protected T Prefab<T>(string name) where T : Component
        {
            T c = Child(Holder, name).AddComponent<T>();
            Fill(c);
            return c;
        }

        /// <summary>Gives each unset public part field (objects, transforms, renderers, colliders, UI) a child of its own.</summary>
        protected static void Fill(Component c)
        {
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                Type t = f.FieldType;
                // Fields already set are skipped, as are types other than GameObject, Transform
                // and the Parts list.
                if (f.GetValue(c) != null || !(t == typeof(GameObject) || t == typeof(Transform) || Parts.Contains(t))) continue;
                GameObject child = Child(c.gameObject, f.Name);
                // A GameObject field gets the child itself, a Transform field gets its transform,
                // and any other field gets a new component of the field's type on the child.
                f.SetValue(c, t == typeof(GameObject) ? child : t == typeof(Transform) ? (object)child.transform : child.AddComponent(t));
            }
        }

        protected static GameObject Child(GameObject parent, string name)
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(parent.transform, false);
            return go;
        }

        protected static bool Until(Func<bool> done, float seconds = 30f)
        {
            // The loop steps until the condition holds or the time is up. Checking once more on
            // return counts a condition met on the last step.
            float end = Time.time + seconds;
            while (!done() && Time.time < end) Host.Step();
            return done();
        }

        protected static void NoExceptions()
        {
            // The test fails if any exception-level entry was logged. The list is read under a
            // lock on itself.
            lock (Debug.Logs) Assert.DoesNotContain(Debug.Logs, l => l.Key == LogType.Exception);
        }

        protected static PointerEventData Pointer(Vector3 pressAt, Vector3 at)
        {
            // The press and the current raycast carry separate world positions, for handlers that
            // compare them.
            return new PointerEventData(null) { pointerPressRaycast = new RaycastResult { worldPosition = pressAt }, pointerCurrentRaycast = new RaycastResult { worldPosition = at } };
        }
    }
}
