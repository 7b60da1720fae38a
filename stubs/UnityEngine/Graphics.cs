// Stand-in for UnityEngine.Graphics: Blit draws nothing; the destination keeps what it was made
// from (the source and the material), in place of whatever had been drawn into it.
namespace UnityEngine
{
    public static partial class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass)
        {
            if (dest != null) dest.Fill(dest.clearColor, source, mat);
        }
    }
}
