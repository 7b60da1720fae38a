/*
 * A placeable scene decoration that the player can select, drag, confirm or delete. CreateData
 * (for a new item) or SetData (for a saved one) sets up its record and sets IsCreated. Only then
 * do touches and Update do any work. Touch callbacks make it the DecorationTool target and turn
 * finger movement into a target position, and release either commits that position or tweens back
 * to the last committed one. Each frame, Update applies the drag, scrolls the scene at the
 * horizontal edges, checks the vertical bounds for legality, loads or drops sprites by horizontal
 * visibility, and rescales by height.
 */
using System;
using System.Collections;
using ContainerCore.CommonUI;
using DG.Tweening;
using UnityEngine;

public class MovableDecoration : Decoration
{
    public Transform Node;

    public SpriteRenderer BackSprite;

    public PolygonCollider2D Collider2D;

    public Collider2DPoints Collider2DPoints;

    public Transform Indication;

    public SpriteRenderer IndicationArrow;

    public SpriteRenderer IndicationEnable;

    public SpriteRenderer IndicationDisable;

    public CapsuleCollider2D IndicationCapsuleCollider2D;

    /// <summary>
    /// Anchored-position units the scroll content shifts per frame while a dragged sprite edge is
    /// at or past DragAreaLeft or DragAreaRight.
    /// </summary>
    public float ReachBoundaryContentMoveSpeed;

    public DragScrollRect DragScrollRect;

    [Header("本地Y值为0时的Scale值")]
    public float StandardScale;

    [Header("Y值每变化1Scale变化多少")]
    public float PerPosYScaleChange;

    /// <summary>
    /// Target world position written by OnTouchMovedCallback and applied later by
    /// WhileDragOnUpdate.
    /// </summary>
    protected Vector3 calculateWorldPos = Vector3.zero;

    /// <summary>
    /// Last committed local position, which an illegal drop tweens back to.
    /// </summary>
    protected Vector3 lastDragEndLocalPos = Vector3.zero;

    public bool IsCreated;

    /// <summary>
    /// Reset to false after creation, so the first time the item becomes legal while settled, the
    /// tool is unlocked exactly once; SetData sets it true so loaded items never trigger that
    /// unlock.
    /// </summary>
    public bool IsResolvedIlegal;

    public bool CanBeOperated;

    public bool IsDrag;

    /// <summary>
    /// False while dragging and during nothing else; set true after a commit, after a snap-back
    /// finishes, or after create/load; gates the tool unlock in Legality.
    /// </summary>
    public bool IsSetted;

    /// <summary>
    /// Overlap result taken once in CreateData; while true, the Legality setter stores false
    /// whatever value it is given.
    /// </summary>
    public bool IsCollidOther;

    public bool IsLegal;

    public ELoadSpriteStatus IsLoadedSprites;

    public bool IsSettedCollider2DPoints;

    public P001Scene P001Scene;

    public MovableDecorationData MovableDecorationData;

    protected TouchEventTrigger touchEventTrigger;

    protected string backSpritePath;

    /// <summary>
    /// Touch point minus object position at touch start, so a drag keeps the grab point under the
    /// finger instead of jumping.
    /// </summary>
    protected Vector3 curTouchWorldPosOffset;

    /// <summary>
    /// The setter also shows the enable or disable indicator to match, and may unlock the tool as
    /// described for IsResolvedIlegal.
    /// </summary>
    protected bool Legality
    {
        get
        {
            return IsLegal;
        }
        set
        {
            IsLegal = (IsCollidOther ? false : value);
            IndicationEnable.gameObject.SetActive(IsLegal);
            IndicationDisable.gameObject.SetActive(!IsLegal);
            if (IsLegal && !IsResolvedIlegal && IsSetted)
            {
                IsResolvedIlegal = true;
                P001Scene.DecorationTool.Unlock();
            }
        }
    }

    /// <summary>
    /// Starts with no sprite so DynamicallySetSprite loads it on demand, all indicators hidden, and
    /// locked so drags on it scroll the scene.
    /// </summary>
    protected override void BeginAwake()
    {
        P001Scene = GameObject.Find("PBase").GetComponent<P001Scene>();
        touchEventTrigger = TouchEventTrigger.Get(Sprite.gameObject);
        SetDecorationTouchEvents();
        Sprite.sprite = null;
        IndicationArrow.gameObject.SetActive(false);
        IndicationEnable.gameObject.SetActive(false);
        IndicationDisable.gameObject.SetActive(false);
        DragScrollRect.scrollRect = P001Scene.ScrollRect;
        Lock();
    }

