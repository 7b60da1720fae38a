// Stand-in for UnityEngine.Camera's ScreenToWorldPoint, perspective and orthographic: a screen
// point (pixels, z = distance along the view) to the world point it shows.
namespace UnityEngine
{
    public partial class Camera
    {
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float vx = position.x / pixelWidth * 2f - 1f, vy = position.y / pixelHeight * 2f - 1f;
            float halfHeight = orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * position.z;
            Vector3 local = new Vector3(vx * halfHeight * aspect, vy * halfHeight, position.z);
            return transform.position + transform.rotation * local;
        }
    }
}
