// Stand-in for the Unity engine: audio, animation, plain box physics and the Canvas.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object { }

    /// <summary>Stands for the speaker: at the end of the frame it writes what it has begun to play.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool isPlaying { get; private set; }
        internal bool heard;

        public void Play()
        {
            isPlaying = true;
            heard = false;
        }

        public void Stop()
        {
            isPlaying = false;
            Engine.Log($"[speaker] {gameObject.name} stops {clip?.name}");
        }
    }

    /// <summary>Keeps the bools and triggers it is set; a set trigger reads as true, as in Unity.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && v;
        /// <summary>
        /// A trigger set here stays true until SetBool clears it, while in Unity a transition that
        /// uses the trigger resets it.
        /// </summary>
        public void SetTrigger(string name) => parameters[name] = true;
    }

    public class Canvas : Behaviour { }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        internal Vector3 Min => transform.position + center - size * 0.5f;
        internal Vector3 Max => transform.position + center + size * 0.5f;
    }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject => collider.gameObject;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction * (1 / Vector3.Distance(direction, Vector3.zero));
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
    }

    public static class LayerMask
    {
        /// <summary>
        /// An unknown name gets a fresh number here, unlike Unity, which returns -1 for a layer the
        /// project does not define.
        /// </summary>
        static readonly Dictionary<string, int> layers = new Dictionary<string, int>();

        /// <summary>A project layer is numbered, from 8 up, the first time it is named.</summary>
        public static int NameToLayer(string layerName) =>
            layers.TryGetValue(layerName, out var n) ? n : layers[layerName] = 8 + layers.Count;
    }

    /// <summary>
    /// Boxes only: rigidbodies move by their velocity and fall, and come to rest on top of a solid box
    /// under them; boxes that begin to overlap (touching counts) get OnTriggerEnter or OnCollisionEnter.
    /// </summary>
    public static class Physics
    {
        const float Gravity = 9.81f, Touch = 1e-4f;
        internal static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            foreach (var box in Engine.Live<BoxCollider>().Where(b => (layerMask & (1 << b.gameObject.layer)) != 0))
            {
                // With the origin inside a box, near stays 0 and the box is hit at distance 0,
                // whereas Unity does not report a collider that the ray starts inside.
                float near = 0, far = maxDistance;
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    float o = ray.origin[i], d = ray.direction[i], min = box.Min[i], max = box.Max[i];
                    if (d == 0)
                    {
                        if (o < min || o > max) near = far + 1;
                        continue;
                    }
                    float a = (min - o) / d, b = (max - o) / d;
                    near = System.Math.Max(near, System.Math.Min(a, b));
                    far = System.Math.Min(far, System.Math.Max(a, b));
                }
                if (near <= far && (hitInfo.collider is null || near < hitInfo.distance))
                    hitInfo = new RaycastHit { point = ray.origin + ray.direction * near, distance = near, collider = box };
            }
            return !(hitInfo.collider is null);
        }

        static bool Overlap(BoxCollider a, BoxCollider b, int axis) =>
            a.Min[axis] <= b.Max[axis] + Touch && b.Min[axis] <= a.Max[axis] + Touch;

        internal static void Simulate()
        {
            float dt = Time.deltaTime;
            var boxes = Engine.Live<BoxCollider>();
            foreach (var body in Engine.Live<Rigidbody>())
            {
                var own = body.GetComponent<BoxCollider>();
                float bottom = own ? own.Min.y : 0;
                body.velocity.y -= Gravity * dt;
                body.transform.position += body.velocity * dt;
                if (!own || body.velocity.y > 0) continue;
                foreach (var floor in boxes.Where(b => b != own && !b.isTrigger && Overlap(own, b, 0) && Overlap(own, b, 2)))
                {
                    float top = floor.Max.y;
                    if (own.Min.y < top && bottom >= top - 0.01f)
                    {
                        body.transform.position += new Vector3(0, top - own.Min.y, 0);
                        body.velocity.y = 0;
                    }
                }
            }
            var now = new HashSet<(Collider, Collider)>();
            // Any two overlapping boxes get a message here, even with no Rigidbody, and no Stay or
            // Exit message is sent; Unity needs a Rigidbody on one side and sends both.
            foreach (var a in boxes)
                foreach (var b in boxes.Where(b => b.gameObject != a.gameObject && Overlap(a, b, 0) && Overlap(a, b, 1) && Overlap(a, b, 2)))
                {
                    now.Add((a, b));
                    if (contacts.Contains((a, b)) || a.destroyed || b.destroyed) continue;
                    string message = a.isTrigger || b.isTrigger ? "OnTriggerEnter" : "OnCollisionEnter";
                    object other = a.isTrigger || b.isTrigger ? (object)b : new Collision { collider = b };
                    foreach (var script in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Engine.Call(script, message, other);
                }
            contacts.Clear();
            contacts.UnionWith(now);
        }
    }
}
