// Stand-in for Spine's SkeletonDataAsset (Spine.Unity): holds the skeleton data a host fills in.
namespace Spine.Unity
{
    public partial class SkeletonDataAsset : UnityEngine.ScriptableObject
    {
        SkeletonData m_Data = new SkeletonData();

        public SkeletonData GetSkeletonData(bool quiet) { return m_Data; }
    }
}
