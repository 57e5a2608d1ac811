// Plain stand-in for the Unity engine (shared/engine.md): sphere contacts, sphere casts, bodies and agents.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    // Every collider is a sphere of its radius round its transform's position.
    public class Collider : Component
    {
        public bool enabled = true, isTrigger;
        public float radius = 0.5f;
    }

    public class CapsuleCollider : Collider { }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        /// <summary>
        /// Only velocity moves the body; unlike Unity's Rigidbody, no gravity is applied.
        /// </summary>
        void FixedUpdate() => transform.position += velocity * Time.deltaTime;
    }

    public class Collision
    {
        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
        internal Collision(GameObject other) => gameObject = other;
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static List<Collider> Colliders() => Engine.Live().OfType<Collider>().Where(c => c.enabled).ToList();

        internal static void Contacts()
        {
            var colliders = Colliders();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (Vector3.Distance(a.transform.position, b.transform.position) > a.radius + b.radius) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    // Any two enabled colliders report contacts here, whereas Unity sends these
                    // messages only when a Rigidbody is involved.
                    if (a.isTrigger || b.isTrigger)
                    {
                        a.gameObject.Send("OnTriggerEnter", b);
                        b.gameObject.Send("OnTriggerEnter", a);
                    }
                    else
                    {
                        a.gameObject.Send("OnCollisionEnter", new Collision(b.gameObject));
                        b.gameObject.Send("OnCollisionEnter", new Collision(a.gameObject));
                    }
                }
            // A disabled, inactive or destroyed collider touches nothing and gets no exit.
            foreach (var (a, b) in touching.Where(p => !now.Contains(p) && (p.Item1.isTrigger || p.Item2.isTrigger)))
                if (colliders.Contains(a) && colliders.Contains(b))
                {
                    a.gameObject.Send("OnTriggerExit", b);
                    b.gameObject.Send("OnTriggerExit", a);
                }
            touching = now;
        }

        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            var nearest = float.MaxValue;
            direction = direction.normalized;
            foreach (var c in Colliders().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0))
            {
                var toCentre = c.transform.position - origin;
                float reach = radius + c.radius, along = Vector3.Dot(toCentre, direction);
                var aside = toCentre.magnitude * toCentre.magnitude - along * along;
                if (aside > reach * reach) continue;
                var distance = toCentre.magnitude <= reach ? 0 : along - System.MathF.Sqrt(reach * reach - aside);
                if (distance < 0 || distance > maxDistance || distance >= nearest) continue;
                nearest = distance;
                hitInfo.transform = c.transform;
            }
            return hitInfo.transform != null;
        }
    }
}

namespace UnityEngine.AI
{
    // Moves straight toward destination, without a navmesh.
    public class NavMeshAgent : Component
    {
        public float speed;
        public Vector3 destination;

        void Start() => destination = transform.position;
        void Update() => transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
    }
}
