// Stand-in for the Unity engine's API: colliders, rays, bodies and the camera, written from what src/ calls.
using System;
using System.Linq;

namespace UnityEngine
{
    public struct RaycastHit
    {
        public Vector3 point;
        public Collider collider;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

        /// <summary>
        /// The nearest box on the mask's layers that the ray enters within maxDistance.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            float nearest = float.PositiveInfinity;
            foreach (BoxCollider box in Boxes(layerMask))
            {
                box.Bounds(out Vector3 min, out Vector3 max);
                float enter = 0f;
                float exit = float.PositiveInfinity;
                for (int axis = 0; axis < 3; axis++)
                {
                    float origin = Get(ray.origin, axis);
                    float direction = Get(ray.direction, axis);
                    if (Math.Abs(direction) < 1e-8f)
                    {
                        if (origin < Get(min, axis) || origin > Get(max, axis))
                        {
                            exit = -1f;
                        }
                        continue;
                    }
                    float t1 = (Get(min, axis) - origin) / direction;
                    float t2 = (Get(max, axis) - origin) / direction;
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                bool inside = ray.origin.x > min.x && ray.origin.x < max.x && ray.origin.y > min.y && ray.origin.y < max.y && ray.origin.z > min.z && ray.origin.z < max.z;
                if (!inside && enter <= exit && enter <= maxDistance && enter < nearest)
                {
                    nearest = enter;
                    hitInfo.point = ray.origin + ray.direction * enter;
                    hitInfo.collider = box;
                }
            }
            return hitInfo.collider != null;
        }

        /// <summary>
        /// Whether a sphere touches any box on the mask's layers.
        /// </summary>
        public static bool CheckSphere(Vector3 position, float radius, int layerMask)
        {
            foreach (BoxCollider box in Boxes(layerMask))
            {
                box.Bounds(out Vector3 min, out Vector3 max);
                Vector3 closest = new Vector3(Math.Clamp(position.x, min.x, max.x), Math.Clamp(position.y, min.y, max.y), Math.Clamp(position.z, min.z, max.z));
                if (Vector3.Distance(closest, position) <= radius)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Nothing to do: the stand-in reads transforms directly.
        /// </summary>
        public static void SyncTransforms()
        {
        }

        internal static BoxCollider[] Boxes(int layerMask)
        {
            return Engine.Components<BoxCollider>().Where(b => b.enabled && (layerMask & (1 << b.gameObject.layer)) != 0).ToArray();
        }

        static float Get(Vector3 v, int axis)
        {
            return axis == 0 ? v.x : axis == 1 ? v.y : v.z;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    /// <summary>
    /// An axis-aligned box at its object's position and scale.
    /// </summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1f, 1f, 1f);

        internal void Bounds(out Vector3 min, out Vector3 max)
        {
            Vector3 scale = transform.lossyScale;
            Vector3 middle = transform.position + Vector3.Scale(scale, center);
            Vector3 half = Vector3.Scale(new Vector3(Math.Abs(scale.x), Math.Abs(scale.y), Math.Abs(scale.z)), size) / 2f;
            min = middle - half;
            max = middle + half;
        }
    }

    /// <summary>
    /// Moves its transform; moving down, its feet, height / 2 below it, land on the top of a box.
    /// </summary>
    public class CharacterController : Collider
    {
        public float height = 2f;

        public void Move(Vector3 motion)
        {
            float feet = transform.position.y - height / 2f;
            transform.position += motion;
            Vector3 p = transform.position;
            foreach (BoxCollider box in Physics.Boxes(~0))
            {
                box.Bounds(out Vector3 min, out Vector3 max);
                if (!box.isTrigger && motion.y < 0f && p.x >= min.x && p.x <= max.x && p.z >= min.z && p.z <= max.z && feet >= max.y - 1e-4f && p.y - height / 2f < max.y)
                {
                    transform.position = new Vector3(p.x, max.y + height / 2f, p.z);
                }
            }
        }
    }

    public enum ForceMode
    {
        Force,
        Acceleration,
        Impulse,
        VelocityChange
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
        public bool useGravity = true;
        public float mass = 1f;
        Vector3 acceleration;

        /// <summary>
        /// Force and Acceleration act over the next fixed step; Impulse and VelocityChange at once.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            switch (mode)
            {
                case ForceMode.Force:
                    acceleration += force / mass;
                    break;
                case ForceMode.Acceleration:
                    acceleration += force;
                    break;
                case ForceMode.Impulse:
                    velocity += force / mass;
                    break;
                case ForceMode.VelocityChange:
                    velocity += force;
                    break;
            }
        }

        public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force)
        {
            AddForce(new Vector3(x, y, z), mode);
        }

        internal void Step(float deltaTime)
        {
            if (!isKinematic)
            {
                velocity += ((useGravity ? Physics.gravity : Vector3.zero) + acceleration) * deltaTime;
                transform.position += velocity * deltaTime;
            }
            acceleration = Vector3.zero;
        }
    }

    /// <summary>
    /// A collision message's argument; the host builds it from the other GameObject.
    /// </summary>
    public class Collision
    {
        public Collision(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; }

        public Transform transform => gameObject.transform;
    }

    /// <summary>
    /// A CharacterController's hit message argument; the host builds it from the collider touched.
    /// </summary>
    public class ControllerColliderHit
    {
        public ControllerColliderHit(Collider collider)
        {
            this.collider = collider;
        }

        public Collider collider { get; }

        public GameObject gameObject => collider.gameObject;
    }

    public static class Screen
    {
        public static int width => 1920;
        public static int height => 1080;
    }

    public class Camera : Behaviour
    {
        float fieldOfView = 60f;

        /// <summary>
        /// The enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => Engine.Components<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera");

        /// <summary>
        /// The ray from the camera through a screen point, in pixels from the bottom left.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float halfHeight = (float)Math.Tan(fieldOfView * Math.PI / 360.0);
            float x = (position.x - Screen.width / 2f) / (Screen.height / 2f) * halfHeight;
            float y = (position.y - Screen.height / 2f) / (Screen.height / 2f) * halfHeight;
            return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1f));
        }
    }
}
