// Stand-in for Unity's engine: plain physics. Bodies of mass 1 moved by their velocity each step, axis-aligned boxes
// (rotation ignored, no friction or bounce), contact messages, and the ray cast that clicks use.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Only the first BoxCollider of each object in play takes part in contacts and ray casts.
    /// angularVelocity is stored but never turns a body, whereas Unity spins it.
    /// </summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool useGravity = true;
        internal Vector3 force;

        public void AddForce(Vector3 f) { force += f; }
        public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
    }

    public class ConstantForce : Behaviour
    {
        public Vector3 force;
    }

    public class PhysicMaterial : Object
    {
        public PhysicMaterial(string name) { this.name = name; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public PhysicMaterial sharedMaterial;
        PhysicMaterial instance;

        // The collider's own copy of its shared material, named as Unity names it.
        public PhysicMaterial material
        {
            get
            {
                if (instance == null && sharedMaterial != null)
                    instance = new PhysicMaterial(sharedMaterial.name + " (Instance)");
                return instance;
            }
        }

        internal override void Cloned() { instance = null; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        internal Vector3 worldCenter { get { return transform.position + Vector3.Scale(transform.lossyScale, center); } }

        internal Vector3 halfSize
        {
            get { Vector3 s = Vector3.Scale(transform.lossyScale, size); return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) * 0.5f; }
        }
    }

    public struct ContactPoint
    {
        public Vector3 normal;
        public Collider otherCollider;
    }

    public class Collision
    {
        public Collider collider;
        public ContactPoint[] contacts;
        public Vector3 relativeVelocity;
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);
        static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

        internal static void Reset() { touching.Clear(); }

        static List<BoxCollider> Boxes(List<GameObject> live)
        {
            List<BoxCollider> boxes = new List<BoxCollider>();
            foreach (GameObject g in live)
            {
                BoxCollider c = g.GetComponent<BoxCollider>();
                if (c != null && c.enabled)
                    boxes.Add(c);
            }
            return boxes;
        }

        // One fixed step: move the bodies, then send the contact messages and push bodies out of solid boxes.
        internal static void Step()
        {
            float dt = Time.fixedDeltaTime;
            List<GameObject> live = Host.InPlay();
            foreach (GameObject g in live)
            {
                Rigidbody body = g.rigidbody;
                if (body == null)
                    continue;
                Vector3 a = body.force;
                body.force = Vector3.zero;
                if (body.useGravity)
                    a += gravity;
                ConstantForce constant = g.constantForce;
                if (constant != null && constant.enabled)
                    a += constant.force;
                body.velocity += a * dt;
                g.transform.position += body.velocity * dt;
            }
            List<BoxCollider> boxes = Boxes(live);
            HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                    Contact(boxes[i], boxes[j], now);
            foreach ((BoxCollider a, BoxCollider b) in touching)
                if (!now.Contains((a, b)) && !a.isTrigger && !b.isTrigger && a.gameObject.inPlay && b.gameObject.inPlay)
                {
                    Host.Send(a.gameObject, "OnCollisionExit", Hit(b, Vector3.zero, Vector3.zero));
                    Host.Send(b.gameObject, "OnCollisionExit", Hit(a, Vector3.zero, Vector3.zero));
                }
            touching = now;
        }

        static void Contact(BoxCollider a, BoxCollider b, HashSet<(BoxCollider, BoxCollider)> now)
        {
            Rigidbody ra = a.rigidbody, rb = b.rigidbody;
            if (ra == null && rb == null)
                return;
            Vector3 ca = a.worldCenter, cb = b.worldCenter, overlap = a.halfSize + b.halfSize;
            int axis = 0;
            for (int k = 0; k < 3; k++)
            {
                overlap[k] -= Math.Abs(ca[k] - cb[k]);
                if (overlap[k] < -1e-4f)
                    return;
                if (overlap[k] < overlap[axis])
                    axis = k;
            }
            bool was = touching.Contains((a, b));
            now.Add((a, b));
            if (a.isTrigger || b.isTrigger)
            {
                // Triggers send only OnTriggerEnter here; Unity also sends OnTriggerStay while
                // they overlap and OnTriggerExit when they part.
                if (!was)
                {
                    Host.Send(a.gameObject, "OnTriggerEnter", b);
                    Host.Send(b.gameObject, "OnTriggerEnter", a);
                }
                return;
            }
            Vector3 normal = Vector3.zero;
            normal[axis] = ca[axis] < cb[axis] ? -1 : 1;
            Vector3 relative = (ra == null ? Vector3.zero : ra.velocity) - (rb == null ? Vector3.zero : rb.velocity);
            string message = was ? "OnCollisionStay" : "OnCollisionEnter";
            Host.Send(a.gameObject, message, Hit(b, normal, relative));
            Host.Send(b.gameObject, message, Hit(a, -normal, -relative));
            float share = ra != null && rb != null ? 0.5f : 1;
            Push(ra, normal, Math.Max(0, overlap[axis]) * share, axis);
            Push(rb, -normal, Math.Max(0, overlap[axis]) * share, axis);
        }

        static Collision Hit(Collider other, Vector3 normal, Vector3 relative)
        {
            return new Collision { collider = other, contacts = new[] { new ContactPoint { normal = normal, otherCollider = other } }, relativeVelocity = relative };
        }

        // Moves the body out along the contact normal and stops its velocity into the contact.
        static void Push(Rigidbody body, Vector3 normal, float depth, int axis)
        {
            if (body == null)
                return;
            body.transform.position += normal * depth;
            if (body.velocity[axis] * normal[axis] < 0)
                body.velocity[axis] = 0;
        }

        // The nearest box that the ray enters; layer 2 (Ignore Raycast) is skipped.
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit();
            float best = float.MaxValue;
            foreach (BoxCollider c in Boxes(Host.InPlay()))
            {
                if (c.gameObject.layer == 2)
                    continue;
                Vector3 centre = c.worldCenter, half = c.halfSize;
                float near = float.MinValue, far = float.MaxValue;
                for (int k = 0; k < 3; k++)
                {
                    if (Math.Abs(ray.direction[k]) < 1e-9f)
                    {
                        if (Math.Abs(ray.origin[k] - centre[k]) > half[k])
                            near = float.MaxValue;
                        continue;
                    }
                    float t1 = (centre[k] - half[k] - ray.origin[k]) / ray.direction[k];
                    float t2 = (centre[k] + half[k] - ray.origin[k]) / ray.direction[k];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && near >= 0 && near < best)
                {
                    best = near;
                    hit.collider = c;
                }
            }
            return hit.collider != null;
        }
    }
}
