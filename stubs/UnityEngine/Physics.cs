// Stand-in for the game engine's physics and cameras (UnityEngine), plain: nothing is simulated. Bodies and
// colliders hold what the scripts set; contacts come from the host (Engine.Contact); a ray from a camera
// hits the nearest collider box (position, sized by localScale) on its line into the screen.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider { }

    public class MeshCollider : Collider { }

    public class WheelCollider : Collider
    {
        public float steerAngle;
        public float motorTorque;
        public float brakeTorque;

        public float rpm { get { return 0; } }
    }

    public struct WheelHit { }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class Rigidbody : Component
    {
        public Vector3 centerOfMass;
        public float mass = 1;
        public Vector3 velocity;
    }

    public class Camera : Behaviour
    {
        public static Camera[] allCameras
        {
            get { return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Camera>()).ToArray(); }
        }

        /// <summary>A ray from the screen point straight into the screen.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray { origin = new Vector3(position.x, position.y, transform.position.z), direction = Vector3.forward };
        }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit
            {
                collider = Engine.objects.Where(o => o.activeInHierarchy)
                    .SelectMany(o => o.GetComponents<Collider>()).Where(c => c.enabled && Crosses(ray, c.transform))
                    .OrderBy(c => c.transform.position.z).FirstOrDefault()
            };
            return hitInfo.collider != null;
        }

        static bool Crosses(Ray ray, Transform box)
        {
            Vector3 centre = box.position, size = box.localScale;
            return Math.Abs(ray.origin.x - centre.x) <= Math.Abs(size.x) / 2
                && Math.Abs(ray.origin.y - centre.y) <= Math.Abs(size.y) / 2
                && centre.z + Math.Abs(size.z) / 2 >= ray.origin.z;
        }
    }
}
