// Unity engine stand-in (plain replacement for UnityEngine.dll; see README).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        static long nextId;
        internal readonly long id = ++nextId;

        public bool enabled = true;
        public bool isTrigger;

        // World box in x/y (rotation ignored); z gives the front face for raycasts.
        internal virtual void GetBox(out Vector3 center, out Vector3 half) { center = transform.position; half = Vector3.zero; }

        internal override void CopyFrom(Component src, Dictionary<Object, Object> map)
        {
            var c = (Collider)src;
            enabled = c.enabled;
            isTrigger = c.isTrigger;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        public Vector3 center;

        internal override void GetBox(out Vector3 c, out Vector3 half)
        {
            Vector3 s = transform.lossyScale;
            c = transform.position + Vector3.Scale(center, s);
            Vector3 h = Vector3.Scale(size, s) * 0.5f;
            half = new Vector3(Math.Abs(h.x), Math.Abs(h.y), Math.Abs(h.z));
        }

        internal override void CopyFrom(Component src, Dictionary<Object, Object> map)
        {
            base.CopyFrom(src, map);
            size = ((BoxCollider)src).size;
            center = ((BoxCollider)src).center;
        }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
    }

    public struct LayerMask
    {
        public static int NameToLayer(string layerName)
        {
            switch (layerName)
            {
                case "Default": return 0;
                case "TransparentFX": return 1;
                case "Ignore Raycast": return 2;
                case "Water": return 4;
                case "UI": return 5;
                case "Input": return 8;
                default: return -1;
            }
        }
    }

    public static class Physics
    {
        static HashSet<(long, long)> overlapping = new HashSet<(long, long)>();

        internal static void Reset() { overlapping.Clear(); }

        static List<Collider> LiveColliders()
        {
            var list = new List<Collider>();
            foreach (GameObject g in Engine.Objects)
                if (g.activeInHierarchy)
                    foreach (Component c in g.components)
                        if (c is Collider col && col.enabled) list.Add(col);
            return list;
        }

        // Calls OnTriggerEnter on both objects for each pair whose 2D boxes started to overlap since the last pass.
        internal static void TriggerPass()
        {
            List<Collider> cols = LiveColliders();
            var centers = new Vector3[cols.Count];
            var halves = new Vector3[cols.Count];
            for (int i = 0; i < cols.Count; i++) cols[i].GetBox(out centers[i], out halves[i]);
            var now = new HashSet<(long, long)>();
            var enter = new List<(Collider, Collider)>();
            // Every overlapping pair counts here, even when neither collider is a trigger. Unity
            // sends OnTriggerEnter only when at least one collider of the pair is a trigger and a
            // Rigidbody is involved.
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    if (cols[i].go == cols[j].go) continue;
                    if (Math.Abs(centers[i].x - centers[j].x) > halves[i].x + halves[j].x) continue;
                    if (Math.Abs(centers[i].y - centers[j].y) > halves[i].y + halves[j].y) continue;
                    var key = cols[i].id < cols[j].id ? (cols[i].id, cols[j].id) : (cols[j].id, cols[i].id);
                    now.Add(key);
                    if (!overlapping.Contains(key)) enter.Add((cols[i], cols[j]));
                }
            overlapping = now;
            foreach (var (a, b) in enter)
            {
                Notify(a.go, b);
                Notify(b.go, a);
            }
        }

        static void Notify(GameObject g, Collider other)
        {
            if (g.isDestroyed || !g.activeInHierarchy) return;
            foreach (Component c in g.components.ToArray())
                if (c is MonoBehaviour mb && mb.awoken && !mb.isDestroyed) Engine.Send(mb, "OnTriggerEnter", other);
        }

        // Rays run along z from an orthographic camera: hits boxes containing the origin's x/y, nearest first.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default(RaycastHit);
            bool found = false;
            foreach (Collider col in LiveColliders())
            {
                if ((layerMask & (1 << col.go.layer)) == 0) continue;
                col.GetBox(out Vector3 c, out Vector3 h);
                if (Math.Abs(ray.origin.x - c.x) > h.x || Math.Abs(ray.origin.y - c.y) > h.y) continue;
                int sign = ray.direction.z >= 0 ? 1 : -1;
                float enter = sign * (c.z - sign * h.z - ray.origin.z);
                float exit = sign * (c.z + sign * h.z - ray.origin.z);
                // A box that already contains the ray origin is hit at distance 0 in this stub.
                // Unity's Raycast, by contrast, does not detect colliders that the origin is
                // inside.
                float dist = Math.Max(0f, enter);
                if (exit < 0 || dist > maxDistance) continue;
                if (found && dist >= hitInfo.distance) continue;
                found = true;
                hitInfo = new RaycastHit { collider = col, distance = dist, point = new Vector3(ray.origin.x, ray.origin.y, ray.origin.z + sign * dist) };
            }
            return found;
        }
    }

    public class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 1;

        float PixelsPerUnit { get { return Screen.height / (2f * orthographicSize); } }

        /// <summary>
        /// This projection ignores the camera's rotation and always maps orthographically, even
        /// when orthographic is false. Unity, by contrast, uses the camera's rotation and its
        /// perspective projection.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) * PixelsPerUnit + Screen.width / 2f, (p.y - c.y) * PixelsPerUnit + Screen.height / 2f, p.z - c.z);
        }

        public Ray ScreenPointToRay(Vector3 s)
        {
            Vector3 c = transform.position;
            var origin = new Vector3(c.x + (s.x - Screen.width / 2f) / PixelsPerUnit, c.y + (s.y - Screen.height / 2f) / PixelsPerUnit, c.z);
            return new Ray(origin, new Vector3(0, 0, 1));
        }

        internal override void CopyFrom(Component src, Dictionary<Object, Object> map)
        {
            base.CopyFrom(src, map);
            orthographic = ((Camera)src).orthographic;
            orthographicSize = ((Camera)src).orthographicSize;
        }
    }
}
