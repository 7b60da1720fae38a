/*
 * Puts a mannequin decoration in the shop scene and draws its outfit on layered renderers, one or
 * two per item type. SetSpritePath parses a saved path string into per-type sprite paths.
 * CreateData (new placement) or SetData (restore from saved data) fills MannequinData and sets
 * IsCreated; Update does nothing until then. Each frame Update moves the mannequin while dragging,
 * checks its vertical bounds, and loads or unloads its sprites through DynamicallySetSprite as it
 * enters or leaves the horizontal drag area. Sprite loads are queued per item type under a key
 * built from GetHashCode, and WaitLoadedAllDecoSprites marks loading done once every path has
 * answered. Coins left on the mannequin are collected by tap or when it is deleted, and each
 * collection saves the data.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using TORVILOR;
using AssetBundleBrowser.AssetBundlePacker;
using DG.Tweening;

/// <summary>
/// 人台
/// </summary>
public class Mannequin : MovableDecoration
{
    /// <summary>
    /// 换装回调
    /// </summary>
    public Action OnEnterMannequin;
    
    /// <summary>
    /// Renderers are grouped by item type in spriteRendererDic by BeginAwake: index 0 is the field
    /// without the _s suffix and index 1 the _s one. Shoes, Necklace, Earring and Makeup have only
    /// one renderer.
    /// </summary>
    public SpriteRenderer Dress;
    public SpriteRenderer Dress_s;
    /// <summary>
    /// Copied into dressDynamicAssets so that dress path i drives both Dress renderer i and dynamic
    /// asset i.
    /// </summary>
    public DynamicAsset Dress_DA;
    public DynamicAsset Dress_DA_s;
    public SpriteRenderer Clothes;
    public SpriteRenderer Clothes_s;
    public SpriteRenderer Pants;
    public SpriteRenderer Pants_s;
    public SpriteRenderer Coat;
    public SpriteRenderer Coat_s;
    public SpriteRenderer Shoes;
    public SpriteRenderer Hair;
    public SpriteRenderer Hair_s;
    public SpriteRenderer Headwear;
    public SpriteRenderer Headwear_s;
    public SpriteRenderer Handwear;
    public SpriteRenderer Handwear_s;
    public SpriteRenderer Necklace;
    public SpriteRenderer Earring;
    public SpriteRenderer Makeup;

    /// <summary>
    /// Captured in BeginAwake. Each dress load offsets the renderer from these stored positions,
    /// not from its current one, so repeated loads do not add up their offsets.
    /// </summary>
    public Vector3[] DressOriginLocalPoses = new Vector3[2];

    /// <summary>
    /// Filled by SetSpritePath and read by LoadExistedDecoSprites. Path i of a type is drawn by
    /// renderer i of that type, so no list may hold more entries than that type has renderers.
    /// </summary>
    public Dictionary<GameDataManager.EItemType, List<string>> ExistedDecoSpritePathDic = new Dictionary<GameDataManager.EItemType, List<string>>();

    /// <summary>
    /// 舞台衣服数量 TMPro组件
    /// </summary>
    public TextMeshProUGUI RemainedSuitCountTxt;

    /// <summary>
    /// 空状态提示
    /// </summary>
    public GameObject EmptyHint;

    /// <summary>
    /// 空状态提示按钮
    /// </summary>
    public Button AddDecoBtn;

    /// <summary>
    /// 装饰增加按钮图片
    /// </summary>
    public GameObject AddDecoImage;

    /// <summary>
    /// Filled by the CoinTab callback in SetData and emptied from the front by the animated
    /// CollectCoin.
    /// </summary>
    public List<Coin> CoinList = new List<Coin>();

    /// <summary>
    /// 左侧顾客到达点
    /// </summary>
    public Transform LeftGuestReachPos;

    /// <summary>
    /// 右侧顾客到达点
    /// </summary>
    public Transform RightGuestReachPos;

    /// <summary>
    /// 金钱触碰区域碰撞体2D
    /// </summary>
    public BoxCollider2D CoinTouchAreaCollider2D;

    /// <summary>
    /// 金钱触碰区域
    /// </summary>
    public TouchEventTrigger CoinTouchArea;

    /// <summary>
    /// 人台数据
    /// </summary>
    public MannequinData MannequinData;

    /// <summary>
    /// 已加载的衣服数量
    /// </summary>
    public int LoadedExitedDecoCount;

    /// <summary>
    /// Built once in BeginAwake. Every loop that clears or loads outfit sprites goes through this
    /// map, so a renderer left out of it is never touched.
    /// </summary>
    private Dictionary<GameDataManager.EItemType, SpriteRenderer[]> spriteRendererDic = new Dictionary<GameDataManager.EItemType, SpriteRenderer[]>();

    /// <summary>
    /// Index matches the Dress renderer index: 0 for Dress, 1 for Dress_s.
    /// </summary>
    private DynamicAsset[] dressDynamicAssets = new DynamicAsset[2];

    #region 继承的方法

    /// <summary>
    /// Must run before anything else indexes spriteRendererDic or dressDynamicAssets, because every
    /// later method depends on them.
    /// </summary>
    protected override void BeginAwake()
    {
        // Dictionary.Add throws on a duplicate key, so this setup can run only once per instance.
        spriteRendererDic.Add(GameDataManager.EItemType.Dress, new SpriteRenderer[] { Dress, Dress_s });
        spriteRendererDic.Add(GameDataManager.EItemType.Clothes, new SpriteRenderer[] { Clothes, Clothes_s });
        spriteRendererDic.Add(GameDataManager.EItemType.Pants, new SpriteRenderer[] { Pants, Pants_s });
        spriteRendererDic.Add(GameDataManager.EItemType.Coat, new SpriteRenderer[] { Coat, Coat_s });
        spriteRendererDic.Add(GameDataManager.EItemType.Shoes, new SpriteRenderer[] { Shoes });
        spriteRendererDic.Add(GameDataManager.EItemType.Hair, new SpriteRenderer[] { Hair, Hair_s });
        spriteRendererDic.Add(GameDataManager.EItemType.Headwear, new SpriteRenderer[] { Headwear, Headwear_s });
        spriteRendererDic.Add(GameDataManager.EItemType.Handwear, new SpriteRenderer[] { Handwear, Handwear_s });
        spriteRendererDic.Add(GameDataManager.EItemType.Necklace, new SpriteRenderer[] { Necklace });
        spriteRendererDic.Add(GameDataManager.EItemType.Earring, new SpriteRenderer[] { Earring });
        spriteRendererDic.Add(GameDataManager.EItemType.Makeup, new SpriteRenderer[] { Makeup });

        dressDynamicAssets[0] = Dress_DA;
        dressDynamicAssets[1] = Dress_DA_s;
        DressOriginLocalPoses[0] = Dress.transform.localPosition;
        DressOriginLocalPoses[1] = Dress_s.transform.localPosition;
        
        // The scene needs an object named PBase that carries a P001Scene; otherwise GetComponent
        // is called on null and setup stops here.
        P001Scene = GameObject.Find("PBase").GetComponent<P001Scene>();
        touchEventTrigger = TouchEventTrigger.Get(Sprite.gameObject);

        SetDecorationTouchEvents();

        // Everything starts blank. Sprites appear only when DynamicallySetSprite loads them.
        Sprite.sprite = null;
        // Casts the values 1 to 11 to EItemType. These must be exactly the eleven keys added
        // above, or the dictionary lookup throws KeyNotFoundException.
        for (int i = 1; i < 12; i++)
        {
            GameDataManager.EItemType eItemType = (GameDataManager.EItemType)i;
            for (int n = 0; n < spriteRendererDic[eItemType].Length; n++)
            {
                if (eItemType == GameDataManager.EItemType.Dress)
                {
                    // The dress layer needs its dynamic asset data cleared as well as its sprite,
                    // or the asset could draw the old dress again.
                    dressDynamicAssets[n].assetData = null;
                    spriteRendererDic[eItemType][n].sprite = null;
                }
                else
                {
                    spriteRendererDic[eItemType][n].sprite = null;
                }
            }
        }
        
        IndicationArrow.gameObject.SetActive(false);
        IndicationEnable.gameObject.SetActive(false);
        IndicationDisable.gameObject.SetActive(false);

        // Lets drags on this decoration reach the scene's scroll view.
        DragScrollRect.scrollRect = P001Scene.ScrollRect;
        
        // The mannequin stays locked until CreateData unlocks it after its sprite has loaded.
        Lock();
    }

    /// <summary>
    /// Gives the suit-count label and the coin touch area the right state from the first frame.
    /// Update applies the same rule, but only once IsCreated is set.
    /// </summary>
    void Start()
    {
        if (GameDataManager.Instance.IsDecorating)
        {
            // Each value is written only when it differs from the wanted state, so nothing is set
            // again on every call.
            if (RemainedSuitCountTxt.transform.parent.gameObject.activeSelf)
            {
                RemainedSuitCountTxt.transform.parent.gameObject.SetActive(false);
            }

            if (CoinTouchArea.enabled)
            {
                CoinTouchArea.enabled = false;
            }

            if (CoinTouchAreaCollider2D.enabled)
            {
                CoinTouchAreaCollider2D.enabled = false;
            }
        }
        else
        {
            if (!RemainedSuitCountTxt.transform.parent.gameObject.activeSelf)
            {
                RemainedSuitCountTxt.transform.parent.gameObject.SetActive(true);
            }
            
            if (!CoinTouchArea.enabled)
            {
                CoinTouchArea.enabled = true;
            }

            if (!CoinTouchAreaCollider2D.enabled)
            {
                CoinTouchAreaCollider2D.enabled = true;
            }   
        }
    }
    
    /// <summary>
    /// 选中装饰工具回删除回调
    /// </summary>
    protected override void OnToolDeleteCallback()
    {
        // The order of these steps matters. The mannequin is locked and hidden first. Then the
        // tool is released and the mannequin is removed from the scene map, which is keyed by
        // MannequinData. Leftover coins are collected without animation, which saves the data.
        // Only after that is it removed from the game data and destroyed.
        Lock();
        gameObject.SetActive(false);
        //取消显示选中标识
        P001Scene.DecorationTool.Unlock();
        P001Scene.DecorationTool.ResetDecorationTool();
        P001Scene.MovableDecorationDic.Remove(MannequinData);
        CollectCoin(false);
        GameDataManager.Instance.RemoveMovableDecoration(this);
        Destroy(gameObject);
    }

    /// <summary>
    /// 选中换衣服工具回调
    /// </summary>
    protected override void OnToolEnterCallback()
    {
        // Only a legally placed mannequin can be entered. The selected data is set before the
        // callback, so subscribers read this mannequin.
        if (Legality)
        {
            GameDataManager.Instance.CurSelectedMannequinData = MannequinData;
            OnEnterMannequin?.Invoke();
        }
    }

    /// <summary>
    /// 填入file_id列表
    /// </summary>
    /// <param name="str"></param>
    public override void SetSpritePath(string str)
    {
        // Segment 0 is the main sprite path. For each later segment, the item type comes from its
        // second ':' field, and its paths are every '#' piece after the first. For example,
        // "m|k:Hair:x#a#b" maps Hair to the list a, b.
        string[] segments = str.Split('|');
        mainSpritePath = segments[0];
        // The map is rebuilt from scratch. If two segments resolve to the same type, the Add below
        // throws.
        ExistedDecoSpritePathDic.Clear();
        if (segments.Length > 1)
        {
            for (int i = 1; i < segments.Length; i++)
            {
                // A segment with no ':' has no second field, so the index throws here.
                GameDataManager.EItemType eItemType = GameDataManager.Instance.GetEItemTypeByString(segments[i].Split(':')[1]);
                ExistedDecoSpritePathDic.Add(eItemType, new List<string>());
                string[] pieces = segments[i].Split('#');
                for (int j = 1; j < pieces.Length; j++)
                {
                    ExistedDecoSpritePathDic[eItemType].Add(pieces[j]);
                }
            }
        }
    }

    /// <summary>
    /// 动态安置/创建
    /// </summary>
    /// <param name="starLevel"></param>
    /// <param name="configKey"></param>
    /// <param name="mainSpritePath"></param>
    public override void CreateData(int starLevel, string configKey, string mainSpritePath)
    {
        // Stays locked while the sprite loads asynchronously. If the load fails, the error is only
        // logged, IsCreated stays false, and Update keeps skipping this mannequin.
        Lock();
        
        //赋永久缩放值
        CalculateScaleByLocalPos();
        this.mainSpritePath = mainSpritePath;
        ResourcesManager.LoadByRelativePathPromise(typeof(Sprite), mainSpritePath, null).Then(
            resource =>
            {
                Sprite.sprite = resource as Sprite;

                // A new placement starts with no suits and no coins. The guest reach points are
                // stored from the current scene layout.
                MannequinData = new MannequinData();
                MannequinData.LocalPosition = transform.localPosition;
                lastDragEndLocalPos = transform.localPosition;
                MannequinData.StarLevel = starLevel;
                MannequinData.ConfigKey = configKey;
                MannequinData.RemainedSuitCount = 0;
                MannequinData.RemainedCoinCount = 0;
                MannequinData.LeftGuestReachPos = LeftGuestReachPos.localPosition;
                MannequinData.RightGuestReachPos = RightGuestReachPos.localPosition;
                
                // The second ':' field of the config key selects the decoration type.
                Type = GameDataManager.Instance.GetEDecorationTypeByString(configKey.Split(':')[1]);
                
                Collider2DPoints.SetPoints(MannequinData.ConfigKey);
                IsSettedCollider2DPoints = true;
                
                // Needs MannequinData to exist already, because the collider edges and indication
                // bounds are written into it.
                GetSpriteBoundary();
                
                MannequinData.SaveDataTemporarily();
                MannequinData.OldPref = MannequinData.Pref;

                // Looks only for overlaps on the indication collider's own layer. A one-slot
                // result array is enough, because only whether the count is above zero is used.
                ContactFilter2D contactFilter2D = new ContactFilter2D()
                {
                    useLayerMask = true,
                    layerMask = 1 << IndicationCapsuleCollider2D.gameObject.layer
                };
                IsCollidOther = IndicationCapsuleCollider2D.OverlapCollider(contactFilter2D, new Collider2D[1]) > 0;
                Legality = !IsCollidOther;
                
                IsCreated = true;
                Unlock();
                
                //选中动态安置
                P001Scene.DecorationTool.ResetDecorationTool();
                // Selects the new mannequin right away. Its confirm, delete and enter callbacks
                // are the ones overridden in this class.
                P001Scene.DecorationTool.SetDecorationTool(this, OnToolConfirmCallback, OnToolDeleteCallback,
                    OnToolEnterCallback);

                IsResolvedIlegal = false;
                //安置完成
                IsSetted = true;
                
                //禁用衣架选中
                P001Scene.DecorationTool.Lock();
            },
            ex =>
            {
                Debug.LogError(string.Format("Load {0} failed\r\n{1}", mainSpritePath, ex));
            });
    }

    /// <summary>
    /// 获取碰撞器2D边界
    /// </summary>
    protected override void GetSpriteBoundary()
    {
        // Keeps the leftmost and rightmost points of collider path 0 in local space, starting from
        // the values already stored. For example, points at x -1.2, 0.4 and 1.5 give a left edge
        // of -1.2 and a right edge of 1.5 when the stored values lie between those two.
        foreach (var point in Collider2D.GetPath(0))
        {
            MannequinData.SpriteLeft = (point.x < MannequinData.SpriteLeft.x)
                ? new Vector3(point.x, point.y, 0)
                : MannequinData.SpriteLeft;
            MannequinData.SpriteRight = (point.x > MannequinData.SpriteRight.x)
                ? new Vector3(point.x, point.y, 0)
                : MannequinData.SpriteRight;
        }

        // Half the capsule height, scaled by the Indication's y scale, is taken on each side of
        // its local y. For example, y 0.5, size.y 2 and scale 1 give a top of 1.5 and a bottom of
        // -0.5.
        MannequinData.IndicationTop = Indication.localPosition.y +
                                      IndicationCapsuleCollider2D.size.y * Indication.localScale.y * 0.5f;
        MannequinData.IndicationBottom = Indication.localPosition.y -
                                         IndicationCapsuleCollider2D.size.y * Indication.localScale.y * 0.5f;
    }
    
    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="data"></param>
    public override void SetData(DecorationData data)
    {
        // Data of any other DecorationData type casts to null. Then nothing below runs, and the
        // mannequin stays uncreated.
        MannequinData = data as MannequinData;
        if (MannequinData != null)
        {
            Type = GameDataManager.Instance.GetEDecorationTypeByString(data.ConfigKey.Split(':')[1]);
            transform.localPosition = MannequinData.LocalPosition;
            LeftGuestReachPos.localPosition = MannequinData.LeftGuestReachPos;
            RightGuestReachPos.localPosition = MannequinData.RightGuestReachPos;

            // A later illegal drag snaps back to this restored position.
            lastDragEndLocalPos = transform.localPosition;

            CalculateScaleByLocalPos();

            //获取下金币
            P001Scene.CoinTab.CreateCoin(transform, MannequinData.RemainedCoinCount,
                new Rect(
                    Node.transform.localPosition.x + CoinTouchAreaCollider2D.transform.localPosition.x -
                    CoinTouchAreaCollider2D.size.x / 2,
                    Node.transform.localPosition.y + CoinTouchAreaCollider2D.transform.localPosition.y -
                    CoinTouchAreaCollider2D.size.y / 2,
                    CoinTouchAreaCollider2D.size.x, CoinTouchAreaCollider2D.size.y), createedCoinList =>
                {
                    // CreateCoin gets the coin touch box as a rect: its lower-left corner is Node
                    // plus the collider offset minus half the size, and its width and height are
                    // the collider size. For example, Node x 0, collider x 1 and size.x 2 give x 0
                    // and width 2. Coins are added to the list whenever this callback runs.
                    CoinList.AddRange(createedCoinList);
                });

            // Unlike CreateData, a restored mannequin counts as already resolved and placed.
            IsCreated = true;
            IsResolvedIlegal = true;
            IsSetted = true;
        }
    }

    /// <summary>
    /// 手动选中变为选中状态
    /// </summary>
    public void ManuallySelectThis()
    {
        // Does nothing if this is already the tool's target, or if the tool is locked.
        if (P001Scene.DecorationTool.Target != this)
        {
            //选中动态安置
            if (P001Scene.DecorationTool.IsLock)
            {
                return;
            }

            P001Scene.DecorationTool.ResetDecorationTool();
            P001Scene.DecorationTool.SetDecorationTool(this, OnToolConfirmCallback, OnToolDeleteCallback,
                OnToolEnterCallback);
        }
    }

    /// <summary>
    /// 领取金钱
    /// </summary>
    public void CollectCoin(bool withAnime)
    {
        // With no coins in the list, nothing is saved.
        if (CoinList.Count > 0)
        {
            if (withAnime)
            {
                Sequence sequence = DOTween.Sequence();
                // i holds the coin count at the moment the sequence is built. Each callback takes
                // and removes index 0, so the coins are collected in list order. For example, 10
                // coins at 0.05 s apart finish in about 0.5 s. A coin already taken by an earlier
                // tap's sequence leaves its callback nothing to do.
                for (int i = CoinList.Count, j = 0; j < i; j++)
                {
                    sequence.AppendCallback(() =>
                    {
                        if (CoinList.Count == 0)
                        {
                            return;
                        }
                        CoinList[0].CollectCoin(true);
                        CoinList.RemoveAt(0);
                        // Each coin taken lowers the saved remaining count by one.
                        MannequinData.RemainedCoinCount--;
                    });
                    sequence.AppendInterval(0.05f);
                }

                // Saves once, after every coin callback has run, rather than once per coin.
                sequence.AppendCallback(() =>
                {
                    MannequinData.SaveDataTemporarily();
                    GameDataManager.Instance.SaveDecorationData();
                });
            }
            else
            {
                // Collects every coin at once and lowers the count by one per coin, then saves
                // once.
                for (int i = 0; i < CoinList.Count; i++)
                {
                    CoinList[i].CollectCoin(false);
                    MannequinData.RemainedCoinCount--;
                }

                MannequinData.SaveDataTemporarily();
                GameDataManager.Instance.SaveDecorationData();
            }
        }
    }

    /// <summary>
    /// 设置触摸事件
    /// </summary>
    protected override void SetDecorationTouchEvents()
    {
        // Coin taps come from the separate coin area, while dragging uses the trigger on the main
        // sprite.
        CoinTouchArea.onClick = OnClickCallback;
        touchEventTrigger.onTouchBegan = OnTouchBeganCallback;
        touchEventTrigger.onTouchMoved = OnTouchMovedCallback;
        touchEventTrigger.onTouchEnded = OnTouchEndedCallback;
    }
    
    /// <summary>
    /// 点击触摸事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="touchEventData"></param>
    private void OnClickCallback(GameObject sender, TouchEventData touchEventData)
    {
        // Coin taps are ignored in decorating mode. Update also disables the coin area then.
        if (GameDataManager.Instance.IsDecorating)
        {
            return;
        }
        
        CollectCoin(true);
    }

    /// <summary>
    /// 触摸结束触摸事件
    /// </summary>
    /// <param name="sender"></param>
    protected override void OnTouchEndedCallback(GameObject sender, TouchEventData touchEventData)
    {
        // Only the currently selected, created and operable mannequin reacts to a touch ending.
        if (!CanBeOperated || !IsCreated || P001Scene.DecorationTool.Target != this)
        {
            return;
        }

        curTouchWorldPosOffset = Vector3.zero;
        
        if (IsDrag)
        {
            // A legal drop commits the position to the data and saves it temporarily. An illegal
            // drop tweens back to the last legal position over 0.5 s and stays locked until it
            // gets there.
            if (Legality)
            {
                IsDrag = false;
                lastDragEndLocalPos = transform.localPosition;
                MannequinData.LocalPosition = lastDragEndLocalPos;
                MannequinData.SaveDataTemporarily();
                IsSetted = true;
            }
            else
            {
                IsDrag = false;
                Sequence sequence = DOTween.Sequence();
                sequence.AppendCallback(() =>
                {
                    Lock();
                });
                sequence.Append(transform.DOLocalMove(lastDragEndLocalPos, 0.5f));
                sequence.AppendCallback(() =>
                {
                    Unlock();
                    IsSetted = true;
                });
            }
        }
    }
    
    /// <summary>
    /// 拖拽时每帧执行
    /// </summary>
    protected override void WhileDragOnUpdate()
    {
        // Runs before CheckLegality in Update, so legality is judged on the position this method
        // sets.
        if (IsDrag)
        {
            // Follows the touch first. The code below then pushes the mannequin back if an edge
            // has crossed a side of the drag area.
            transform.position = calculateWorldPos;

            // When the left edge passes DragAreaLeft, the content scrolls right by
            // ReachBoundaryContentMoveSpeed each frame, up to sizeDelta.x / 2 - 384. For example,
            // a width of 3000 caps it at 1116.
            if (transform.TransformPoint(MannequinData.SpriteLeft).x <= P001Scene.DragAreaLeft.position.x)
            {
                //滚动背景层
                if (P001Scene.ScrollContent.anchoredPosition.x <
                    P001Scene.ScrollContent.sizeDelta.x / 2 - 384f)
                {
                    P001Scene.ScrollContent.anchoredPosition = new Vector2(
                        P001Scene.ScrollContent.anchoredPosition.x + ReachBoundaryContentMoveSpeed,
                        P001Scene.ScrollContent.anchoredPosition.y);
                }
                else
                {
                    P001Scene.ScrollContent.anchoredPosition = new Vector2(
                        P001Scene.ScrollContent.sizeDelta.x / 2 - 384f,
                        P001Scene.ScrollContent.anchoredPosition.y);
                }

                // The edge's offset from the pivot is subtracted from the boundary, so the edge
                // sits on the boundary. For example, a boundary at -5 and an edge offset of -1.5
                // put the pivot at -3.5.
                transform.position = new Vector3(
                    P001Scene.DragAreaLeft.position.x - (transform.TransformPoint(MannequinData.SpriteLeft).x -
                                                         transform.position.x),
                    transform.position.y, transform.position.z);
            }
            else if (transform.TransformPoint(MannequinData.SpriteRight).x >= P001Scene.DragAreaRight.position.x)
            {
                //滚动背景层
                if (P001Scene.ScrollContent.anchoredPosition.x >
                    -P001Scene.ScrollContent.sizeDelta.x / 2 + 384f)
                {
                    P001Scene.ScrollContent.anchoredPosition = new Vector2(
                        P001Scene.ScrollContent.anchoredPosition.x - ReachBoundaryContentMoveSpeed,
                        P001Scene.ScrollContent.anchoredPosition.y);
                }
                else
                {
                    P001Scene.ScrollContent.anchoredPosition = new Vector2(
                        -P001Scene.ScrollContent.sizeDelta.x / 2 + 384f,
                        P001Scene.ScrollContent.anchoredPosition.y);
                }

                transform.position = new Vector3(
                    P001Scene.DragAreaRight.position.x - (transform.TransformPoint(MannequinData.SpriteRight).x -
                                                          transform.position.x),
                    transform.position.y, transform.position.z);
            }
        }
    }

    /// <summary>
    /// 检查合法性
    /// </summary>
    protected override void CheckLegality()
    {
        // Legality is judged here only by whether the indication's top and bottom lie within
        // DragAreaTop and DragAreaBottom, and it is set again every frame.
        if (IsCreated)
        {
            //位于有效区域内
            if (transform.TransformPoint(new Vector3(0, MannequinData.IndicationTop, 0)).y >
                P001Scene.DragAreaTop.position.y ||
                transform.TransformPoint(new Vector3(0, MannequinData.IndicationBottom, 0)).y <
                P001Scene.DragAreaBottom.position.y)
            {
                Legality = false;
            }
            else
            {
                Legality = true;
            }
        }
    }

    /// <summary>
    /// 静止时每帧执行
    /// </summary>
    protected override void WhileBeingStaticOnUpdate()
    {
        if (!IsDrag && IsCreated)
        {
            //停止拖动/没有选中变为静止状态，不显示特效
            if (Legality || (P001Scene.DecorationTool.Target != this))
            {
                // Both indicators are hidden when the mannequin is legal or another decoration is
                // selected. Otherwise they keep their current state.
                IndicationEnable.gameObject.SetActive(false);
                IndicationDisable.gameObject.SetActive(false);
            }

            // Sprites unload only when the whole sprite lies outside the drag area horizontally.
            // If any part overlaps it, they load.
            if (transform.TransformPoint(MannequinData.SpriteRight).x < P001Scene.DragAreaLeft.position.x ||
                transform.TransformPoint(MannequinData.SpriteLeft).x > P001Scene.DragAreaRight.position.x)
            {
                DynamicallySetSprite(false);
            }
            else
            {
                DynamicallySetSprite(true);
            }
        }
    }

    /// <summary>
    /// 按是否在可视区域内加载或卸载图片，减少内存开支
    /// </summary>
    protected override void DynamicallySetSprite(bool load)
    {
        // Loading starts only from NotLoaded, and Loading blocks it from starting again on later
        // frames. Unloading happens only from Loaded, so a mannequin that leaves the area mid-load
        // unloads only after loading finishes.
        if (load && IsLoadedSprites == ELoadSpriteStatus.NotLoaded)
        {
            IsLoadedSprites = ELoadSpriteStatus.Loading;
            LoadMainSprite(() =>
            {
                // Restored mannequins get their collider points on their first load, since SetData
                // does not set them.
                if (!IsSettedCollider2DPoints)
                {
                    Collider2DPoints.SetPoints(MannequinData.ConfigKey);
                    IsSettedCollider2DPoints = true;   
                }
            });
            LoadExistedDecoSprites();
        }
        else if (!load && IsLoadedSprites == ELoadSpriteStatus.Loaded)
        {
            // Queued type loads are dropped first, so they cannot fill the renderers again after
            // this clear.
            CoroutineManager.Instance.ClearQueue(string.Format("LoadMannequinExistedDecoSprites{0}", GetHashCode()));
            Sprite.sprite = null;
            foreach (var eItemType in spriteRendererDic.Keys)
            {
                if (eItemType == GameDataManager.EItemType.Dress)
                {
                    for (int i = 0; i < spriteRendererDic[eItemType].Length; i++)
                    {
                        dressDynamicAssets[i].assetData = null;
                        spriteRendererDic[eItemType][i].sprite = null;
                    }
                }
                else
                {
                    for (int i = 0; i < spriteRendererDic[eItemType].Length; i++)
                    {
                        spriteRendererDic[eItemType][i].sprite = null;
                    }
                }
            }
            
            IsLoadedSprites = ELoadSpriteStatus.NotLoaded;
            
            //卸载未使用的资源，清空内存
            Resources.UnloadUnusedAssets();
            // Called only when a mannequin unloads, not on every frame.
            GC.Collect();
        }
    }

    #endregion

    #region 核心逻辑

    /// <summary>
    /// Queues one action per item type under this instance's key and resets the counter that
    /// WaitLoadedAllDecoSprites compares against the total number of paths.
    /// </summary>
    public void LoadExistedDecoSprites()
    {
        // Drops actions left from an earlier call, so two calls do not queue the same types twice.
        CoroutineManager.Instance.ClearQueue(string.Format("LoadMannequinExistedDecoSprites{0}", GetHashCode()));
        LoadedExitedDecoCount = 0;
        foreach (GameDataManager.EItemType type in spriteRendererDic.Keys)
        {
            CoroutineManager.Instance.QueueAction(string.Format("LoadMannequinExistedDecoSprites{0}", GetHashCode()),
                () =>
                {
                    if (ExistedDecoSpritePathDic.ContainsKey(type))//如果不含key 说明此人台没有这种类型的装饰
                    {
                        for (int i = 0; i < ExistedDecoSpritePathDic[type].Count; i++)
                        {
                            // Copies the loop index so each load callback writes to its own
                            // renderer.
                            int index = i;
                            string path = ExistedDecoSpritePathDic[type][i];
                            if (type != GameDataManager.EItemType.Dress)
                            {
                                ResourcesManager.LoadByRelativePathPromise(typeof(Sprite),
                                    ExistedDecoSpritePathDic[type][i], null).Then(
                                    resource =>
                                    {
                                        spriteRendererDic[type][index].sprite = resource as Sprite;
                                        LoadedExitedDecoCount++;
                                    },
                                    ex =>
                                    {
                                        Debug.LogError(string.Format("Load {0} failed\r\n{1}", path, ex));
                                        LoadedExitedDecoCount++;
                                    });
                            }
                            else//连衣裙特殊处理
                            {
                                // A dress loads DynamicAssetData instead of a Sprite, and the
                                // first sprite name in it is used.
                                ResourcesManager.LoadByRelativePathPromise(typeof(DynamicAssetData),
                                    ExistedDecoSpritePathDic[type][i], null).Then(
                                    resource =>
                                    {
                                        DynamicAssetData dynamicAssetData = resource as DynamicAssetData;
                                        dressDynamicAssets[index].dynamicAssetData = dynamicAssetData;
                                        dressDynamicAssets[index].spriteName = dynamicAssetData.sprites[0].name;
                                        dressDynamicAssets[index].LoadTexture(true);
                                        // Shifts the dress by the trim center offset divided by
                                        // 100 from its stored origin. For example, an offset of
                                        // (30, -10) moves it by (0.3, -0.1).
                                        spriteRendererDic[type][index].transform.localPosition = new Vector3(
                                            DressOriginLocalPoses[index].x + dynamicAssetData.trimInfo.GetCenterOffset().x / 100,
                                            DressOriginLocalPoses[index].y + dynamicAssetData.trimInfo.GetCenterOffset().y / 100,
                                            spriteRendererDic[type][index].transform.localPosition.z);      
                                        LoadedExitedDecoCount++;
                                    },
                                    ex =>
                                    {
                                        Debug.LogError(string.Format("Load {0} failed\r\n{1}", path, ex));
                                        LoadedExitedDecoCount++;
                                    });
                            }
                        }
                    }
                    else
                    {
                        // Types with no paths are cleared, so pieces from an earlier outfit do not
                        // stay visible.
                        if (type != GameDataManager.EItemType.Dress)
                        {
                            for (int i = 0; i < spriteRendererDic[type].Length; i++)
                            {
                                spriteRendererDic[type][i].sprite = null;
                            }
                        }
                        else
                        {
                            for (int i = 0; i < spriteRendererDic[type].Length; i++)
                            {
                                dressDynamicAssets[i].assetData = null;
                                spriteRendererDic[type][i].sprite = null;
                            }
                        }
                    }
                });
        }
        
        // Both successful and failed loads raise the counter that this coroutine waits on.
        StartCoroutine(WaitLoadedAllDecoSprites());
    }

    /// <summary>
    /// Clears every outfit renderer but leaves ExistedDecoSpritePathDic and the load status as they
    /// are, so a later LoadExistedDecoSprites draws the same paths again.
    /// </summary>
    public void GuestBuyRemoveAllDecoSprites()
    {
        foreach (var eItemType in spriteRendererDic.Keys)
        {
            if (eItemType == GameDataManager.EItemType.Dress)
            {
                for (int i = 0; i < spriteRendererDic[eItemType].Length; i++)
                {
                    dressDynamicAssets[i].assetData = null;
                    spriteRendererDic[eItemType][i].sprite = null;
                }
            }
            else
            {
                for (int i = 0; i < spriteRendererDic[eItemType].Length; i++)
                {
                    spriteRendererDic[eItemType][i].sprite = null;
                }
            }
        }
    }

    /// <summary>
    /// Runs as a coroutine on this component, so Unity stops it if the object is disabled or
    /// destroyed.
    /// </summary>
    private IEnumerator WaitLoadedAllDecoSprites()
    {
        // Loaded is set only once the counter reaches the number of paths in
        // ExistedDecoSpritePathDic; a failed load counts too. With no paths, it is set on the
        // first step.
        while (LoadedExitedDecoCount < ExistedDecoSpritePathDic.Values.Sum(paths => paths.Count))
        {
            yield return null;
        }

        IsLoadedSprites = ELoadSpriteStatus.Loaded;
    }

    #endregion
    
    /// <summary>
    /// Dragging, then the legality check, then static handling run in this order, so each step sees
    /// the previous step's result in the same frame.
    /// </summary>
    private void Update()
    {
        // The record is made by CreateData once the sprite has loaded, or given by SetData.
        if (!IsCreated)
        {
            return;
        }

        //控制拖动
        WhileDragOnUpdate();
        //检测是否合法
        CheckLegality();
        //检测静止状态下是否合法
        WhileBeingStaticOnUpdate();
        //当上下边界处于有效区域才执行
        if (transform.TransformPoint(new Vector3(0, MannequinData.IndicationTop, 0)).y <=
            P001Scene.DragAreaTop.position.y &&
            transform.TransformPoint(new Vector3(0, MannequinData.IndicationBottom, 0)).y >=
            P001Scene.DragAreaBottom.position.y)
        {
            // Scale is updated only while the indication's top and bottom are both inside the
            // vertical drag area.
            CalculateScaleByLocalPos();
        }

        //确保只有选中的时候才显示Indication
        IndicationArrow.gameObject.SetActive(P001Scene.DecorationTool.Target == this);

        //选中时让DecorationTool跟随Sprite位置
        if (P001Scene.DecorationTool.Target == this)
        {
            // Keeps the selection tool on the mannequin's sprite while it moves.
            P001Scene.DecorationTool.transform.position = Sprite.transform.position;
        }

        // Same visibility rule as Start, applied every frame so it follows changes to the
        // decorating mode.
        if (GameDataManager.Instance.IsDecorating)
        {
            if (RemainedSuitCountTxt.transform.parent.gameObject.activeSelf)
            {
                RemainedSuitCountTxt.transform.parent.gameObject.SetActive(false);
            }

            if (CoinTouchArea.enabled)
            {
                CoinTouchArea.enabled = false;
            }

            if (CoinTouchAreaCollider2D.enabled)
            {
                CoinTouchAreaCollider2D.enabled = false;
            }
        }
        else
        {
            if (!RemainedSuitCountTxt.transform.parent.gameObject.activeSelf)
            {
                RemainedSuitCountTxt.transform.parent.gameObject.SetActive(true);
            }
            
            if (!CoinTouchArea.enabled)
            {
                CoinTouchArea.enabled = true;
            }

            if (!CoinTouchAreaCollider2D.enabled)
            {
                CoinTouchAreaCollider2D.enabled = true;
            }   
        }

        // The empty hint and the add controls show only while no decoration config keys are
        // stored.
        if (MannequinData.DecoConfigKeyDic.Count > 0)
        {
            if (EmptyHint.activeSelf)
            {
                EmptyHint.SetActive(false);
            }

            if (AddDecoBtn.gameObject.activeSelf)
            {
                AddDecoBtn.gameObject.SetActive(false);
            }

            if (AddDecoImage.activeSelf)
            {
                AddDecoImage.SetActive(false);
            }
        }
        else
        {
            if (!EmptyHint.activeSelf)
            {
                EmptyHint.SetActive(true);
            }

            if (!AddDecoBtn.gameObject.activeSelf)
            {
                AddDecoBtn.gameObject.SetActive(true);
            }

            if (!AddDecoImage.activeSelf)
            {
                AddDecoImage.SetActive(true);
            }
        }

        // Shows the remaining and maximum suit counts, for example "2/5".
        RemainedSuitCountTxt.text = string.Format("{0}/{1}", MannequinData.RemainedSuitCount, MannequinData.MaxSuitCount);
    }

    /// <summary>
    /// Clears this instance's queue so that no queued load runs against renderers that have been
    /// destroyed.
    /// </summary>
    private void OnDestroy()
    {
        CoroutineManager.Instance.ClearQueue(string.Format("LoadMannequinExistedDecoSprites{0}", GetHashCode()));
    }
}
