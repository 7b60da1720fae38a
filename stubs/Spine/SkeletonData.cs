// Stand-in for Spine.SkeletonData: the skins and animations of a skeleton.
namespace Spine
{
    public partial class SkeletonData
    {
        public ExposedList<Skin> skins = new ExposedList<Skin>();
        public ExposedList<Animation> animations = new ExposedList<Animation>();

        public Animation FindAnimation(string animationName)
        {
            return animations.Find(a => a.Name == animationName);
        }
    }
}
