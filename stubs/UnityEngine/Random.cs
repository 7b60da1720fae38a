// Stand-in for UnityEngine.Random: System.Random underneath.
namespace UnityEngine
{
    public static partial class Random
    {
        static readonly System.Random s_Random = new System.Random();
        /// <summary>An int from min (inclusive) to max (exclusive).</summary>
        public static int Range(int min, int max) { return max > min ? s_Random.Next(min, max) : min; }
        /// <summary>A float between min and max, both inclusive, in either order.</summary>
        public static float Range(float min, float max) { return min + (float)s_Random.NextDouble() * (max - min); }
    }
}
