// Stand-in for UnityEngine.Animator's state playing: nothing is animated; it keeps the state last
// played, where in it (normalized time) and its speed.
namespace UnityEngine
{
    public partial class Animator : Behaviour
    {
        public static int StringToHash(string name) { return name.GetHashCode(); }

        public float speed { get; set; } = 1f;
        public int playedStateHash { get; private set; }
        public float playedNormalizedTime { get; private set; }

        public void Play(int stateNameHash, int layer, float normalizedTime)
        {
            playedStateHash = stateNameHash;
            playedNormalizedTime = normalizedTime;
        }
    }
}
