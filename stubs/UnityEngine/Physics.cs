// Stand-in for the Unity engine: the camera, rays and colliders.
using System.Linq;

namespace UnityEngine
{
    /// <summary>An orthographic camera looking along +z.</summary>
    public class Camera : Component
    {
        public float orthographicSize = 5;

        public static Camera main => Engine.Objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        float Width => orthographicSize * 2 * Screen.width / Screen.height;

        public Ray ScreenPointToRay(Vector2 point)
        {
            var p = transform.position;
            return new Ray { origin = new Vector3(p.x + (point.x / Screen.width - .5f) * Width, p.y + (point.y / Screen.height - .5f) * orthographicSize * 2, p.z) };
        }

        public Vector2 WorldToScreenPoint(Vector3 point)
        {
            var p = transform.position;
            return new Vector2(((point.x - p.x) / Width + .5f) * Screen.width, ((point.y - p.y) / (orthographicSize * 2) + .5f) * Screen.height);
        }
    }

    /// <summary>A ray from a point on the camera's plane, along +z.</summary>
    public struct Ray
    {
        public Vector3 origin;
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public static class Physics
    {
        /// <summary>Hits the nearest box collider in front of the ray's origin that holds its point.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            var box = Engine.Objects.Where(o => o.GetComponent<BoxCollider>() != null && o.transform.position.z > ray.origin.z
                && Holds(o.transform, ray.origin.x, ray.origin.y)).OrderBy(o => o.transform.position.z).FirstOrDefault();
            hit = new RaycastHit { transform = box?.transform };
            return box != null;
        }

        static bool Holds(Transform t, float x, float y)
        {
            return System.Math.Abs(x - t.position.x) <= t.localScale.x / 2 && System.Math.Abs(y - t.position.y) <= t.localScale.y / 2;
        }
    }

    /// <summary>A box of the object's position and scale, hit by rays.</summary>
    public class BoxCollider : Component
    {
    }

    /// <summary>A box of the object's position and scale, for 2D triggers.</summary>
    public class Collider2D : Component
    {
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }
}
