// Stand-in for Unity's physics queries: a ray is tested against the world bounds of the active, enabled
// colliders on the layers in the mask (no physics simulation).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;

        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        public override Bounds bounds
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                Vector3 s = Vector3.Scale(size, new Vector3(System.Math.Abs(scale.x), System.Math.Abs(scale.y), System.Math.Abs(scale.z)));
                // The transform's rotation is not applied to the size, so the box keeps world axes
                // here, while Unity's bounds grow to enclose a rotated box.
                return new Bounds(transform.TransformPoint(center), s);
            }
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;

        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public static class Physics
    {

        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask)
        {
            var hits = new List<RaycastHit>();
            foreach (GameObject go in EngineLoop.SceneObjects())
            {
                if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0)
                {
                    continue;
                }
                foreach (Collider c in go.GetComponents<Collider>())
                {
                    float distance;
                    // Only these world bounds are tested, not the collider's real shape as in
                    // Unity.
                    if (c.enabled && c.bounds.IntersectRay(ray, out distance) && distance <= maxDistance)
                    {
                        hits.Add(new RaycastHit { point = ray.GetPoint(distance), distance = distance, collider = c });
                    }
                }
            }
            return hits.ToArray();
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            bool hit = false;
            foreach (RaycastHit h in RaycastAll(ray, maxDistance, layerMask))
            {
                if (!hit || h.distance < hitInfo.distance)
                {
                    hitInfo = h;
                    hit = true;
                }
            }
            return hit;
        }

        public static bool Raycast(Ray ray, float maxDistance, int layerMask)
        {
            RaycastHit hit;
            return Raycast(ray, out hit, maxDistance, layerMask);
        }
    }
}
