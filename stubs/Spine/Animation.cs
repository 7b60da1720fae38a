// Stand-in for Spine.Animation: a named animation and its length in seconds.
namespace Spine
{
    public partial class Animation
    {
        public Animation(string name, float duration) { Name = name; Duration = duration; }
        public string Name { get; }
        public float Duration { get; set; }
    }
}
