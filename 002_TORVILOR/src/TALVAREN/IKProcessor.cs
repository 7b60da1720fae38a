using UnityEngine;

namespace TALVAREN
{
    public abstract class IKProcessor : MonoBehaviour
    {
        public enum IKTailType
        {
            Transform,      //Use transform as target, transform support animation!
            Position,       //Use target position. Position can not support animation, but You can set it from code.
        }
        public float Weight = 1f;
        public int IterationNum = 1;
        public Vector3 IKTailPos = Vector3.zero;
        public Transform IKTailTarget;
        public IKTailType TargetType;
        public Bone[] Bones = new Bone[0];

        protected bool mIsPlaying = true;

        public abstract IKSolver GetIKSolver();

        protected virtual void Awake()
        {
            // IK stays off until Play is called.
            mIsPlaying = false;  //Not play IK at start up.
        }

        void LateUpdate()   //Better use LateUpdate. Because We process IK after Animator finished. (If not, You can change script execute order of Animator to bigger).
        {
            OnUpdateIK();
        }

        public virtual void Play()
        {
            mIsPlaying = true;
        }

        public virtual void Stop()
        {
            mIsPlaying = false;
        }

        public bool IsPlaying()
        {
            return mIsPlaying;
        }

        protected Vector3 GetTailPos()
        {
            // A missing target transform falls back to the stored position.
            if (TargetType == IKTailType.Position || IKTailTarget == null)
            {
                return IKTailPos;
            }

            return IKTailTarget.position;
        }

        /// <summary>
        /// Reset bone`s local rotation to default local rotation.
        /// </summary>
        public void ResetBonesDefaultLocalRotation()
        {
            for (int i = 0; i < Bones.Length; ++i)
            {
                RotationLimit limit = Bones[i].Trans.GetComponent<RotationLimit>();
                if (limit != null)
                {
                    limit.SetDefaultLocalRotation();
                }
            }
        }

        protected virtual void OnUpdateIK()
        {
            if (!mIsPlaying)
            {
                return;
            }

            GetIKSolver().Update(Bones, Weight, GetTailPos(), IterationNum);
        }
    }

    public class IKSolverCCD : IKSolver
    {
        public override void Update(Bone[] bones, float weightScale, Vector3 target, int iterationNum)
        {
            for (int iter = 0; iter < iterationNum; ++iter)
            {
                // Walks from the bone just before the tip back to the root; the last bone is the
                // tip and is never rotated. With fewer than two bones nothing runs.
                for (int i = bones.Length - 2; i >= 0; --i)
                {
                    // Read inside the loop because each earlier rotation has already moved the
                    // tip.
                    Vector3 egCurrentDir = bones[bones.Length - 1].Trans.position - bones[i].Trans.position;
                    Vector3 egDesiredDir = target - bones[i].Trans.position;

                    Quaternion egRotate = Quaternion.FromToRotation(egCurrentDir, egDesiredDir) * bones[i].Trans.rotation;
                    // Slerp clamps the factor to 0..1, so a step moves only part way. With Weight
                    // 1, scale 1 and 60 fps it is about 0.017 per pass, so the chain eases toward
                    // the target over many frames.
                    bones[i].Trans.rotation = Quaternion.Slerp(bones[i].Trans.rotation, egRotate, bones[i].Weight * weightScale * Time.deltaTime);

                    //Apply Rotation limit 
                    RotationLimit rotLimit = bones[i].Trans.GetComponent<RotationLimit>();
                    if (rotLimit != null)
                    {
                        // Clamped right away so the bones nearer the root work from the limited
                        // pose.
                        rotLimit.Apply();
                    }
                }
            }
        }
    }
}