    /// <summary>
    /// An illegal placement keeps the decoration targeted, because the tool is reset only when
    /// Legality is true.
    /// </summary>
    protected void OnToolConfirmCallback()
    {
        if (Legality)
        {
            P001Scene.DecorationTool.ResetDecorationTool();
        }
    }

    /// <summary>
    /// Unregisters the item from the scene dictionary (keyed by its data) and from GameDataManager
    /// before destroying the object, after freeing the tool.
    /// </summary>
    protected virtual void OnToolDeleteCallback()
    {
        Lock();
        base.gameObject.SetActive(false);
        P001Scene.DecorationTool.Unlock();
        P001Scene.DecorationTool.ResetDecorationTool();
        P001Scene.MovableDecorationDic.Remove(MovableDecorationData);
        GameDataManager.Instance.RemoveMovableDecoration(this);
        UnityEngine.Object.Destroy(base.gameObject);
    }

    protected virtual void OnToolEnterCallback()
    {
    }

    /// <summary>
    /// Expects "main|back"; a string without '|' makes paths[1] throw IndexOutOfRangeException.
    /// </summary>
    public override void SetSpritePath(string str)
    {
        string[] paths = str.Split('|');
        mainSpritePath = paths[0];
        backSpritePath = paths[1];
    }

    /// <summary>
    /// Scale and sprite paths are set at once; everything else waits for the main sprite to load,
    /// so IsCreated stays false and Update does nothing until then. On load failure it is only
    /// logged and the item stays locked and inert.
    /// </summary>
    public virtual void CreateData(int starLevel, string configKey, string spritePath)
    {
        Lock();
        CalculateScaleByLocalPos();
        SetSpritePath(spritePath);
        AssetBundleBrowser.AssetBundlePacker.ResourcesManager.LoadByRelativePathPromise(typeof(Sprite), mainSpritePath).Then(delegate(UnityEngine.Object resource)
        {
            Sprite.sprite = resource as Sprite;
            MovableDecorationData = new MovableDecorationData();
            MovableDecorationData.LocalPosition = base.transform.localPosition;
            lastDragEndLocalPos = base.transform.localPosition;
            MovableDecorationData.StarLevel = starLevel;
            MovableDecorationData.ConfigKey = configKey;
            // configKey must contain ':'; the segment after the first ':' (up to any second one)
            // names the decoration type.
            Type = GameDataManager.Instance.GetEDecorationTypeByString(configKey.Split(':')[1]);
            // Runs before GetSpriteBoundary, which reads the polygon collider's path.
            Collider2DPoints.SetPoints(MovableDecorationData.ConfigKey);
            IsSettedCollider2DPoints = true;
            GetSpriteBoundary();
            MovableDecorationData.SaveDataTemporarily();
            // Snapshot taken right after the temporary save, so OldPref starts equal to the
            // current Pref.
            MovableDecorationData.OldPref = MovableDecorationData.Pref;
            // Only colliders on the indication capsule's own layer count as overlaps.
            ContactFilter2D contactFilter2D = new ContactFilter2D
            {
                useLayerMask = true,
                layerMask = 1 << IndicationCapsuleCollider2D.gameObject.layer
            };
            // One result is enough: only whether any collider overlaps is used, not which.
            IsCollidOther = IndicationCapsuleCollider2D.OverlapCollider(contactFilter2D, new Collider2D[1]) > 0;
            // For a fresh object IsSetted is still false here, so the setter cannot unlock the
            // tool yet.
            Legality = !IsCollidOther;
            IsCreated = true;
            Unlock();
            P001Scene.DecorationTool.ResetDecorationTool();
            P001Scene.DecorationTool.SetDecorationTool(this, OnToolConfirmCallback, OnToolDeleteCallback, OnToolEnterCallback);
            // With the tool locked below, it stays locked until the item is settled and becomes
            // legal, which unlocks it through the Legality setter.
            IsResolvedIlegal = false;
            IsSetted = true;
            P001Scene.DecorationTool.Lock();
        }, delegate(Exception ex)
        {
            Debug.LogError($"Load {mainSpritePath} failed\r\n{ex}");
        });
    }

