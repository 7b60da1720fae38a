// Stand-in for UnityEngine.Rigidbody: keeps mass, constraints and the velocity that forces give
// (one fixed step of each force); nothing is simulated.
namespace UnityEngine
{
    public enum RigidbodyConstraints { None = 0, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126 }

    public partial class Rigidbody : Component
    {
        public float mass { get; set; } = 1f;
        public RigidbodyConstraints constraints { get; set; }
        public Vector3 velocity { get; set; }
        public void AddForce(Vector3 force) { velocity += force / mass * Time.fixedDeltaTime; }
        public void AddRelativeForce(Vector3 force) { AddForce(transform.TransformDirection(force)); }
        /// <summary>The centre of the object's collider, else its position.</summary>
        public Vector3 worldCenterOfMass
        {
            get { Collider c = GetComponent<Collider>(); return c != null ? c.bounds.center : transform.position; }
        }
    }
}
