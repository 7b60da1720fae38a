/*
 * Turns a head bone and two eye bones toward a target point. Bones are read in pairs: 0 is the
 * head and 1 is the point whose direction it aims, and 2/3 and 4/5 are the eyes. Each enabled bone
 * is rotated so the direction to its partner swings toward the target, capped by an angle limit,
 * then eased from LastRotation. mLookAtIKWeight rises toward 1 while playing and falls toward 0
 * otherwise, fading the effect in and out. Stop turns a transform target into a fixed position.
 */
using UnityEngine;

namespace TALVAREN
{
    //注視IK
    public class IKLookAt : IKProcessor
    {
        public float AngleLimit = 45.0f;
        public float EyesAngleLimit = 30.0f;
        public float Tolerance;
        public float EyesTolerance = 15.0f;
        public float IKTransitionSpeed = 5.0f;
        public bool HeadIKUpdate = true;
        public bool EyesIKUpdate;
        protected float mLookAtIKWeight;

        void Start()
        {
            // Only bones 0, 2 and 4 are rotated, so only their LastRotation is seeded, each
            // guarded by the array length.
            if (Bones.Length > 0)
            {
                Bones[0].LastRotation = Bones[0].Trans.rotation;
            }

            if (Bones.Length > 2)
            {
                Bones[2].LastRotation = Bones[2].Trans.rotation;
            }

            if (Bones.Length > 4)
            {
                Bones[4].LastRotation = Bones[4].Trans.rotation;
            }
        }

        //IKスタート
        public override void Play()
        {
            base.Play();
        }

        //IKストップ
        public override void Stop()
        {
            base.Stop();

            // Keeps the target's current position in IKTailPos and drops the transform reference,
            // so the fade-out has a fixed point.
            if (IKTailTarget)
            {
                IKTailPos = IKTailTarget.transform.position;
                IKTailTarget = null;
            }
        }

        //IKターゲットTransformをセット
        public void SetTransformTarget(Transform t)
        {
            IKTailTarget = t;
        }

        //IK座標をセット
        public void SetPositionTarget(Vector3 t)
        {
            IKTailPos = t;
        }

        //IK座標を即時適応
        public void LookAtImmediate()
        {
            var iktailPos = GetTailPos();

            //頭IK
            if (HeadIKUpdate)
            {
                // With speed 100000 the ease factor usually exceeds 1, and Slerp clamps it, so the
                // bone lands on the limited rotation at once.
                UpdateLocation(Bones[0], Bones[1], iktailPos, 1.0f, AngleLimit, Tolerance, 100000.0f);
            }

            //目IK
            if (EyesIKUpdate)
            {
                UpdateLocation(Bones[2], Bones[3], iktailPos, 1.0f, EyesAngleLimit, EyesTolerance, 100000.0f);
                UpdateLocation(Bones[4], Bones[5], iktailPos, 1.0f, EyesAngleLimit, EyesTolerance, 100000.0f);
            }
        }

        public override IKSolver GetIKSolver()
        {
           return null;
        }

        protected void UpdateLocation(Bone ik, Bone ikLookAt, Vector3 tailPos, float weight, float angleLimit, float tolerance, float speed = 10.0f)
        {
            var currentDir = ikLookAt.Trans.position - ik.Trans.position;
            var desiredDir = tailPos - ik.Trans.position;
            // Example: a 50° gap with tolerance 15 allows 35°, which is below a limit of 45. A gap
            // inside the tolerance allows 0°, so the bone does not turn.
            angleLimit = Mathf.Min(Mathf.Max(0.0f, Vector3.Angle(currentDir, desiredDir) - tolerance), angleLimit);

            var r = Quaternion.FromToRotation(currentDir, desiredDir) * ik.Trans.rotation;

            r = Quaternion.RotateTowards(ik.Trans.rotation, 
                                         Quaternion.Slerp(ik.Trans.rotation, r, weight), angleLimit);
            
            // The ease uses the inherited Weight, not the weight parameter, which has already
            // scaled r above.
            ik.LastRotation = ik.Trans.rotation = Quaternion.Slerp(ik.LastRotation, r, Weight * Time.deltaTime * speed);
        }

        protected override void OnUpdateIK()
        {
            var tailPos = GetTailPos();

            //頭IK
            if (HeadIKUpdate)
            {
                UpdateLocation(Bones[0], Bones[1], tailPos, mLookAtIKWeight, AngleLimit, Tolerance, 10.0f);
            }

            //目IK
            if (EyesIKUpdate)
            {
                UpdateLocation(Bones[2], Bones[3], tailPos, mLookAtIKWeight, EyesAngleLimit, EyesTolerance, 10.0f);
                UpdateLocation(Bones[4], Bones[5], tailPos, mLookAtIKWeight, EyesAngleLimit, EyesTolerance, 10.0f);
            }

            //IK遷移
            mLookAtIKWeight = mIsPlaying ? Mathf.Min(1.0f, mLookAtIKWeight + Time.deltaTime * IKTransitionSpeed) : Mathf.Max(0.0f, mLookAtIKWeight - Time.deltaTime * IKTransitionSpeed);
        }
    }
}
