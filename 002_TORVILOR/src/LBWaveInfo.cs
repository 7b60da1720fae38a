using UnityEngine;

/// <summary>
/// 一个圆形的波 (LBFluidWave): where it started and how it moves, grows and fades.
/// </summary>
public class LBWaveInfo
{
    //波的位置(本地XZ平面)
    public Vector2 Position;
    //已经过的时间
    public float Time;
    public float MoveSpeed;
    public float MaxRange;
    public float Frequency;
    public float Damping;
    //小于0时永不消亡
    public float Duration;
    public float DestoryDamping;
    public float DestoryDelay;
}
