// Stand-in for the Unity engine: objects, components, transforms and scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public string name { get; set; }

        /// <summary>A destroyed object is false and equals null, as in Unity.</summary>
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>A live copy; with a parent, the copy keeps the original's local position under it.</summary>
        public static T Instantiate<T>(T original, Transform parent = null) where T : Object
        {
            GameObject copy;
            Engine.building++;
            // Only a GameObject original is handled; Unity also accepts a component, cloning its
            // object and returning the clone's matching component.
            try { copy = Engine.Copy(original as GameObject, parent, original.name + "(Clone)"); }
            finally { Engine.building--; }
            Engine.Awaken(copy);
            return copy as T;
        }

        /// <summary>Takes effect at the end of the frame, or after t seconds of scaled time.</summary>
        public static void Destroy(Object obj, float t = 0)
        {
            // Only a GameObject is removed when this comes due, since DestroyNow ignores anything
            // else; Unity's Destroy also removes a single component.
            if (obj) Engine.destroys.Add((obj, Time.time + t));
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((target as GameObject) ?? ((Component)target).gameObject).kept = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly bool isAsset;
        internal bool kept;
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; }
        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name) : this(name, false) { }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            isAsset = asset;
            transform = new Transform { gameObject = this };
            transform.Attach(null);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            Engine.Awaken(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Any(r.m_Type0.IsInstanceOfType)) AddComponent(r.m_Type0);
            var c = (Component)Activator.CreateInstance(componentType, true);
            c.gameObject = this;
            components.Add(c);
            Engine.Awaken(this);
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        /// <summary>Host entry point: the components of this object and all below it.</summary>
        public T[] GetComponentsInChildren<T>() =>
            gameObject.components.OfType<T>().Concat(transform.children.SelectMany(c => c.GetComponentsInChildren<T>())).ToArray();
    }

    public class Transform : Component
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Transform parent => parentT;
        /// <summary>
        /// Fixed, since rotation is not simulated; in Unity it follows the object's rotation.
        /// </summary>
        public Vector3 forward => new Vector3(0, 0, 1);
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        /// <summary>The parent's position plus the local one; rotation and scale are not simulated.</summary>
        public Vector3 position
        {
            get => parentT is null ? localPosition : parentT.position + localPosition;
            set => localPosition = parentT is null ? value : value - parentT.position;
        }

        public Transform Find(string n)
        {
            Transform t = this;
            foreach (var part in n.Split('/'))
                if ((t = t.children.FirstOrDefault(c => c.gameObject.name == part)) is null) return null;
            return t;
        }

        /// <summary>Keeps the world position; the object becomes the parent's last child.</summary>
        public void SetParent(Transform p)
        {
            var world = position;
            Attach(p);
            position = world;
        }

        internal void Attach(Transform p)
        {
            if (parentT is null) Engine.roots.Remove(gameObject); else parentT.children.Remove(this);
            parentT = p;
            if (!(p is null)) p.children.Add(this);
            else if (!gameObject.isAsset) Engine.roots.Add(gameObject);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invokes.Add(new Engine.Timed { owner = this, method = methodName, due = Time.time + time, rate = repeatRate });

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.Start(new Coroutine { owner = this, routine = routine });

        public Coroutine StartCoroutine(string methodName) =>
            Engine.Start(new Coroutine { owner = this, routine = (IEnumerator)Engine.Call(this, methodName), name = methodName });

        public void StopCoroutine(string methodName) =>
            Engine.coroutines.RemoveAll(c => ReferenceEquals(c.owner, this) && c.name == methodName);
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string name;
    }

    /// <summary>
    /// Yielding this waits a whole frame like any other yield; in Unity it resumes at the end of
    /// the same frame.
    /// </summary>
    public class WaitForEndOfFrame { }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// Only one required type is kept, whereas Unity's attribute can name up to three.
        /// </summary>
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
}