    /// <summary>
    /// Keeps the leftmost and rightmost points of the collider's first path, comparing against the
    /// values already stored in the record. The indication bounds are the capsule's centre ± half
    /// its scaled height: for localPosition.y 1, size.y 2 and scale.y 0.5, the top is 1.5 and the
    /// bottom 0.5.
    /// </summary>
    protected virtual void GetSpriteBoundary()
    {
        foreach (Vector2 point in Collider2D.GetPath(0))
        {
            MovableDecorationData.SpriteLeft = ((point.x < MovableDecorationData.SpriteLeft.x) ? new Vector3(point.x, point.y, 0f) : MovableDecorationData.SpriteLeft);
            MovableDecorationData.SpriteRight = ((point.x > MovableDecorationData.SpriteRight.x) ? new Vector3(point.x, point.y, 0f) : MovableDecorationData.SpriteRight);
        }
        MovableDecorationData.IndicationTop = Indication.localPosition.y + IndicationCapsuleCollider2D.size.y * Indication.localScale.y * 0.5f;
        MovableDecorationData.IndicationBottom = Indication.localPosition.y - IndicationCapsuleCollider2D.size.y * Indication.localScale.y * 0.5f;
    }

    /// <summary>
    /// Data of another DecorationData type leaves everything unchanged. Sprites are not loaded
    /// here: DynamicallySetSprite loads them once the item is horizontally visible.
    /// </summary>
    public override void SetData(DecorationData data)
    {
        MovableDecorationData = data as MovableDecorationData;
        if (MovableDecorationData != null)
        {
            Type = GameDataManager.Instance.GetEDecorationTypeByString(data.ConfigKey.Split(':')[1]);
            base.transform.localPosition = MovableDecorationData.LocalPosition;
            lastDragEndLocalPos = base.transform.localPosition;
            CalculateScaleByLocalPos();
            IsCreated = true;
            IsResolvedIlegal = true;
            IsSetted = true;
        }
    }

    /// <summary>
    /// Scale falls linearly with local Y and is clamped at 0: with StandardScale 1 and
    /// PerPosYScaleChange 0.1, y = 2 gives 0.8 and y = 15 gives -0.5, clamped to 0. Z is then set
    /// equal to Y.
    /// </summary>
    protected void CalculateScaleByLocalPos()
    {
        float y = base.transform.localPosition.y;
        float scale = StandardScale - y * PerPosYScaleChange;
        scale = ((!(scale >= 0f)) ? 0f : scale);
        base.transform.localScale = Vector3.one * scale;
        base.transform.localPosition = new Vector3(base.transform.localPosition.x, base.transform.localPosition.y, base.transform.localPosition.y);
    }

    protected virtual void SetDecorationTouchEvents()
    {
        touchEventTrigger.onTouchBegan = OnTouchBeganCallback;
        touchEventTrigger.onTouchMoved = OnTouchMovedCallback;
        touchEventTrigger.onTouchEnded = OnTouchEndedCallback;
    }

    /// <summary>
    /// Enabling DragScrollRect here hands drags to the scene scroll; Unlock does the reverse.
    /// </summary>
    public void Lock()
    {
        CanBeOperated = false;
        DragScrollRect.enabled = true;
    }

    public void Unlock()
    {
        CanBeOperated = true;
        DragScrollRect.enabled = false;
    }

    /// <summary>
    /// If another decoration holds the tool and the tool is locked, the touch is ignored, so an
    /// unresolved placement cannot be abandoned by selecting something else.
    /// </summary>
    protected void OnTouchBeganCallback(GameObject sender, TouchEventData touchEventData)
    {
        if (!CanBeOperated || !IsCreated)
        {
            return;
        }
        if (P001Scene.DecorationTool.Target != this)
        {
            if (P001Scene.DecorationTool.IsLock)
            {
                return;
            }
            P001Scene.DecorationTool.ResetDecorationTool();
            P001Scene.DecorationTool.SetDecorationTool(this, OnToolConfirmCallback, OnToolDeleteCallback, OnToolEnterCallback);
        }
        Vector3 position = base.transform.position;
        Vector3 touchBeganPositionInWorld = touchEventData.touchBeganPositionInWorld;
        curTouchWorldPosOffset = new Vector3(touchBeganPositionInWorld.x - position.x, touchBeganPositionInWorld.y - position.y, position.z);
    }

    /// <summary>
    /// Ignored unless this item is the tool target; the new position is only computed here and is
    /// applied in Update.
    /// </summary>
    protected void OnTouchMovedCallback(GameObject sender, TouchEventData touchEventData)
    {
        if (!CanBeOperated || !IsCreated || P001Scene.DecorationTool.Target != this)
        {
            return;
        }
        if (!IsDrag)
        {
            CheckIsDrag(sender, touchEventData);
        }
        if (IsDrag)
        {
            IsSetted = false;
            Vector3 worldPosition = touchEventData.worldPosition;
            calculateWorldPos = new Vector3(worldPosition.x - curTouchWorldPosOffset.x, worldPosition.y - curTouchWorldPosOffset.y, base.transform.position.z);
        }
    }

