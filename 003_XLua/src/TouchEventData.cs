using UnityEngine;

/// <summary>
/// 触摸事件数据
/// </summary>
public class TouchEventData
{
    /// <summary>
    /// 按下时的世界坐标
    /// </summary>
    public Vector3 touchBeganPositionInWorld;

    /// <summary>
    /// 当前的世界坐标
    /// </summary>
    public Vector3 worldPosition;
}
