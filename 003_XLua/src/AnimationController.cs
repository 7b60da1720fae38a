using UnityEngine;

namespace TORVILOR.ANIMATION
{
    /// <summary>
    /// AnimSetting: how an animation plays.
    /// </summary>
    public class AnimSetting
    {
        /// <summary>
        /// Hold the last frame when the animation ends.
        /// </summary>
        public bool isKeepLastFrame;
    }

    /// <summary>
    /// AnimationController: plays named animations on an object. Nothing moves here; each object
    /// keeps the animation last played on it.
    /// </summary>
    public class AnimationController : MonoBehaviour
    {
        public string animName;
        public AnimSetting setting;
        public int loopTimes;

        public static void PlayAnim(Transform target, string animName, AnimSetting setting, int loopTimes)
        {
            var controller = target.GetComponent<AnimationController>();
            if (controller == null)
            {
                controller = target.gameObject.AddComponent<AnimationController>();
            }
            controller.animName = animName;
            controller.setting = setting;
            controller.loopTimes = loopTimes;
        }
    }
}
