// Stand-in for UnityEngine.UI.RawImage: draws nothing; keeps its texture and sizes itself to it.
namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public partial class RawImage : MonoBehaviour
    {
        public Texture texture { get; set; }
        public RectTransform rectTransform { get { return (RectTransform)transform; } }

        /// <summary>The rect takes the texture's size.</summary>
        public void SetNativeSize()
        {
            if (texture != null) rectTransform.sizeDelta = new Vector2(texture.width, texture.height);
        }
    }
}
