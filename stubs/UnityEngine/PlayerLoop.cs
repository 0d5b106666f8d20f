// Stands in for Unity's player loop: Awake, Start, Update, coroutines and the end of the frame.
// The host (the example) calls Frame once a frame and presses the mouse button through Input.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine) => PlayerLoop.Start(this, routine);

        public static void print(object message) => System.Console.WriteLine(message);

        internal void Call(string method)
            => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, System.Type.EmptyTypes)?.Invoke(this, null);
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        public static float deltaTime => 1f / 60;
    }

    public static class Input
    {
        // held down by the host for one frame
        public static bool mouseButtonDown;
        public static bool GetMouseButtonDown(int button) => mouseButtonDown;
    }

    public static class PlayerLoop
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float wait;
        }

        static List<Routine> routines = new List<Routine>();

        // runs at once up to the first yield
        internal static void Start(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, body = body };
            if (Step(r))
            {
                routines.Add(r);
            }
        }

        static bool Step(Routine r)
        {
            if (!r.body.MoveNext())
            {
                return false;
            }
            r.wait = r.body.Current is WaitForSeconds w ? w.seconds : 0;
            return true;
        }

        // unloads the scene
        public static void Clear()
        {
            GameObject.all.Clear();
            GameObject.doomed.Clear();
            routines.Clear();
        }

        public static void Frame()
        {
            List<Routine> due = routines.ToList();
            List<MonoBehaviour> behaviours = GameObject.all.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in behaviours.Where(b => b.gameObject.activeInHierarchy && !b.awoken))
            {
                b.awoken = true;
                b.Call("Awake");
            }
            foreach (MonoBehaviour b in behaviours.Where(b => b.gameObject.activeInHierarchy && b.awoken && !b.started))
            {
                b.started = true;
                b.Call("Start");
            }
            foreach (MonoBehaviour b in behaviours.Where(b => b.gameObject.activeInHierarchy && b.started))
            {
                b.Call("Update");
            }

            // a coroutine stops with its object, a null waits a frame and WaitForSeconds waits game time
            foreach (Routine r in due)
            {
                if (!r.owner.gameObject.activeInHierarchy || ((r.wait -= Time.deltaTime) <= 0 && !Step(r)))
                {
                    routines.Remove(r);
                }
            }

            GameObject.doomed.ForEach(g => g.Remove());
            GameObject.doomed.Clear();
        }
    }
}
