/*
 * Declares an empty Unity property attribute that fields can be tagged with.
 */
using UnityEngine;

namespace TORVILOR {
    public class AnimationCurveAttribute : PropertyAttribute { }
}
