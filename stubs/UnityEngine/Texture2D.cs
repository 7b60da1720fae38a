// Stand-in for UnityEngine.Texture2D.whiteTexture: a blank 4x4 texture.
namespace UnityEngine
{
    public partial class Texture2D
    {
        static Texture2D s_White;
        public static Texture2D whiteTexture { get { return s_White ?? (s_White = new Texture2D(4, 4) { name = "UnityWhite" }); } }
    }
}
