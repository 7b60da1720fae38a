// Stand-in for UnityEngine.ContactFilter2D: the layer-mask part of a 2D contact filter.
namespace UnityEngine
{
    public partial struct ContactFilter2D
    {
        public bool useLayerMask;
        public LayerMask layerMask;
    }
}
