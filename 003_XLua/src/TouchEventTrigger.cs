/*
 * Turns EventSystem pointer events on this object into four callbacks that all receive one
 * TouchEventData object, overwritten on each event, so receivers should copy any values they keep.
 * Press records the start point from the press raycast; drag, release and click update only the
 * current point from the current raycast and leave the start point as it is.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 触摸事件触发器，把物体上的指针事件转为按下、移动、抬起和点击回调
/// </summary>
public class TouchEventTrigger : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler, IPointerClickHandler
{
    public delegate void TouchEventDelegate(GameObject sender, TouchEventData touchEventData);

    public TouchEventDelegate onTouchBegan;
    public TouchEventDelegate onTouchMoved;
    public TouchEventDelegate onTouchEnded;
    public TouchEventDelegate onClick;

    private TouchEventData touchEventData = new TouchEventData();

    /// <summary>
    /// 获取物体上的触发器，没有就添加一个
    /// </summary>
    public static TouchEventTrigger Get(GameObject go)
    {
        // Reuses an existing trigger, so callbacks already registered stay in place and are not
        // split over two components.
        TouchEventTrigger trigger = go.GetComponent<TouchEventTrigger>();
        if (trigger == null)
        {
            trigger = go.AddComponent<TouchEventTrigger>();
        }
        return trigger;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // 禁用时不响应
        if (!enabled) return;
        touchEventData.touchBeganPositionInWorld = eventData.pointerPressRaycast.worldPosition;
        touchEventData.worldPosition = eventData.pointerPressRaycast.worldPosition;
        onTouchBegan?.Invoke(gameObject, touchEventData);
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (!enabled) return;
        touchEventData.worldPosition = eventData.pointerCurrentRaycast.worldPosition;
        onTouchMoved?.Invoke(gameObject, touchEventData);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (!enabled) return;
        touchEventData.worldPosition = eventData.pointerCurrentRaycast.worldPosition;
        onTouchEnded?.Invoke(gameObject, touchEventData);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (!enabled) return;
        // The release handler runs before the click, so a receiver of both sees the shared data
        // rewritten in between.
        touchEventData.worldPosition = eventData.pointerCurrentRaycast.worldPosition;
        onClick?.Invoke(gameObject, touchEventData);
    }
}
