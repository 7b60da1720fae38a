// Stand-in for UnityEngine.Random: Range over System.Random.
namespace UnityEngine
{
    public static partial class Random
    {
        static readonly System.Random s_Random = new System.Random();

        /// <summary>An int from min (inclusive) to max (exclusive).</summary>
        public static int Range(int min, int max) { return max <= min ? min : s_Random.Next(min, max); }
    }
}
