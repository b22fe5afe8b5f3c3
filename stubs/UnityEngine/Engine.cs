// Stand-in for the Unity engine: scene loading and the frame loop, which the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The scenes in build order: a scene's index is its place here.</summary>
        public static (string name, Action build)[] Scenes = { };
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static string Scene;
        public static Action<string> Loaded;
        public static Action<Text> TextChanged;

        /// <summary>Where a finger rests on the screen, or null.</summary>
        public static Vector2? Finger;

        internal static int frame, levelFrame;
        internal static string pending;
        internal static readonly List<Object> doomed = new List<Object>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, int wake)> coroutines = new List<(MonoBehaviour, IEnumerator, int)>();
        static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static bool fingerWasDown;

        public static bool Load(string name)
        {
            int index = Array.FindIndex(Scenes, s => s.name == name);
            if (index < 0)
                return false;
            Objects.Clear();
            coroutines.Clear();
            doomed.Clear();
            touching.Clear();
            Scene = name;
            levelFrame = frame;
            Loaded?.Invoke(name);
            Scenes[index].build();
            foreach (var c in Live())
                Send(c, "Awake");
            foreach (var c in Live())
                Send(c, "OnLevelWasLoaded", index);
            return true;
        }

        public static void Frame()
        {
            frame++;

            Input.touchCount = Finger == null ? 0 : 1;
            if (Finger != null)
            {
                Input.touch = new Touch { position = Finger.Value, phase = fingerWasDown ? TouchPhase.Stationary : TouchPhase.Began };
                if (!fingerWasDown && Physics.Raycast(Camera.main.ScreenPointToRay(Finger.Value), out RaycastHit hit))
                {
                    foreach (var c in hit.transform.gameObject.components.ToList())
                        Send(c, "OnMouseDown");
                    hit.transform.gameObject.GetComponent<Button>()?.onClick?.Invoke();
                }
            }
            fingerWasDown = Finger != null;

            // Start is sent to disabled behaviours too, unlike Unity, which calls Start only once
            // a behaviour is enabled.
            foreach (var c in Live().Where(c => !c.started))
            {
                c.started = true;
                Send(c, "Start");
            }
            // FixedUpdate goes out once per frame, to disabled behaviours as well, while Unity
            // runs it on its own fixed step, zero or more times a frame, and only for enabled
            // ones.
            foreach (var c in Live())
                Send(c, "FixedUpdate");
            foreach (var body in Live().OfType<Rigidbody2D>())
            {
                var p = body.transform.position;
                body.transform.position = new Vector3(p.x + body.velocity.x * Time.deltaTime, p.y + body.velocity.y * Time.deltaTime, p.z);
            }
            var colliders = Live().OfType<Collider2D>().ToList();
            // Any two overlapping Collider2D boxes raise OnTriggerEnter2D here, while Unity also
            // needs one of them to be a trigger and a Rigidbody2D on one of the objects.
            foreach (var a in colliders)
                foreach (var b in colliders.Where(b => b != a))
                    if (!Overlap(a.transform, b.transform))
                        touching.Remove((a, b));
                    else if (touching.Add((a, b)))
                        foreach (var c in a.gameObject.components.ToList())
                            Send(c, "OnTriggerEnter2D", b);
            foreach (var c in Live().Where(c => !(c is MonoBehaviour m) || m.enabled))
                Send(c, "Update");

            foreach (var co in coroutines.ToList().Where(co => co.wake <= frame))
            {
                coroutines.Remove(co);
                if (Objects.Contains(co.owner.gameObject) && co.owner.gameObject.components.Contains(co.owner))
                    Run(co.owner, co.routine);
            }

            foreach (var o in doomed)
                if (o is GameObject g)
                    Objects.Remove(g);
                else
                    ((Component)o).gameObject.components.Remove((Component)o);
            doomed.Clear();

            if (pending != null)
            {
                string name = pending;
                pending = null;
                Load(name);
            }
        }

        /// <summary>Runs a coroutine up to its next yield, and keeps it to resume once that has passed.</summary>
        internal static void Run(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                int frames = routine.Current is WaitForSeconds wait ? (int)Math.Ceiling(wait.seconds / Time.deltaTime - 0.001) : 1;
                coroutines.Add((owner, routine, frame + frames));
            }
        }

        /// <summary>Calls a message method by name, private or public, where the component has one.</summary>
        internal static void Send(Component c, string message, params object[] args)
        {
            c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, args);
        }

        static bool Overlap(Transform a, Transform b)
        {
            return Math.Abs(a.position.x - b.position.x) < (a.localScale.x + b.localScale.x) / 2
                && Math.Abs(a.position.y - b.position.y) < (a.localScale.y + b.localScale.y) / 2;
        }

        static List<Component> Live()
        {
            return Objects.SelectMany(o => o.components).ToList();
        }
    }
}
