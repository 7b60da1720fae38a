/*
 * Wraps an AnimationCurve in a ScriptableObject asset, with implicit conversions in both
 * directions.
 */
using UnityEngine;

namespace TORVILOR {
    public class AnimationCurveAsset : ScriptableObject {
        public AnimationCurve curve;

        public AnimationCurveAsset() {
            curve = AnimationCurve.Linear(0,0,1,1);
        }

        public static implicit operator AnimationCurve(AnimationCurveAsset me) {
            // A null asset yields a new linear curve from (0,0) to (1,1) rather than null.
            if (me == null) return AnimationCurve.Linear(0,0,1,1);
            return me.curve;
        }

        public static implicit operator AnimationCurveAsset(AnimationCurve curve) {
            // Each conversion creates a new asset instance that wraps the given curve.
            var res = CreateInstance<AnimationCurveAsset>();
            res.curve = curve;
            return res;
        }
        public override string ToString() => name;
    }
}
