// A plain stand-in for the Unity engine: objects, game objects and components, with Unity's
// lifecycle and its rule that a destroyed object equals null. Only the members that src/ and the
// example call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int s_lastId;
        readonly int m_id = ++s_lastId;
        string m_name = "";
        internal bool m_destroyed;

        public virtual string name { get { return m_name; } set { m_name = value; } }

        public int GetInstanceID() { return m_id; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) { return IsNull(a) && IsNull(b); }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !IsNull(o); }

        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }

        public override int GetHashCode() { return m_id; }

        /// <summary>Takes effect at the end of the frame, as in Unity.</summary>
        public static void Destroy(Object obj) { Player.DestroyLater(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.m_keepOnLoad = true;
        }

        public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }

        /// <summary>The components of that type on active objects, oldest first.</summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            // Ordered by creation here, while Unity promises no order for the objects it finds.
            return Player.Objects.Where(go => go.activeInHierarchy).SelectMany(go => go.m_components).Where(type.IsInstanceOfType).ToArray();
        }

        public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }

        /// <summary>
        /// A new object with a new component of each type, its public fields copied from the
        /// original's; a reference to the original or its components points at the clone's.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            GameObject clone = new GameObject(original.name + "(Clone)");
            clone.m_activeSelf = false;
            Transform from = original.transform, to = clone.transform;
            to.position = from.position;
            to.rotation = from.rotation;
            to.localScale = from.localScale;
            // Only the original's own components are cloned; Unity would also clone every child
            // object below it in the hierarchy.
            foreach (Component c in original.m_components.Skip(1))
            {
                clone.Attach((Component)Activator.CreateInstance(c.GetType(), true));
            }
            Func<object, object> map = null;
            map = v =>
            {
                if (v is Array a)
                {
                    Array copy = (Array)a.Clone();
                    for (int i = 0; i < a.Length; i++) { copy.SetValue(map(a.GetValue(i)), i); }
                    return copy;
                }
                if (ReferenceEquals(v, original)) { return clone; }
                if (v is Component oc && ReferenceEquals(oc.gameObject, original)) { return clone.m_components[original.m_components.IndexOf(oc)]; }
                return v;
            };
            for (int i = 1; i < original.m_components.Count; i++)
            {
                foreach (FieldInfo f in original.m_components[i].GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    // Copies only public, non-readonly fields; a list or other object is shared by
                    // reference, and only arrays get a new copy. Unity also copies private fields
                    // marked SerializeField, gives serialized lists their own copy, and skips
                    // fields it cannot serialize.
                    if (!f.IsInitOnly) { f.SetValue(clone.m_components[i], map(f.GetValue(original.m_components[i]))); }
                }
            }
            clone.SetActive(original.activeSelf);
            return clone;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal bool m_activeSelf = true;
        internal readonly bool m_inScene;
        internal bool m_keepOnLoad;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true) { }

        /// <summary>An object not in the scene is a prefab: nothing finds it, updates it or wakes it.</summary>
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            m_inScene = inScene;
            Attach(new Transform());
            if (inScene) { Player.Register(this); }
        }

        public Transform transform { get { return (Transform)m_components[0]; } }

        public bool activeSelf { get { return m_activeSelf; } }

        public bool activeInHierarchy
        {
            get { return m_activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            m_activeSelf = value;
            Player.Wake(this);
        }

        internal void Attach(Component c)
        {
            c.m_gameObject = this;
            m_components.Add(c);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        /// <summary>Adds what RequireComponent asks for first; Awake runs at once on an active object.</summary>
        public Component AddComponent(Type componentType)
        {
            foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(r.m_Type0) == null) { AddComponent(r.m_Type0); }
            }
            Component c = (Component)Activator.CreateInstance(componentType, true);
            if (c is Transform t)
            {
                t.Replace(transform);
                m_components[0] = t;
                t.m_gameObject = this;
                return t;
            }
            Attach(c);
            Player.Wake(this);
            return c;
        }

        public Component GetComponent(Type type) { return m_components.FirstOrDefault(c => !c.m_destroyed && type.IsInstanceOfType(c)); }

        public T GetComponent<T>() { return GetComponents<T>().FirstOrDefault(); }

        public T[] GetComponents<T>() { return m_components.Where(c => !c.m_destroyed).OfType<T>().ToArray(); }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            if (!includeInactive && !activeInHierarchy) { return new T[0]; }
            return GetComponents<T>().Concat(transform.m_children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>(includeInactive))).ToArray();
        }

        /// <summary>The first active object in the scene with that name.</summary>
        public static GameObject Find(string name)
        {
            // Matches the whole name only, whereas Unity's GameObject.Find reads a name containing
            // '/' as a path through parents.
            return Player.Objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        internal GameObject m_gameObject;

        public GameObject gameObject { get { return m_gameObject; } }

        public Transform transform { get { return m_gameObject.transform; } }

        public override string name { get { return m_gameObject.name; } set { m_gameObject.name = value; } }

        public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }

        public T[] GetComponents<T>() { return m_gameObject.GetComponents<T>(); }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return m_gameObject.GetComponentsInChildren<T>(includeInactive); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;

        public bool isActiveAndEnabled { get { return enabled && !m_destroyed && m_gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_awoken;
        internal bool m_started;

        /// <summary>Runs the routine at once up to its first yield; the player loop goes on with it.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // Starts even when the owner's object is inactive, whereas Unity refuses with an error
            // in that case.
            Coroutine c = new Coroutine(this, routine);
            Player.Step(c);
            return c;
        }
    }

    public sealed class Coroutine
    {
        internal readonly MonoBehaviour m_owner;
        internal readonly IEnumerator m_routine;
        internal int m_yieldFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { m_owner = owner; m_routine = routine; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;

        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    /// <summary>
    /// Keeps the world position, rotation and scale; a parent only groups its children, which do
    /// not follow its motion.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        Transform m_parent;
        internal List<Transform> m_children = new List<Transform>();

        public Transform parent { get { return m_parent; } set { SetParent(value); } }

        public int childCount { get { return m_children.Count; } }

        public Transform GetChild(int index) { return m_children[index]; }

        public void SetParent(Transform p)
        {
            if (m_parent != null) { m_parent.m_children.Remove(this); }
            m_parent = p;
            if (p != null) { p.m_children.Add(this); }
            Player.Wake(gameObject);
        }

        /// <summary>Takes the place of the object's old transform (a RectTransform for UI).</summary>
        internal void Replace(Transform old)
        {
            position = old.position;
            rotation = old.rotation;
            localScale = old.localScale;
            m_parent = old.m_parent;
            if (m_parent != null) { m_parent.m_children[m_parent.m_children.IndexOf(old)] = this; }
            m_children = old.m_children;
            foreach (Transform c in m_children) { c.m_parent = this; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public Vector3 right { get { return rotation * Vector3.right; } }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        /// <summary>The old form: about a world axis through this object's position, in radians.</summary>
        public void RotateAround(Vector3 axis, float angle)
        {
            rotation = Quaternion.AngleAxis(angle * Mathf.Rad2Deg, axis) * rotation;
        }

        public void Rotate(Vector3 axis, float angle, Space relativeTo)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            rotation = relativeTo == Space.Self ? rotation * q : q * rotation;
        }

        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            rotation = Quaternion.LookRotation(worldPosition - position, worldUp);
        }
    }

    public class RectTransform : Transform
    {
    }
}
