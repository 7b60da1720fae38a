/*
 * Drives the IK components on small chains of bare transforms. IKAnim and IKCCD get two unit-long
 * bones, and IKLookAt gets a head with two eyes. Each chain also carries Pose, which resets its
 * listed bones to identity every Update. Any bend seen in the assertions is therefore the IK's own
 * output for that frame, and once IK stops, the two-bone chain stands upright with its tip at (0,
 * 2, 0).
 */
using System.Linq;
using TALVAREN;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class IKTests : World
    {
        // The animation: each frame puts the bones back in their animated pose before the IK runs.
        class Pose : MonoBehaviour
        {
            public Transform[] Bones;
            void Update() { foreach (Transform t in Bones) t.localRotation = Quaternion.identity; }
        }

        /// <summary>
        /// Makes a transform at a local offset under the parent; with a null parent, the offset is
        /// a world position.
        /// </summary>
        static Transform Node(string name, Transform parent, Vector3 local)
        {
            Transform t = new GameObject(name).transform;
            t.SetParent(parent, false);
            t.localPosition = local;
            return t;
        }

        /// <summary>
        /// Wraps each transform in a Bone, keeping the given order from root to tip.
        /// </summary>
        static Bone[] Bones(params Transform[] ts) { return ts.Select(t => new Bone { Trans = t }).ToArray(); }

        [Fact]
        public void IKAnimReachesForTheTargetAndBlendsBackAfterStop()
        {
            Transform root = Node("root", null, Vector3.zero), mid = Node("mid", root, Vector3.up), tip = Node("tip", mid, Vector3.up);
            // The target is about 1.80 from the root, which is inside the chain's reach of 2, so
            // the tip can touch it.
            Transform target = Node("target", null, new Vector3(1.5f, 1f, 0));
            root.gameObject.AddComponent<Pose>().Bones = new[] { root, mid };
            IKAnim ik = root.gameObject.AddComponent<IKAnim>();
            ik.Bones = Bones(root, mid, tip);
            ik.IterationNum = 10;
            ik.IKTailTarget = target;
            // Before Play, the chain stays straight up.
            Host.Run(0.5f);
            Assert.Equal(new Vector3(0, 2, 0), tip.position);

            ik.Play();
            Host.Run(3f);
            Assert.True(Vector3.Distance(tip.position, target.position) < 0.05f);
            // Right after Stop, the tip still holds the target. Within half a second it blends
            // back to rest, and IsPlaying turns false.
            ik.Stop();
            Host.Step();
            Assert.True(Vector3.Distance(tip.position, target.position) < 0.05f);
            Host.Run(0.5f);
            Assert.Equal(new Vector3(0, 2, 0), tip.position);
            Assert.False(ik.IsPlaying());
        }

        [Fact]
        public void RotationLimitHoldsTheBoneUntilItsDefaultIsReset()
        {
            Transform root = Node("root", null, Vector3.zero), mid = Node("mid", root, Vector3.up), tip = Node("tip", mid, Vector3.up);
            root.gameObject.AddComponent<RotationLimit>().Limit = 20f;
            IKCCD ik = root.gameObject.AddComponent<IKCCD>();
            ik.Bones = Bones(root, mid, tip);
            ik.IterationNum = 10;
            ik.TargetType = IKProcessor.IKTailType.Position;
            // Reaching (2, 0, 0) with a straight chain would need the root turned 90 degrees, so
            // the root stops at the 20 degree limit.
            ik.IKTailPos = new Vector3(2, 0, 0);
            ik.Play();
            Host.Run(2f);
            float angle = Quaternion.Angle(Quaternion.identity, root.localRotation);
            Assert.InRange(angle, 19f, 20.01f);

            // Resetting makes the current 20 degree pose the new default. The limit then allows
            // another 20, ending near 40 from identity.
            ik.ResetBonesDefaultLocalRotation();
            Host.Run(2f);
            Assert.InRange(Quaternion.Angle(Quaternion.identity, root.localRotation), 39f, 40.02f);
        }

        [Fact]
        public void IKLookAtTurnsHeadAndEyesWithinTheirLimits()
        {
            Transform head = Node("head", null, Vector3.zero), face = Node("face", head, Vector3.forward);
            Transform eye = Node("eyeL", head, new Vector3(-0.3f, 0, 0.5f)), eyeDir = Node("eyeLDir", eye, Vector3.forward);
            Transform eye2 = Node("eyeR", head, new Vector3(0.3f, 0, 0.5f)), eye2Dir = Node("eyeRDir", eye2, Vector3.forward);
            // A target far along +x is 90 degrees from the face's forward.
            Transform target = Node("target", null, new Vector3(100, 0, 0));
            head.gameObject.AddComponent<Pose>().Bones = new[] { head, eye, eye2 };
            IKLookAt look = head.gameObject.AddComponent<IKLookAt>();
            look.Bones = Bones(head, face, eye, eyeDir, eye2, eye2Dir);
            look.Tolerance = 40f;
            look.EyesIKUpdate = true;
            look.SetTransformTarget(target);
            look.Play();
            // One step after Play, the head has not yet turned.
            Host.Step();
            Assert.True(Vector3.Angle(Vector3.forward, head.forward) < 1f);

            Host.Run(3f);
            // 90 degrees minus the tolerance is past AngleLimit (45); the eyes go on to 15 (EyesTolerance) off.
            Assert.Equal(45f, Vector3.Angle(Vector3.forward, head.forward), 1);
            Assert.InRange(Vector3.Angle(eye.forward, target.position - eye.position), 14.5f, 15.5f);

            // Stop drops the transform target but keeps its last position as IKTailPos, and the
            // head then eases back to forward.
            look.Stop();
            Assert.Null(look.IKTailTarget);
            Assert.Equal(target.position, look.IKTailPos);
            Host.Run(3f);
            Assert.True(Vector3.Angle(Vector3.forward, head.forward) < 0.5f);

            // With eye IK off, LookAtImmediate turns the head to its 45 degree limit at once and
            // leaves the eyes aligned with the head.
            look.EyesIKUpdate = false;
            look.LookAtImmediate();
            Assert.Equal(45f, Vector3.Angle(Vector3.forward, head.forward), 1);
            Assert.True(Vector3.Angle(head.forward, eye.forward) < 0.01f);
        }
    }
}
