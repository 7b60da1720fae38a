// Stand-in for the outside MagneticScrollView.MagneticScrollRect: only its drag delegate type.
using UnityEngine;
using UnityEngine.EventSystems;

namespace MagneticScrollView
{
    public partial class MagneticScrollRect : MonoBehaviour
    {
        public delegate void DragDelegate(PointerEventData eventData);
    }
}
