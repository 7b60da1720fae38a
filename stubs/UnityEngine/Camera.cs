// Stand-in for UnityEngine.Camera, projection part: perspective (fieldOfView, vertical) and
// orthographic (orthographicSize) views from the camera's transform, looking along +z; a screen
// point (pixels, z = distance along the view) to the world point it shows.
namespace UnityEngine
{
    public partial class Camera
    {
        /// <summary>Half the view's width and height at distance 1 (perspective) or in units (orthographic).</summary>
        Vector2 HalfView()
        {
            float h = orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            return new Vector2(h * aspect, h);
        }

        public Ray ViewportPointToRay(Vector3 v)
        {
            Vector2 half = HalfView();
            Vector3 p = new Vector3((2f * v.x - 1f) * half.x, (2f * v.y - 1f) * half.y, 1f);
            Quaternion r = transform.rotation;
            if (orthographic)
                return new Ray(transform.position + r * new Vector3(p.x, p.y, nearClipPlane), r * Vector3.forward);
            return new Ray(transform.position + r * (p * nearClipPlane), r * p);
        }

        public Ray ScreenPointToRay(Vector3 p)
        {
            return ViewportPointToRay(new Vector3(p.x / pixelWidth - rect.x / rect.width, p.y / pixelHeight - rect.y / rect.height, 0));
        }

        /// <summary>x, y in the viewport (0..1 on screen), z the depth along the view in world units.</summary>
        public Vector3 WorldToViewportPoint(Vector3 w)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (w - transform.position);
            Vector2 half = HalfView();
            float s = orthographic ? 1f : l.z;
            return new Vector3((l.x / (s * half.x) + 1f) * 0.5f, (l.y / (s * half.y) + 1f) * 0.5f, l.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float vx = position.x / pixelWidth * 2f - 1f, vy = position.y / pixelHeight * 2f - 1f;
            float halfHeight = orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * position.z;
            Vector3 local = new Vector3(vx * halfHeight * aspect, vy * halfHeight, position.z);
            return transform.position + transform.rotation * local;
        }
    }
}
