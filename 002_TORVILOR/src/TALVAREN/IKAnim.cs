/*
 * Blends a solver result into an animated bone chain and back out over time. While playing, each
 * update records the animated rotation, puts back the previous frame's IK pose, runs the solver,
 * and for the first bufferTime seconds slerps from the animation toward the solved pose. The
 * blended pose is saved in LastRotation for the next frame. After Stop, it slerps from that saved
 * pose back to the animated pose over the stop buffer. Play seeds LastRotation after a delay
 * through OnStartPlay, and Stop cancels that pending call.
 */
using UnityEngine;

namespace TALVAREN
{
    public class IKAnim : IKCCD
    {
        protected float mStopElapse = 0.0f;
        protected float mStopIKTime = 0.0f;
        protected float mPlayElapse = 0.0f;
        protected float mPlayIKTime = 0.0f;

        //IKアニメスタート
        private void OnStartPlay()
        {
            for (var i = 0; i < Bones.Length; i++)
            {
                Bones[i].LastRotation = Bones[i].Trans.rotation;
            }
        }
        public void Play(float bufferTime, float delay)
        {
            // A repeated Play while already playing returns here, so the running fade-in timer is
            // not reset.
            if (mIsPlaying)
            {
                return;
            }

            base.Play();

            mPlayElapse = 0.0f;
            mPlayIKTime = bufferTime;

            // Cancelling first leaves at most one pending seed call when Play is called again.
            this.CancelInvoke("OnStartPlay");
            this.Invoke("OnStartPlay", delay);
        }
        public override void Play()
        {
            Play(0.3f, 0.5f);
        }

        //IKアニメストップ
        public void Stop(float bufferTime)
        {
            // Cancelled even when not playing, so a delayed seed cannot fire after Stop.
            this.CancelInvoke("OnStartPlay");

            if (mIsPlaying)
            {
                base.Stop();
                mStopIKTime = bufferTime;
                mStopElapse = 0.0f;
            }
        }
        public override void Stop()
        {
            Stop(0.3f);
        }

        protected override void OnUpdateIK()
        {
            if (mIsPlaying)
            {
                //モーション
                for (var i = 0; i < Bones.Length; i++)
                {
                    Bones[i].MotionRotation = Bones[i].Trans.rotation;
                }

                for (var i = 0; i < Bones.Length; i++)
                {
                    // The solver then starts from last frame's IK pose, not from the freshly
                    // animated pose.
                    Bones[i].Trans.rotation = Bones[i].LastRotation;
                }
                
                //IK更新
                GetIKSolver().Update(Bones, Weight, GetTailPos(), IterationNum);

                //IK開始
                if (mPlayElapse < mPlayIKTime)
                {
                    // Example: bufferTime 0.3 and 0.15 s elapsed gives rate 0.5, halfway between
                    // animation and solver. A buffer of 0 skips this branch, so there is no
                    // division by zero.
                    var rate = mPlayElapse / mPlayIKTime;

                    for(var i = 0; i < Bones.Length; i++)
                    {
                        Bones[i].LastRotation = Bones[i].Trans.rotation = Quaternion.Slerp(Bones[i].MotionRotation, Bones[i].Trans.rotation, rate);
                    }

                    mPlayElapse += Time.deltaTime;
                }
                else
                {
                    for (var i = 0; i < Bones.Length; i++)
                    {
                        Bones[i].LastRotation = Bones[i].Trans.rotation;
                    }
                }
            }
            else
            {
                if(mStopElapse  < mStopIKTime)
                {
                    // At rate 0 the bone holds the last IK pose, and it moves toward the current
                    // animated rotation as time passes. A stop buffer of 0 skips the fade.
                    var rate = mStopElapse / mStopIKTime;

                    for (var i = 0; i < Bones.Length; i++)
                    {
                        Bones[i].Trans.rotation = Quaternion.Slerp(Bones[i].LastRotation, Bones[i].Trans.rotation, rate);
                    }

                    mStopElapse += Time.deltaTime;
                }
                
            }
        }
    }
}
