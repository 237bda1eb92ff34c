// The player loop of the stand-in for the Unity engine: the stand-in's own, not a Unity API. The
// host (the example or a test) runs the frames, quits, and builds the scenes that LoadScene names.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Player
    {
        static readonly List<GameObject> s_objects = new List<GameObject>();
        static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        static readonly List<Object> s_destroyed = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> s_messages = new Dictionary<(Type, string), MethodInfo>();
        static string s_sceneToLoad;
        static double s_time;

        /// <summary>Builds the named scene's content, as its scene file would.</summary>
        public static Action<string> SceneBuilder;

        public static int frameCount { get; private set; }

        /// <summary>The live objects of the scene, oldest first.</summary>
        public static IEnumerable<GameObject> Objects { get { return s_objects; } }

        /// <summary>
        /// One frame: pending Starts, Updates of active enabled behaviours (newest first, as Unity's
        /// player tends to run objects loaded together), coroutines, rigidbodies, then destroys and
        /// the scene load.
        /// </summary>
        public static void RunFrame(float dt)
        {
            frameCount++;
            Time.deltaTime = dt;
            s_time += dt;
            Time.realtimeSinceStartup = (float)s_time;
            MonoBehaviour[] behaviours = s_behaviours.ToArray();
            Array.Reverse(behaviours);
            foreach (MonoBehaviour b in behaviours)
            {
                if (!b.m_started && b.isActiveAndEnabled)
                {
                    b.m_started = true;
                    Send(b, "Start");
                }
            }
            foreach (MonoBehaviour b in behaviours)
            {
                if (b.m_started && b.isActiveAndEnabled) { Send(b, "Update"); }
            }
            foreach (Coroutine c in s_coroutines.ToArray())
            {
                AsyncOperation wait = c.m_routine.Current as AsyncOperation;
                if (c.m_yieldFrame < frameCount && (wait == null || wait.isDone))
                {
                    s_coroutines.Remove(c);
                    Step(c);
                }
            }
            foreach (GameObject go in Objects.Where(o => o.activeInHierarchy).ToArray())
            {
                foreach (Rigidbody r in go.GetComponents<Rigidbody>()) { r.Turn(dt); }
            }
            EndFrame();
        }

        /// <summary>OnApplicationQuit to every behaviour, then everything is destroyed.</summary>
        public static void Quit()
        {
            foreach (MonoBehaviour b in s_behaviours.ToArray()) { Send(b, "OnApplicationQuit"); }
            DestroyAll();
        }

        /// <summary>Destroys everything without quitting and starts the clock again (for tests).</summary>
        public static void Reset()
        {
            DestroyAll();
            s_coroutines.Clear();
            s_sceneToLoad = null;
            frameCount = 0;
            s_time = 0;
            Time.realtimeSinceStartup = 0;
        }

        static void DestroyAll()
        {
            foreach (GameObject go in Objects.Where(o => o.transform.parent == null).ToArray()) { DestroyNow(go); }
            s_destroyed.Clear();
        }

        internal static void Register(GameObject go) { s_objects.Add(go); }

        /// <summary>Awake, once, for each behaviour of an active object of the scene and its children.</summary>
        internal static void Wake(GameObject go)
        {
            if (!go.m_inScene || go.m_destroyed || !go.activeInHierarchy) { return; }
            for (int i = 0; i < go.m_components.Count; i++)
            {
                if (go.m_components[i] is MonoBehaviour b && !b.m_awoken)
                {
                    b.m_awoken = true;
                    s_behaviours.Add(b);
                    Send(b, "Awake");
                }
            }
            foreach (Transform child in go.transform.m_children.ToArray()) { Wake(child.gameObject); }
        }

        /// <summary>Runs a coroutine to its next yield: null waits a frame, an AsyncOperation until it is done.</summary>
        internal static void Step(Coroutine c)
        {
            if (c.m_owner.m_destroyed) { return; }
            try
            {
                if (!c.m_routine.MoveNext()) { return; }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return;
            }
            c.m_yieldFrame = frameCount;
            s_coroutines.Add(c);
        }

        internal static void DestroyLater(Object obj) { s_destroyed.Add(obj); }

        internal static void LoadSceneLater(string sceneName) { s_sceneToLoad = sceneName; }

        static void EndFrame()
        {
            while (s_destroyed.Count > 0)
            {
                Object obj = s_destroyed[0];
                s_destroyed.RemoveAt(0);
                if (obj is GameObject go) { DestroyNow(go); }
                else if (obj is Component c && !c.m_destroyed)
                {
                    DestroyComponent(c);
                    c.gameObject.m_components.Remove(c);
                }
            }
            if (s_sceneToLoad != null)
            {
                string name = s_sceneToLoad;
                s_sceneToLoad = null;
                foreach (GameObject go in Objects.Where(o => o.transform.parent == null && !o.m_keepOnLoad).ToArray()) { DestroyNow(go); }
                SceneBuilder(name);
            }
        }

        static void DestroyNow(GameObject go)
        {
            if (go.m_destroyed) { return; }
            foreach (Transform child in go.transform.m_children.ToArray()) { DestroyNow(child.gameObject); }
            foreach (Component c in go.m_components.ToArray()) { DestroyComponent(c); }
            go.m_destroyed = true;
            go.transform.parent = null;
            s_objects.Remove(go);
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour b && b.m_awoken)
            {
                Send(b, "OnDestroy");
                s_behaviours.Remove(b);
            }
            c.m_destroyed = true;
        }

        /// <summary>
        /// Calls one of Unity's messages, found by name at any access level on the most derived
        /// class that declares it; an exception is logged and the loop goes on.
        /// </summary>
        static void Send(MonoBehaviour b, string message)
        {
            MethodInfo m = FindMessage(b.GetType(), message);
            if (m == null) { return; }
            try
            {
                m.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        static MethodInfo FindMessage(Type type, string message)
        {
            if (!s_messages.TryGetValue((type, message), out MethodInfo found))
            {
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    found = t.GetMethod(message, flags, null, Type.EmptyTypes, null);
                }
                s_messages[(type, message)] = found;
            }
            return found;
        }
    }
}
