// A plain stand-in for the Unity engine: the frame loop that the host part drives (scripts, physics step,
// trigger messages, destroys). Not part of the engine's own surface.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        public static IEnumerable<GameObject> Objects => objects;

        // Starts an empty scene: no objects, no keys held, the random numbers from their seed again.
        public static void Reset()
        {
            objects.Clear();
            doomed.Clear();
            contacts.Clear();
            Input.Hold(new KeyCode[0]);
            Input.Hold(new KeyCode[0]);
            Random.source = new System.Random(1);
        }

        // A prefab stays out of the frame loop; its clones join it.
        public static void KeepOut(GameObject prefab) => objects.Remove(prefab);

        public static void Frame(params KeyCode[] held)
        {
            Input.Hold(held);
            List<MonoBehaviour> scripts = objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour s in scripts.Where(s => !s.started && Runs(s)))
            {
                s.started = true;
                Send(s, "Start");
            }
            foreach (MonoBehaviour s in scripts.Where(s => s.started && Runs(s))) Send(s, "Update");
            Step();
            Triggers();
            foreach (Object o in doomed) Remove(o);
            doomed.Clear();
        }

        static bool Runs(MonoBehaviour s) => s.enabled && s.gameObject.activeInHierarchy;

        static void Send(MonoBehaviour s, string message, params object[] args)
        {
            MethodInfo m = s.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(s, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        // Forces change velocity, velocity moves the body but not along a frozen axis; a moving body that runs
        // into another body's solid collider pushes it along.
        static void Step()
        {
            float dt = Time.deltaTime;
            List<Rigidbody2D> bodies = objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<Rigidbody2D>()).ToList();
            foreach (Rigidbody2D b in bodies)
            {
                Vector2 v = new Vector2(b.velocity.x + b.force.x / b.mass * dt, b.velocity.y + b.force.y / b.mass * dt);
                b.force = new Vector2(0, 0);
                if ((b.constraints & RigidbodyConstraints2D.FreezePositionX) != 0) v.x = 0;
                if ((b.constraints & RigidbodyConstraints2D.FreezePositionY) != 0) v.y = 0;
                b.velocity = v;
                Vector3 p = b.transform.position;
                b.transform.position = new Vector3(p.x + v.x * dt, p.y + v.y * dt, p.z);
            }
            List<(Rigidbody2D body, Collider2D solid)> solids = bodies
                .Select(b => (b, b.gameObject.components.OfType<Collider2D>().FirstOrDefault(c => c.live && !c.isTrigger)))
                .Where(p => !(p.Item2 is null)).ToList();
            foreach ((Rigidbody2D a, Collider2D ca) in solids)
                foreach ((Rigidbody2D b, Collider2D cb) in solids)
                {
                    if (ReferenceEquals(a, b) || !ca.Touches(cb)) continue;
                    if (a.velocity.x * (cb.centre.x - ca.centre.x) + a.velocity.y * (cb.centre.y - ca.centre.y) > 0) b.velocity = a.velocity;
                }
        }

        // Enter, Stay and Exit to the scripts of both objects, for enabled colliders of active objects that overlap,
        // where one is a trigger and one has a body; a collider that is disabled or hidden has left.
        static void Triggers()
        {
            List<Collider2D> colliders = objects.SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.live).ToList();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if ((a.isTrigger || b.isTrigger) && !(a.body is null && b.body is null)
                        && !ReferenceEquals(a.gameObject, b.gameObject) && a.Touches(b)) now.Add((a, b));
                }
            foreach ((Collider2D a, Collider2D b) in contacts.Where(p => !now.Contains(p)).ToList())
            {
                Tell("OnTriggerExit2D", a, b);
                Tell("OnTriggerExit2D", b, a);
            }
            foreach ((Collider2D a, Collider2D b) in now)
            {
                string message = contacts.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
                Tell(message, a, b);
                Tell(message, b, a);
            }
            contacts = now;
        }

        // The message goes to the scripts of one collider's object, about the other collider.
        static void Tell(string message, Collider2D to, Collider2D other)
        {
            foreach (MonoBehaviour s in to.gameObject.components.OfType<MonoBehaviour>().Where(s => !s.destroyed).ToList()) Send(s, message, other);
        }

        static void Remove(Object o)
        {
            o.destroyed = true;
            if (!(o is GameObject go)) return;
            objects.Remove(go);
            go.components.ForEach(c => c.destroyed = true);
            foreach (Transform child in go.transform.children) Remove(child.gameObject);
        }
    }
}
