// Stand-in for UnityEngine.RenderTexture's statics (active, GetTemporary, ReleaseTemporary) and
// for its contents: no pixels, only what was drawn into it (see GL and Graphics).
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class RenderTexture
    {
        static RenderTexture() { Host.OnReset += () => active = null; }

        public static RenderTexture active { get; set; }

        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format)
        {
            RenderTexture rt = new RenderTexture(width, height, depthBuffer, format);
            rt.Create();
            return rt;
        }
        public static void ReleaseTemporary(RenderTexture temp) { temp.Release(); }

        /// <summary>The colour of the last clear or blit.</summary>
        public Color clearColor { get; private set; }
        /// <summary>What the last blit was made from.</summary>
        public Texture blitSource { get; private set; }
        public Material blitMaterial { get; private set; }
        /// <summary>Quads drawn since then: four vertices each, and each quad's texture.</summary>
        public readonly List<Vector3> drawnVertices = new List<Vector3>();
        public readonly List<Texture> drawnTextures = new List<Texture>();

        internal void Fill(Color color, Texture source, Material mat)
        {
            clearColor = color;
            blitSource = source;
            blitMaterial = mat;
            drawnVertices.Clear();
            drawnTextures.Clear();
        }
    }
}
