// Stand-in for UnityEngine.SpriteRenderer: keeps the sprite it shows; nothing is drawn.
namespace UnityEngine
{
    public partial class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
    }
}
