// Stand-in for UnityEngine.RectTransform: anchors and pivot at the parent's centre, so the
// anchored position is the local x and y; rect is centred on the pivot.
namespace UnityEngine
{
    public partial class RectTransform : Transform
    {
        public Vector2 sizeDelta;

        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
        public Rect rect { get { return new Rect(-sizeDelta.x / 2f, -sizeDelta.y / 2f, sizeDelta.x, sizeDelta.y); } }
    }
}
