// Stand-in for the Unity engine (not Unity's code): the one world of objects, the lifecycle messages,
// Invoke, coroutines, end-of-frame destruction and scene loading, and the host's few entry points.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>What the program that plays the scenes uses; not part of Unity's API.</summary>
    public static class Host
    {
        /// <summary>Registers a scene in build order, with the code that builds its objects.</summary>
        public static void RegisterScene(string name, Action build) => World.scenes.Add((name, build));

        /// <summary>Runs one frame of the given unscaled length.</summary>
        public static void Frame(float seconds) => World.Frame(seconds);

        /// <summary>The touches that Input reports during the next frame.</summary>
        public static void SetTouches(params Touch[] touches) => World.nextTouches = touches;

        /// <summary>True once Application.Quit has run.</summary>
        public static bool HasQuit => World.quit;
    }

    internal class Invocation
    {
        public MonoBehaviour owner;
        public string method;
        public double due;
        public float repeat;
    }

    internal class Routine
    {
        public MonoBehaviour owner;
        public IEnumerator body;
        public int frame;
        public double due;
        public bool endOfFrame;
    }

    internal static class World
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Routine> coroutines = new List<Routine>();
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        internal static bool building, quit, inFrame, atEndOfFrame;
        internal static int frame;
        internal static double now;
        internal static Touch[] touches = new Touch[0], nextTouches = new Touch[0];
        internal static int activeScene = -1, sceneToLoad = -1;

        static MethodInfo Method(Type type, string name, int parameters)
        {
            if (methods.TryGetValue((type, name, parameters), out MethodInfo found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
            return methods[(type, name, parameters)] = found;
        }

        internal static void Run(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
            }
        }

        /// <summary>Calls a message by name with its argument, or without one when the method takes none.</summary>
        internal static void Send(MonoBehaviour target, string name, object value = null)
        {
            MethodInfo m = (value != null ? Method(target.GetType(), name, 1) : null) ?? Method(target.GetType(), name, 0);
            if (m != null) Run(() => m.Invoke(target, m.GetParameters().Length == 1 ? new[] { value } : null));
        }

        /// <summary>Brings each behaviour under the object in line with whether it is active and enabled.</summary>
        internal static void Refresh(GameObject go)
        {
            if (building || go.destroyed) return;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray()) Sync(b);
            foreach (Transform child in go.transform.children.ToArray())
                Refresh(child.gameObject);
        }

        static void Sync(MonoBehaviour b)
        {
            if (b.destroyed) return;
            if (b.gameObject.activeInHierarchy && !b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            bool on = b.gameObject.activeInHierarchy && b.enabled && !b.destroyed;
            if (on && !b.enabledCalled)
            {
                b.enabledCalled = true;
                Send(b, "OnEnable");
            }
            else if (!on && b.enabledCalled)
            {
                b.enabledCalled = false;
                Send(b, "OnDisable");
            }
            if (!b.gameObject.activeInHierarchy) coroutines.RemoveAll(c => c.owner == b);
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat) =>
            invokes.Add(new Invocation { owner = owner, method = method, due = now + time, repeat = repeat });

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var routine = new Routine { owner = owner, body = body };
            Step(routine);
            return new Coroutine();
        }

        static void Step(Routine routine)
        {
            coroutines.Remove(routine);
            bool more = false;
            Run(() => more = routine.body.MoveNext());
            if (!more || routine.owner.destroyed || !routine.owner.gameObject.activeInHierarchy) return;
            object wait = routine.body.Current;
            routine.endOfFrame = wait is WaitForEndOfFrame;
            routine.frame = routine.endOfFrame && inFrame && !atEndOfFrame ? frame : frame + 1;
            routine.due = wait is WaitForSeconds w ? now + w.seconds : 0.0;
            coroutines.Add(routine);
        }

        internal static void MarkDestroy(Object obj)
        {
            if (!ReferenceEquals(obj, null) && !toDestroy.Contains(obj)) toDestroy.Add(obj);
        }

        /// <summary>
        /// Only OnDisable is sent before a behaviour goes and no OnDestroy message is sent, while
        /// Unity calls OnDestroy on destroyed behaviours whose object had been active.
        /// </summary>
        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToArray()) DestroyNow(c);
                go.transform.parent?.children.Remove(go.transform);
                go.destroyed = true;
                objects.Remove(go);
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour b && b.enabledCalled)
                {
                    b.enabledCalled = false;
                    Send(b, "OnDisable");
                }
                c.destroyed = true;
                components.Remove(c);
                invokes.RemoveAll(i => i.owner == c);
                coroutines.RemoveAll(r => r.owner == c);
                if (!(c is Transform)) c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static IEnumerable<MonoBehaviour> Live() =>
            components.OfType<MonoBehaviour>().Where(b => !b.destroyed && b.enabledCalled).ToArray();

        /// <summary>
        /// Only Start, FixedUpdate and Update are sent, with no LateUpdate, and FixedUpdate comes
        /// exactly once per frame whenever timeScale is above zero, whatever the frame length;
        /// Unity runs FixedUpdate once per fixed timestep, which can be zero or several times in a
        /// frame.
        /// </summary>
        internal static void Frame(float seconds)
        {
            frame++;
            inFrame = true;
            touches = nextTouches;
            nextTouches = new Touch[0];
            Time.unscaledDeltaTime = seconds;
            Time.deltaTime = seconds * Time.timeScale;
            now += (double)seconds * Time.timeScale;

            foreach (MonoBehaviour b in Live())
                if (!b.started && b.enabledCalled)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            if (Time.timeScale > 0f)
                foreach (MonoBehaviour b in Live()) if (b.started && b.enabledCalled) Send(b, "FixedUpdate");
            foreach (MonoBehaviour b in Live()) if (b.started && b.enabledCalled) Send(b, "Update");

            foreach (Invocation call in invokes.Where(i => i.due <= now).ToArray())
            {
                if (!invokes.Contains(call)) continue;
                if (call.repeat > 0f) call.due += call.repeat; else invokes.Remove(call);
                if (!call.owner.destroyed) Send(call.owner, call.method);
            }
            foreach (Routine r in coroutines.Where(r => !r.endOfFrame && r.frame <= frame && r.due <= now).ToArray())
                if (coroutines.Contains(r)) Step(r);

            atEndOfFrame = true;
            foreach (Routine r in coroutines.Where(r => r.endOfFrame && r.frame <= frame).ToArray())
                if (coroutines.Contains(r)) Step(r);
            atEndOfFrame = false;

            while (toDestroy.Count > 0)
            {
                Object next = toDestroy[0];
                toDestroy.RemoveAt(0);
                DestroyNow(next);
            }
            touches = new Touch[0];
            inFrame = false;
            if (sceneToLoad >= 0) LoadNow();
        }

        internal static void RequestLoad(int index)
        {
            if (index < 0 || index >= scenes.Count)
                Debug.LogError("Scene with build index " + index + " couldn't be loaded because it has not been added to the build settings");
            else sceneToLoad = index;
        }

        static void LoadNow()
        {
            int index = sceneToLoad;
            sceneToLoad = -1;
            foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.kept).ToArray())
                DestroyNow(go);
            invokes.RemoveAll(i => i.owner.destroyed);
            activeScene = index;
            int first = components.Count;
            building = true;
            Run(scenes[index].build);
            building = false;
            foreach (MonoBehaviour b in components.Skip(first).OfType<MonoBehaviour>().ToArray()) Sync(b);
        }

        internal static void Quit()
        {
            foreach (MonoBehaviour b in Live()) Send(b, "OnApplicationQuit");
            quit = true;
        }
    }
}
