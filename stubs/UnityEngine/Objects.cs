// Stand-in for the Unity engine (no rendering): objects, the hierarchy and components.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        internal bool destroyed;
        internal readonly int id = Engine.nextId++;

        public virtual string name { get => objectName; set => objectName = value; }

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull == bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        /// <summary>
        /// This is plain reference equality, so a destroyed object's Equals(null) is false here; in
        /// Unity, Equals treats a destroyed object as null just as == does.
        /// </summary>
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => id;
        /// <summary>
        /// This gives only the name; Unity's ToString appends the type in parentheses, as in "Cube
        /// (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() => name;

        public static T Instantiate<T>(T original) where T : Object => Engine.instantiate(original, null, true);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => Engine.instantiate(original, parent, false);
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object =>
            Engine.instantiate(original, parent, worldPositionStays);
        public static void Destroy(Object obj) => Engine.destroyLater(obj);
        public static void DontDestroyOnLoad(Object target) => Engine.keep(target);
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal bool selfActive = true, inScene;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; internal set; }

        public GameObject(string name) : this(name, false, false) { }
        public GameObject(string name, params Type[] components) : this(name, components.Contains(typeof(RectTransform)), false)
        {
            foreach (Type type in components)
                if (!typeof(Transform).IsAssignableFrom(type)) AddComponent(type);
        }

        internal GameObject(string name, bool rect, bool detached)
        {
            this.name = name;
            transform = rect ? new RectTransform() : new Transform();
            Engine.attach(this, transform);
            if (!detached) Engine.addRoot(this);
        }

        public bool activeSelf => selfActive;
        public bool activeInHierarchy => selfActive && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (selfActive == value) return;
            selfActive = value;
            Engine.sync(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            Engine.attach(this, component);
            Engine.sync(this);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

        /// <summary>The object itself first, then its children; inactive objects are skipped.</summary>
        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>();
            void collect(GameObject go)
            {
                if (!go.activeInHierarchy) return;
                found.AddRange(go.components.OfType<T>());
                foreach (Transform child in go.transform.children) collect(child.gameObject);
            }
            collect(this);
            return found.ToArray();
        }

        public T GetComponentInParent<T>()
        {
            // Every ancestor is searched whether it is active or not; Unity's GetComponentInParent
            // without includeInactive returns components only from active objects.
            for (Transform t = transform; !(t is null); t = t.parent)
            {
                T component = t.gameObject.GetComponent<T>();
                if (component != null) return component;
            }
            return default;
        }

        /// <summary>An active object by name, or by path from a root when the name holds '/'.</summary>
        public static GameObject Find(string name)
        {
            if (!name.Contains('/')) return Engine.liveObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
            GameObject go = Engine.find(name.TrimStart('/'));
            return go != null && go.activeInHierarchy ? go : null;
        }

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.liveObjects().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
    }

    public class Component : Object
    {
        internal bool awoken, on, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field, so setting it runs no code; in Unity, changing it on an active
        /// object calls OnEnable or OnDisable at once.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.startCoroutine(this, routine);
        public static void print(object message) => Debug.Log(message);
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
        internal int frame;
        internal bool done;
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation : YieldInstruction { }

    public class Transform : Component
    {
        internal Vector3 localPositionValue;
        internal Quaternion localRotationValue = Quaternion.identity;
        internal Vector3 localScaleValue = Vector3.one;
        internal Transform parentValue;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get => localPositionValue; set => localPositionValue = value; }
        public Quaternion localRotation { get => localRotationValue; set => localRotationValue = value.normalised(); }
        public Vector3 localScale { get => localScaleValue; set => localScaleValue = value; }
        public Transform parent { get => parentValue; set => SetParent(value, true); }
        public Transform root => parentValue is null ? this : parentValue.root;

        public Vector3 position
        {
            get => parentValue is null ? localPositionValue : parentValue.TransformPoint(localPositionValue);
            set => localPositionValue = parentValue is null ? value : parentValue.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parentValue is null ? localRotationValue : (parentValue.rotation * localRotationValue).normalised();
            set => localRotationValue = (parentValue is null ? value.normalised()
                : Quaternion.Inverse(parentValue.rotation) * value.normalised()).normalised();
        }

        public Vector3 lossyScale => parentValue is null ? localScaleValue : Vector3.Scale(parentValue.lossyScale, localScaleValue);

        public Vector3 TransformPoint(Vector3 point)
        {
            Vector3 inParent = localPositionValue + localRotationValue * Vector3.Scale(localScaleValue, point);
            return parentValue is null ? inParent : parentValue.TransformPoint(inParent);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 inParent = parentValue is null ? point : parentValue.InverseTransformPoint(point);
            Vector3 d = Quaternion.Inverse(localRotationValue) * (inParent - localPositionValue);
            return new Vector3(divide(d.x, localScaleValue.x), divide(d.y, localScaleValue.y), divide(d.z, localScaleValue.z));
        }

        internal static float divide(float a, float b) => b == 0 ? 0 : a / b;

        public void SetParent(Transform parent) => SetParent(parent, true);
        public void SetParent(Transform parent, bool worldPositionStays) => Engine.reparent(this, parent, worldPositionStays);

        /// <summary>Walks direct children per path segment; inactive children are found too.</summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string segment in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.gameObject.name == segment);
                if (t is null) return null;
            }
            return t;
        }

        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self) => rotateBy(Quaternion.Euler(eulers), relativeTo);
        public void Rotate(Vector3 axis, float angle, Space relativeTo = Space.Self) => rotateBy(Quaternion.AngleAxis(angle, axis), relativeTo);

        void rotateBy(Quaternion q, Space relativeTo)
        {
            if (relativeTo == Space.Self) localRotation = localRotationValue * q;
            else rotation = q * rotation;
        }

        public void Translate(Vector3 translation, Space relativeTo = Space.Self) =>
            position += relativeTo == Space.Self ? rotation * translation : translation;
    }

    public class RectTransform : Transform { }
}
