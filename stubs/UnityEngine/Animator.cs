// Stand-in for UnityEngine.Animator's state playing: nothing is animated; it keeps where in the
// state last played it started (normalized time) and its speed.
namespace UnityEngine
{
    public partial class Animator : Behaviour
    {
        public static int StringToHash(string name) { return name.GetHashCode(); }

        public float speed { get; set; } = 1f;
        public float playedNormalizedTime { get; private set; }

        public void Play(int stateNameHash, int layer, float normalizedTime)
        {
            playedNormalizedTime = normalizedTime;
        }
    }
}
