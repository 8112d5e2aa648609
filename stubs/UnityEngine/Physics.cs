// Stand-in for the engine's physics: bodies move by their velocity each frame, with no gravity and no solver.
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public Rigidbody attachedRigidbody { get { return rigidbody; } }
    }

    public class CharacterController : Collider
    {
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        // A force on a body of mass 1 over one frame.
        public void AddForce(Vector3 force) { velocity += force * Time.deltaTime; }
    }

    public class Collision
    {
        public readonly Collider collider;
        public Collision(Collider collider) { this.collider = collider; }
    }

    public static class Physics
    {
        // The colliders of live objects whose position lies within the radius.
        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            return Engine.scene.Where(go => Vector3.Distance(go.transform.position, position) <= radius)
                .SelectMany(go => go.components.OfType<Collider>()).ToArray();
        }
    }
}
