// Stand-in for Spine's SkeletonAnimation (Spine.Unity): keeps the animation it is told to play,
// whether it loops, and the skin it starts with; nothing is drawn.
namespace Spine.Unity
{
    public partial class SkeletonAnimation : UnityEngine.MonoBehaviour
    {
        public SkeletonDataAsset skeletonDataAsset;
        public string initialSkinName;
        public bool loop;
        public string AnimationName { get; set; }
        public SkeletonDataAsset SkeletonDataAsset { get { return skeletonDataAsset; } }
    }
}
