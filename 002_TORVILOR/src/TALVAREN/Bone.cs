using UnityEngine;

namespace TALVAREN
{
    //IKボーン
    [System.Serializable]
    public class Bone
    {
        public Transform Trans;
        /// <summary>
        /// Scales how far the solver turns this bone per step.
        /// </summary>
        public float Weight = 1.0f;
        //前フレームのIK結果
        public Quaternion LastRotation = Quaternion.identity;
        //アニメーションのポーズ
        public Quaternion MotionRotation = Quaternion.identity;
    }

    //IKソルバー
    public abstract class IKSolver
    {
        /// <summary>
        /// Turns the bones so the last one, the tip, moves toward target.
        /// </summary>
        public abstract void Update(Bone[] bones, float weightScale, Vector3 target, int iterationNum);
    }
}
