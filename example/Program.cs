/*
 * Builds a shop scene entirely in code and runs it with console output. Sprites and prefab objects
 * are registered with Host under the paths the game components are given, a PBase object carrying
 * P001Scene is assembled and filled, and one Mannequin copy is placed for each MannequinData that
 * GameDataManager holds. Main then calls Host.Step frame by frame. It logs new guests, sales and
 * coin totals, and taps every figure's coin area every 240th frame until the stop condition holds.
 * Prefab, Fill and Child share the static holder and build every part as a named child object.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using ContainerCore.CommonUI;
using Spine;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Example
{
    /// <summary>
    /// The host's part only: registers the prefabs the shop loads (made from the game's components, with
    /// blank sprites and a placeholder skeleton), builds PBase with P001Scene, places the saved figures
    /// and steps the stand-in engine's frames while guests come, buy and the coins are collected.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Component types Fill will create for an empty public field. Contains compares Type
        /// objects, so only exact types match and a field typed as a subclass of one of these is
        /// left empty.
        /// </summary>
        static readonly Type[] Parts = { typeof(SpriteRenderer), typeof(DynamicAsset), typeof(PolygonCollider2D), typeof(CapsuleCollider2D),
            typeof(BoxCollider2D), typeof(Collider2DPoints), typeof(DragScrollRect), typeof(TouchEventTrigger), typeof(TextMeshProUGUI),
            typeof(Button), typeof(CanvasGroup), typeof(SkeletonAnimation) };
        /// <summary>
        /// Set inactive before any prefab is built under it, so the prefabs sit in an inactive
        /// hierarchy while they are configured; only the copies made from them run.
        /// </summary>
        static GameObject holder;

        static void Main()
        {
            // Runs every Host.OnReset handler first; in the shown code these empty the tween list
            // and the received stat events, so nothing from an earlier run carries over.
            Host.Reset();
            // A fresh folder for each run: the Guid's "N" format gives 32 hex digits without
            // hyphens. The last line of Main deletes the folder with everything in it.
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "shop-example-" + Guid.NewGuid().ToString("N"));
            // Sound effects go to the console, stamped with Time.time in a 5-wide field with two
            // decimals, for example "[ 3.50s] sound" followed by the sound's name.
            GameDataManager.Instance.CallLuaPlaySoundEffect = s => Console.WriteLine($"[{Time.time,5:F2}s] sound {s}");
            holder = new GameObject("Prefabs");
            holder.SetActive(false);
            SkeletonDataAsset skeleton = ScriptableObject.CreateInstance<SkeletonDataAsset>();
            foreach (string s in new[] { "default", "girl", "boy", "lady" }) skeleton.GetSkeletonData(true).skins.Add(new Skin(s));
            foreach (string a in new[] { "ani_npcWalk_01", "ani_npcWalk_02", "ani_npcWalk_03", "ani_npcLookAround", "ani_npcFail", "ani_npcChoose", "ani_npcSuccess", "ani_clothingPackaging" })
                skeleton.GetSkeletonData(true).animations.Add(new Spine.Animation(a, 0.8f));
            // Each sprite is registered under its own path, which is also its name; the sprite
            // paths built for each figure below refer to these two.
            foreach (string p in new[] { "Sprites/mannequin", "Sprites/P002:Clothes:005" }) Host.RegisterAsset(p, new Sprite { name = p });

            Host.RegisterAsset("Contents/P001Main/Prefabs/DecorationTool.prefab", Prefab<DecorationTool>("DecorationTool").gameObject);
            Host.RegisterAsset("Coin", Prefab<Coin>("Coin").gameObject);
            PackBag bag = Prefab<PackBag>("PackBag");
            bag.SkeletonAnimation.skeletonDataAsset = skeleton;
            bag.FlyDuration = 0.3f;
            // Registered under "PackBag", the same path the guest prefab is given as
            // PackBagPrefabPath.
            Host.RegisterAsset("PackBag", bag.gameObject);
            NormalGuest guest = Prefab<NormalGuest>("Guest");
            guest.SkeletonAnimation.skeletonDataAsset = skeleton;
            guest.NormalGuestType = NormalGuest.ENormalGuestType.Fatty;
            guest.PackBagPrefabPath = "PackBag";
            guest.WalkSpeed = 0.2f;
            guest.EnterLeftPosX = -12f;
            guest.EnterRightPosX = 12f;
            guest.StandardScale = 1f;
            guest.PerPosYScaleChange = 0.05f;
            Host.RegisterAsset("Guest", guest.gameObject);
            Mannequin figure = Prefab<Mannequin>("Mannequin");
            figure.StandardScale = 1f;
            figure.PerPosYScaleChange = 0.05f;
            figure.Collider2DPoints.PolygonCollider2D = figure.Collider2D;
            figure.Collider2DPoints.PointsKeyValueList.Add("P001:Mannequin:001|-1.12,4.47#0.52,-0.43#0,0");
            figure.IndicationCapsuleCollider2D.size = new Vector2(2f, 1.8f);
            figure.CoinTouchAreaCollider2D.size = new Vector2(2f, 1f);
            // RemainedSuitCountTxt, which Fill created directly under the figure, is moved under a
            // new SuitCount child; false keeps its local transform rather than its world one.
            figure.RemainedSuitCountTxt.transform.SetParent(Child(figure.gameObject, "SuitCount").transform, false);

            GameObject pbase = new GameObject("PBase");
            // PBase stays inactive until every field below is set and is switched on in one step,
            // so P001Scene becomes active with its references already in place.
            pbase.SetActive(false);
            GameObject ui = Child(pbase, "GameUI"), anchor = Child(pbase, "AnchorUI");
            // Each name of EUINodeInnerNodeType gets a node of that name under both GameUI and
            // AnchorUI.
            foreach (string n in Enum.GetNames(typeof(P001Scene.EUINodeInnerNodeType))) { Child(ui, n); Child(anchor, n); }
            P001Scene scene = pbase.AddComponent<P001Scene>();
            scene.GameUI = ui.transform;
            scene.AnchorUI = anchor.transform;
            // Fill only sets fields that are still null, so GameUI and AnchorUI, set just above,
            // are kept. The four drag-area transforms it makes are then placed so they span x from
            // -10 to 10 and y from -5 to 6.
            Fill(scene);
            scene.DragAreaTop.position = new Vector3(0f, 6f, 0f);
            scene.DragAreaBottom.position = new Vector3(0f, -5f, 0f);
            scene.DragAreaLeft.position = new Vector3(-10f, 0f, 0f);
            scene.DragAreaRight.position = new Vector3(10f, 0f, 0f);
            // CustomScrollRect, CoinTab and RectTransform are not in Parts, so Fill leaves them
            // and they are made here. The chained assignment gives ScrollRect.content and
            // ScrollContent the same RectTransform.
            scene.ScrollRect = Child(pbase, "ScrollView").AddComponent<CustomScrollRect>();
            scene.ScrollRect.content = scene.ScrollContent = Child(scene.ScrollRect.gameObject, "Content").AddComponent<RectTransform>();
            scene.CoinTab = Child(pbase, "CoinTab").AddComponent<CoinTab>();
            scene.CoinTab.CoinPrefabPath = "Coin";
            scene.CoinTab.CoinValueTxt = Child(scene.CoinTab.gameObject, "Value").AddComponent<TextMeshProUGUI>();
            scene.NormalGuestPrefabPath = new[] { "Guest" };
            scene.AfterLoadedSceneCreateNormalGuestWaitTime = 1f;
            scene.CreateNormalGuestInterval = 2f;
            pbase.SetActive(true);

            // One copy of the figure prefab per saved MannequinData. Each copy goes under
            // FollowScrollViewObjects with its local transform kept and is listed in
            // MovableDecorationDic under its data.
            foreach (MannequinData data in GameDataManager.Instance.MannequinDataList)
            {
                Mannequin m = Object.Instantiate(figure, scene.FollowScrollViewObjects, false);
                m.SetData(data);
                // The sprite path starts with the mannequin sprite, then adds "key#Sprites/key"
                // for each dressed key, joined by "|". A figure dressed in P002:Clothes:005 gets
                // "Sprites/mannequin|P002:Clothes:005#Sprites/P002:Clothes:005".
                m.SetSpritePath(string.Join("|", new[] { "Sprites/mannequin" }.Concat(data.DecoConfigKeyDic.Values.Select(k => k + "#Sprites/" + k))));
                scene.MovableDecorationDic.Add(data, m);
                Console.WriteLine($"Figure at {data.LocalPosition}: {data.RemainedSuitCount} suits, dressed in {string.Join(",", data.DecoConfigKeyDic.Values)}");
            }

            // HashSet.Add is true only the first time, so the Where below yields each guest's data
            // once and each arrival is printed once.
            var seen = new System.Collections.Generic.HashSet<NormalGuestData>();
            int sales = 0, coins = 0;
            // Runs until three things all hold: at least two sales, at least one coin collected,
            // and no coin left waiting. It also stops once Time.time reaches 120 s, whichever
            // comes first.
            while ((sales < 2 || coins == 0 || scene.CoinTab.CoinList.Count > 0) && Time.time < 120f)
            {
                // Total suits before the step; a drop after the step counts as one sale.
                int suits = GameDataManager.Instance.MannequinDataList.Sum(d => d.RemainedSuitCount);
                Host.Step();
                foreach (var g in scene.NormalGuestDic.Where(g => seen.Add(g.Key)))
                    Console.WriteLine($"[{Time.time,5:F2}s] guest ({g.Value.SkeletonAnimation.initialSkinName}) walks in to the figure at {g.Key.Target.LocalPosition}");
                if (GameDataManager.Instance.MannequinDataList.Sum(d => d.RemainedSuitCount) < suits)
                    Console.WriteLine($"[{Time.time,5:F2}s] sale #{++sales}: coins waiting {scene.CoinTab.CoinList.Count}, suits left {string.Join("/", GameDataManager.Instance.MannequinDataList.Select(d => d.RemainedSuitCount))}");
                // On every 240th frame, and only while coins are waiting, each figure's coin area
                // is clicked. OfType skips dictionary values that are not Mannequins.
                if (Time.frameCount % 240 == 0 && scene.CoinTab.CoinList.Count > 0)
                {
                    Console.WriteLine($"[{Time.time,5:F2}s] tap on every figure's coins");
                    foreach (Mannequin m in scene.MovableDecorationDic.Values.OfType<Mannequin>())
                        m.CoinTouchArea.OnPointerClick(new PointerEventData(null));
                }
                // coins holds the last total printed; the assignment inside the message updates
                // it, and a nonzero value meets the loop's coin condition.
                if (GameDataManager.Instance.Coin != coins)
                    Console.WriteLine($"[{Time.time,5:F2}s] coin collected, total {coins = GameDataManager.Instance.Coin}");
            }
            Console.WriteLine($"Guests: {seen.Count}, sales: {sales}, coins collected: {GameDataManager.Instance.Coin} (tab shows {scene.CoinTab.CoinValueTxt.text}), waiting: {scene.CoinTab.CoinList.Count}");
            // The saved figure data is one PlayerPrefs string; it is split on '#' and each piece
            // is printed on its own line.
            foreach (string record in PlayerPrefs.GetString("DressShop-DecorationData-Mannequin").Split('#'))
                Console.WriteLine("Saved: " + record);
            // Removes the run's data folder and everything in it.
            Directory.Delete(Application.persistentDataPath, true);
        }

        /// <summary>
        /// Makes a child of holder with the given name, adds T and fills T's empty part fields; the
        /// caller configures and registers the result.
        /// </summary>
        static T Prefab<T>(string name) where T : Component
        {
            T c = Child(holder, name).AddComponent<T>();
            Fill(c);
            return c;
        }

        /// <summary>Gives each unset public part field (objects, transforms, renderers, colliders, UI) a child of its own.</summary>
        static void Fill(Component c)
        {
            // Only public instance fields are seen. A field already set is kept, and a field whose
            // type is not exactly GameObject, Transform or one of Parts is skipped.
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                Type t = f.FieldType;
                if (f.GetValue(c) != null || !(t == typeof(GameObject) || t == typeof(Transform) || Parts.Contains(t))) continue;
                GameObject child = Child(c.gameObject, f.Name);
                // The child is named after the field and is stored as itself, as its transform or
                // as a new component of the field's type. For example, a null public BoxCollider2D
                // field gets a child of its name carrying a BoxCollider2D.
                f.SetValue(c, t == typeof(GameObject) ? child : t == typeof(Transform) ? (object)child.transform : child.AddComponent(t));
            }
        }

        static GameObject Child(GameObject parent, string name)
        {
            GameObject go = new GameObject(name);
            // false keeps the new object's default local position, rotation and scale relative to
            // the parent.
            go.transform.SetParent(parent.transform, false);
            return go;
        }
    }
}
