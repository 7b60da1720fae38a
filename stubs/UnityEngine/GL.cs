// Stand-in for UnityEngine.GL: nothing is drawn. The vertices of quads given between Begin(QUADS)
// and End are kept on the active RenderTexture, with the texture of the material whose pass was
// set, and Clear empties it, so a host can read back what was drawn where.
namespace UnityEngine
{
    public static partial class GL
    {
        public const int QUADS = 7;
        static int s_Mode = -1;
        internal static Material s_Pass;

        public static void PushMatrix() { }
        public static void PopMatrix() { }
        public static void LoadOrtho() { }
        public static void Begin(int mode) { s_Mode = mode; }
        public static void End() { s_Mode = -1; }
        public static void TexCoord2(float x, float y) { }

        public static void Vertex3(float x, float y, float z)
        {
            RenderTexture rt = RenderTexture.active;
            if (s_Mode != QUADS || rt == null) return;
            if (rt.drawnVertices.Count % 4 == 0) rt.drawnTextures.Add(s_Pass != null ? s_Pass.mainTexture : null);
            rt.drawnVertices.Add(new Vector3(x, y, z));
        }

        public static void Clear(bool clearDepth, bool clearColor, Color backgroundColor)
        {
            RenderTexture rt = RenderTexture.active;
            if (rt == null || !clearColor) return;
            rt.Fill(backgroundColor, null, null);
        }
    }
}