    private bool CheckIsDrag(GameObject sender, TouchEventData touchEventData)
    {
        // A move counts as a drag only once the touch is more than 0.1 world units from where it
        // began; smaller jitter leaves the item in place.
        IsDrag = Vector3.Distance(touchEventData.worldPosition, touchEventData.touchBeganPositionInWorld) > 0.1;
        return IsDrag;
    }

    /// <summary>
    /// A touch that never passed the drag threshold only clears the offset. A legal drop saves the
    /// position. An illegal one tweens back over 0.5 s, locked meanwhile so touches are ignored,
    /// then unlocks and counts as settled.
    /// </summary>
    protected virtual void OnTouchEndedCallback(GameObject sender, TouchEventData touchEventData)
    {
        if (!CanBeOperated || !IsCreated || P001Scene.DecorationTool.Target != this)
        {
            return;
        }
        curTouchWorldPosOffset = Vector3.zero;
        if (IsDrag)
        {
            if (Legality)
            {
                IsDrag = false;
                lastDragEndLocalPos = base.transform.localPosition;
                MovableDecorationData.LocalPosition = lastDragEndLocalPos;
                MovableDecorationData.SaveDataTemporarily();
                IsSetted = true;
            }
            else
            {
                IsDrag = false;
                DOTween.Sequence().AppendCallback(delegate
                {
                    Lock();
                }).Append(base.transform.DOLocalMove(lastDragEndLocalPos, 0.5f)).AppendCallback(delegate
                {
                    Unlock();
                    IsSetted = true;
                });
            }
        }
    }

    /// <summary>
    /// After the item is moved, if its left sprite edge reaches DragAreaLeft the content scrolls
    /// right by the speed, capped at sizeDelta.x * 0.5 - 384 (616 for a width of 2000), and the
    /// item is pinned so that edge sits on the boundary. The right edge mirrors this with the cap
    /// -616.
    /// </summary>
    protected virtual void WhileDragOnUpdate()
    {
        if (IsDrag)
        {
            base.transform.position = calculateWorldPos;
            if (base.transform.TransformPoint(MovableDecorationData.SpriteLeft).x <= P001Scene.DragAreaLeft.position.x)
            {
                if (P001Scene.ScrollContent.anchoredPosition.x < P001Scene.ScrollContent.sizeDelta.x * 0.5f - 384f)
                {
                    P001Scene.ScrollContent.anchoredPosition = new Vector2(P001Scene.ScrollContent.anchoredPosition.x + ReachBoundaryContentMoveSpeed, P001Scene.ScrollContent.anchoredPosition.y);
                }
                else
                {
                    P001Scene.ScrollContent.anchoredPosition = new Vector2(P001Scene.ScrollContent.sizeDelta.x * 0.5f - 384f, P001Scene.ScrollContent.anchoredPosition.y);
                }
                base.transform.position = new Vector3(P001Scene.DragAreaLeft.position.x - (base.transform.TransformPoint(MovableDecorationData.SpriteLeft).x - base.transform.position.x), base.transform.position.y, base.transform.position.z);
            }
            else if (base.transform.TransformPoint(MovableDecorationData.SpriteRight).x >= P001Scene.DragAreaRight.position.x)
            {
                if (P001Scene.ScrollContent.anchoredPosition.x > (0f - P001Scene.ScrollContent.sizeDelta.x) * 0.5f + 384f)
                {
                    P001Scene.ScrollContent.anchoredPosition = new Vector2(P001Scene.ScrollContent.anchoredPosition.x - ReachBoundaryContentMoveSpeed, P001Scene.ScrollContent.anchoredPosition.y);
                }
                else
                {
                    P001Scene.ScrollContent.anchoredPosition = new Vector2((0f - P001Scene.ScrollContent.sizeDelta.x) * 0.5f + 384f, P001Scene.ScrollContent.anchoredPosition.y);
                }
                base.transform.position = new Vector3(P001Scene.DragAreaRight.position.x - (base.transform.TransformPoint(MovableDecorationData.SpriteRight).x - base.transform.position.x), base.transform.position.y, base.transform.position.z);
            }
        }
    }

    /// <summary>
    /// Only vertical bounds are checked: the placement is illegal when the capsule's top is above
    /// DragAreaTop or its bottom is below DragAreaBottom.
    /// </summary>
    protected virtual void CheckLegality()
    {
        if (IsCreated)
        {
            if (base.transform.TransformPoint(new Vector3(0f, MovableDecorationData.IndicationTop, 0f)).y > P001Scene.DragAreaTop.position.y || base.transform.TransformPoint(new Vector3(0f, MovableDecorationData.IndicationBottom, 0f)).y < P001Scene.DragAreaBottom.position.y)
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
    /// Skipped during a drag, so the indicators set by Legality stay visible while dragging. Once
    /// static, both are hidden unless the item is illegal and targeted, which leaves only the
    /// disable indicator showing.
    /// </summary>
    protected virtual void WhileBeingStaticOnUpdate()
    {
        if (IsDrag || !IsCreated)
        {
            return;
        }
        if (Legality || P001Scene.DecorationTool.Target != this)
        {
            IndicationEnable.gameObject.SetActive(value: false);
            IndicationDisable.gameObject.SetActive(value: false);
        }
        // Sprites are kept only while the item overlaps the drag area horizontally.
        if (base.transform.TransformPoint(MovableDecorationData.SpriteRight).x < P001Scene.DragAreaLeft.position.x || base.transform.TransformPoint(MovableDecorationData.SpriteLeft).x > P001Scene.DragAreaRight.position.x)
        {
            DynamicallySetSprite(load: false);
        }
        else
        {
            DynamicallySetSprite(load: true);
        }
    }

    /// <summary>
    /// NotLoaded becomes Loading on request and Loaded once both sprites exist. Unloading happens
    /// only from Loaded, so a load in progress is never cancelled. Items restored by SetData get
    /// their collider points on their first load.
    /// </summary>
    protected virtual void DynamicallySetSprite(bool load)
    {
        if (load && IsLoadedSprites == ELoadSpriteStatus.NotLoaded)
        {
            IsLoadedSprites = ELoadSpriteStatus.Loading;
            LoadMainSprite(delegate
            {
                if (!IsSettedCollider2DPoints)
                {
                    Collider2DPoints.SetPoints(MovableDecorationData.ConfigKey);
                    IsSettedCollider2DPoints = true;
                }
            });
            LoadBackSprite();
            StartCoroutine(WaitLoadedAllSprites());
        }
        else if (!load && IsLoadedSprites == ELoadSpriteStatus.Loaded)
        {
            Sprite.sprite = null;
            BackSprite.sprite = null;
            IsLoadedSprites = ELoadSpriteStatus.NotLoaded;
        }
    }

    private void LoadBackSprite()
    {
        AssetBundleBrowser.AssetBundlePacker.ResourcesManager.LoadByRelativePathPromise(typeof(Sprite), backSpritePath).Then(delegate(UnityEngine.Object resource)
        {
            BackSprite.sprite = resource as Sprite;
        }, delegate(Exception ex)
        {
            Debug.LogError($"Load {backSpritePath} failed\r\n{ex}");
        });
    }

    /// <summary>
    /// Polls every frame until both sprites are set; if either load fails, the status stays Loading
    /// and no further load or unload is attempted.
    /// </summary>
    private IEnumerator WaitLoadedAllSprites()
    {
        while (null == Sprite.sprite || null == BackSprite.sprite)
        {
            yield return null;
        }
        IsLoadedSprites = ELoadSpriteStatus.Loaded;
    }

    /// <summary>
    /// Update runs the drag first so legality and rescaling see the new position. Scale is
    /// recalculated only while the capsule lies within the vertical bounds, so an out-of-range item
    /// keeps its last scale. The tool follows the sprite while this item is its target.
    /// </summary>
    private void Update()
    {
        // The record is made by CreateData once the sprite has loaded, or given by SetData.
        if (!IsCreated)
        {
            return;
        }
        WhileDragOnUpdate();
        CheckLegality();
        WhileBeingStaticOnUpdate();
        if (base.transform.TransformPoint(new Vector3(0f, MovableDecorationData.IndicationTop, 0f)).y <= P001Scene.DragAreaTop.position.y && base.transform.TransformPoint(new Vector3(0f, MovableDecorationData.IndicationBottom, 0f)).y >= P001Scene.DragAreaBottom.position.y)
        {
            CalculateScaleByLocalPos();
        }
        IndicationArrow.gameObject.SetActive(P001Scene.DecorationTool.Target == this);
        if (P001Scene.DecorationTool.Target == this)
        {
            P001Scene.DecorationTool.transform.position = Sprite.transform.position;
        }
    }

    public enum ELoadSpriteStatus
    {
        NotLoaded = 0,
        Loading = 1,
        Loaded = 2
    }
}
