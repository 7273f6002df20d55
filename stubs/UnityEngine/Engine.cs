// Stand-in for the Unity engine (no rendering): the part the engine itself plays. It keeps the
// scene, sends the messages, runs frames and coroutines, loads scenes through registered builders,
// copies objects for Instantiate, and gives the start program and the tests their handles.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Each frame advances game time by exactly this step and runs FixedUpdate and the physics
        /// step once; in Unity frame time varies and FixedUpdate can run zero or several times per
        /// frame.
        /// </summary>
        public const float step = 0.02f;
        internal static int nextId;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Collider2D> colliders = new List<Collider2D>();
        internal static readonly List<Rigidbody2D> bodies = new List<Rigidbody2D>();
        static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        internal static readonly List<(string path, GameObject prefab)> resources = new List<(string, GameObject)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static bool loading;
        static int pendingScene = -1;

        public static int frameCount { get; private set; }
        /// <summary>The build index of the scene loaded last.</summary>
        public static int sceneIndex { get; private set; } = -1;
        /// <summary>Set by Application.Quit.</summary>
        public static bool quit { get; internal set; }
        /// <summary>Exceptions in the game's scripts are logged, as the engine does; strict rethrows them.</summary>
        public static bool strict;

        /// <summary>Clears the scene, the kept roots, the registered scenes and resources, input and time.</summary>
        public static void reset()
        {
            foreach (GameObject go in roots.Concat(resources.Select(r => r.prefab)).ToArray()) markDestroyed(go);
            roots.Clear(); behaviours.Clear(); colliders.Clear(); bodies.Clear(); kept.Clear();
            pendingDestroy.Clear(); coroutines.Clear(); builders.Clear(); resources.Clear();
            Input.down.Clear(); Input.up.Clear(); Input.pendingDown.Clear(); Input.pendingUp.Clear();
            Physics2D.reset();
            // The generator is reseeded with 1 on every reset, so runs repeat; Unity seeds its
            // Random differently each start.
            Random.generator = new System.Random(1);
            frameCount = 0; sceneIndex = -1; pendingScene = -1; quit = false; loading = false;
        }

        // ---- what the start program and the tests drive ----

        /// <summary>Registers the builder that makes the objects of the scene with this build index.</summary>
        public static void scene(int buildIndex, Action builder) => builders[buildIndex] = builder;

        /// <summary>A new object outside the scene: it gets no messages and no lookup finds it.</summary>
        public static GameObject prefab(string name) => new GameObject(name, false, true);

        /// <summary>Makes a prefab loadable by Resources under this path.</summary>
        public static void register(string path, GameObject prefab) => resources.Add((path, prefab));

        internal static void load(int buildIndex) => pendingScene = buildIndex;

        public static void press(KeyCode key) => Input.pendingDown.Add(key);
        public static void release(KeyCode key) => Input.pendingUp.Add(key);

        /// <summary>A root's name, then children per segment; hidden objects are found too.</summary>
        public static GameObject find(string path)
        {
            string[] parts = path.Split('/', 2);
            GameObject root = roots.Where(r => r.name == parts[0]).OrderBy(r => r.activeSelf ? 0 : 1).FirstOrDefault();
            if (root is null || parts.Length == 1) return root;
            return root.transform.Find(parts[1])?.gameObject;
        }

        /// <summary>Pointer down, up and click to the object's EventTriggers, then its Button's onClick.</summary>
        public static bool click(GameObject go)
        {
            // No raycast picks the target, so the object gets the events even where another object
            // covers it, unlike Unity's EventSystem.
            if (!pointer(go, t => t.OnPointerDown(new PointerEventData()), t => t.OnPointerUp(new PointerEventData()),
                t => t.OnPointerClick(new PointerEventData()))) return false;
            Button button = go.GetComponent<Button>();
            if (button != null) guard(button.onClick.Invoke);
            return true;
        }

        public static bool pointerDown(GameObject go) => pointer(go, t => t.OnPointerDown(new PointerEventData()));
        public static bool pointerUp(GameObject go) => pointer(go, t => t.OnPointerUp(new PointerEventData()));

        static bool pointer(GameObject go, params Action<EventTrigger>[] events)
        {
            if (go == null || !isLive(go) || !go.activeInHierarchy) return false;
            foreach (Action<EventTrigger> e in events)
                foreach (EventTrigger trigger in go.GetComponents<EventTrigger>()) guard(() => e(trigger));
            return true;
        }

        /// <summary>One frame: scene load, Start, FixedUpdate, physics, Update, coroutines, LateUpdate, destroys.</summary>
        public static void frame()
        {
            frameCount++;
            Input.down = new HashSet<KeyCode>(Input.pendingDown);
            Input.up = new HashSet<KeyCode>(Input.pendingUp);
            Input.pendingDown.Clear(); Input.pendingUp.Clear();
            if (pendingScene >= 0) loadNow();
            bool startedAny = true;
            while (startedAny)
            {
                startedAny = false;
                for (int i = 0; i < behaviours.Count; i++)
                {
                    MonoBehaviour b = behaviours[i];
                    if (b.started || !b.on || !b.enabled || b.destroyed) continue;
                    b.started = startedAny = true;
                    send(b, "Start");
                }
            }
            phase("FixedUpdate");
            Physics2D.step(step);
            phase("Update");
            double now = frameCount * (double)step;
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done) { coroutines.Remove(c); continue; }
                if (c.resumeAt == 0 ? c.frame == frameCount : now < c.resumeAt - 1e-6) continue;
                if (!advance(c)) coroutines.Remove(c);
            }
            phase("LateUpdate");
            foreach (Object o in pendingDestroy.ToArray()) destroyNow(o);
            pendingDestroy.Clear();
            behaviours.RemoveAll(b => b.destroyed);
            colliders.RemoveAll(c => c.destroyed);
            bodies.RemoveAll(b => b.destroyed);
        }

        static void phase(string message)
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.started && b.on && b.enabled && !b.destroyed) send(b, message);
        }

        static void loadNow()
        {
            int index = pendingScene;
            pendingScene = -1;
            foreach (GameObject root in roots.ToArray())
                if (!kept.Contains(root)) destroyNow(root);
            sceneIndex = index;
            Console.WriteLine("scene " + index);
            if (!builders.TryGetValue(index, out Action builder))
            {
                Console.WriteLine("scene " + index + " is missing");
                return;
            }
            loading = true;
            try { builder(); }
            finally { loading = false; }
            foreach (GameObject root in roots.ToArray()) sync(root);
        }

        // ---- the object tree ----

        internal static IEnumerable<GameObject> liveObjects()
        {
            IEnumerable<GameObject> walk(GameObject go) =>
                new[] { go }.Concat(go.transform.children.ToArray().SelectMany(c => walk(c.gameObject)));
            return roots.ToArray().SelectMany(walk);
        }

        internal static bool isLive(GameObject go) => !go.destroyed && go.transform.root.gameObject.inScene;

        internal static void addRoot(GameObject go)
        {
            roots.Add(go);
            go.inScene = true;
        }

        internal static void attach(GameObject go, Component c)
        {
            c.gameObject = go;
            go.components.Add(c);
            if (c is MonoBehaviour b) behaviours.Add(b);
            if (c is Collider2D col) colliders.Add(col);
            if (c is Rigidbody2D body) bodies.Add(body);
        }

        /// <summary>Sends Awake and OnEnable, or OnDisable, where being active in the scene has changed.</summary>
        internal static void sync(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                bool on = !loading && isLive(go) && go.activeInHierarchy && !c.destroyed;
                if (on && !c.on)
                {
                    c.on = true;
                    if (!c.awoken) { c.awoken = true; send(c, "Awake"); }
                    if (c.on && (!(c is Behaviour b) || b.enabled)) send(c, "OnEnable");
                }
                else if (!on && c.on)
                {
                    c.on = false;
                    send(c, "OnDisable");
                    if (c is MonoBehaviour b) stopCoroutines(b);
                }
            }
            foreach (Transform child in go.transform.children.ToArray()) sync(child.gameObject);
        }

        internal static void reparent(Transform t, Transform parent, bool worldPositionStays)
        {
            GameObject go = t.gameObject;
            Vector3 position = t.position, scale = t.lossyScale;
            Quaternion rotation = t.rotation;
            bool inScene = t.root.gameObject.inScene;
            if (t.parentValue is null) { roots.Remove(go); go.inScene = false; }
            else t.parentValue.children.Remove(t);
            t.parentValue = parent;
            if (parent is null) { if (inScene) addRoot(go); }
            else parent.children.Add(t);
            if (worldPositionStays)
            {
                t.position = position;
                t.rotation = rotation;
                Vector3 parentScale = parent is null ? Vector3.one : parent.lossyScale;
                t.localScale = new Vector3(Transform.divide(scale.x, parentScale.x), Transform.divide(scale.y, parentScale.y),
                    Transform.divide(scale.z, parentScale.z));
            }
            sync(go);
        }

        internal static void keep(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) kept.Add(go.transform.root.gameObject);
        }

        internal static void destroyLater(Object o)
        {
            if (o != null) pendingDestroy.Add(o);
        }

        static void destroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is Component c && !(c is Transform))
            {
                c.gameObject.components.Remove(c);
                if (c.on) { c.on = false; send(c, "OnDisable"); }
                if (c is MonoBehaviour b) stopCoroutines(b);
                c.destroyed = true;
                return;
            }
            GameObject go = o as GameObject ?? ((Component)o).gameObject;
            Transform t = go.transform;
            if (t.parentValue is null) { roots.Remove(go); go.inScene = false; }
            else { t.parentValue.children.Remove(t); t.parentValue = null; }
            sync(go);
            markDestroyed(go);
            kept.Remove(go);
        }

        static void markDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components) { c.destroyed = true; c.on = false; }
            foreach (Transform child in go.transform.children) markDestroyed(child.gameObject);
        }

        // ---- Instantiate: a copy of the tree with the fields the engine would serialise ----

        internal static T instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = clone(source, map);
            copy.name = source.name + "(Clone)";
            foreach (var (from, to) in map)
                if (from is Component c && !(c is Transform)) copyFields(c, to, map);
            Transform t = copy.transform;
            if (parent is null)
            {
                t.localPositionValue = source.transform.position;
                t.localRotationValue = source.transform.rotation;
                addRoot(copy);
            }
            else
            {
                t.parentValue = parent;
                parent.children.Add(t);
                if (worldPositionStays)
                {
                    t.position = source.transform.position;
                    t.rotation = source.transform.rotation;
                }
            }
            sync(copy);
            return (T)map[original];
        }

        static GameObject clone(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, source.transform is RectTransform, true)
            {
                tag = source.tag, layer = source.layer, selfActive = source.selfActive,
            };
            Transform from = source.transform, to = go.transform;
            to.localPositionValue = from.localPositionValue;
            to.localRotationValue = from.localRotationValue;
            to.localScaleValue = from.localScaleValue;
            map[source] = go;
            map[from] = to;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                attach(go, copy);
                map[c] = copy;
            }
            foreach (Transform child in from.children)
            {
                Transform copy = clone(child.gameObject, map).transform;
                copy.parentValue = to;
                to.children.Add(copy);
            }
            return go;
        }

        static void copyFields(object from, object to, Dictionary<Object, Object> map)
        {
            // Only public fields are copied, unlike Unity, which also copies private fields marked
            // SerializeField; in a copy those keep the values the constructor gives.
            foreach (FieldInfo f in from.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                if (!f.IsInitOnly && !f.IsNotSerialized && serialised(f.FieldType))
                    f.SetValue(to, copyValue(f.GetValue(from), map));
        }

        /// <summary>
        /// Structs other than those listed, such as LayerMask or a Serializable struct, are not
        /// copied here, though Unity serialises them.
        /// </summary>
        static bool serialised(Type t) =>
            t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(Vector2) || t == typeof(Vector3)
            || t == typeof(Quaternion) || t == typeof(Color) || typeof(Object).IsAssignableFrom(t)
            || t.IsArray && serialised(t.GetElementType())
            || t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && serialised(t.GetGenericArguments()[0])
            || t.IsClass && !t.IsAbstract && (t.Attributes & TypeAttributes.Serializable) != 0 && !typeof(Delegate).IsAssignableFrom(t);

        static object copyValue(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case null:
                    return null;
                case Object o:
                    return map.TryGetValue(o, out Object copy) ? copy : o;
                case Array array:
                    var newArray = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                    for (int i = 0; i < array.Length; i++) newArray.SetValue(copyValue(array.GetValue(i), map), i);
                    return newArray;
                case IList list:
                    var newList = (IList)Activator.CreateInstance(list.GetType());
                    foreach (object item in list) newList.Add(copyValue(item, map));
                    return newList;
                case string _:
                    return value;
            }
            if (value.GetType().IsValueType) return value;
            object instance = Activator.CreateInstance(value.GetType(), true);
            copyFields(value, instance, map);
            return instance;
        }

        // ---- messages and coroutines ----

        /// <summary>A message to every active MonoBehaviour on the object, by name, private methods included.</summary>
        internal static void message(GameObject go, string name, object argument)
        {
            if (!isLive(go) || !go.activeInHierarchy) return;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
                if (b.on) send(b, name, argument);
        }

        static void send(Component c, string name, object argument = null)
        {
            Type type = c.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                Type[] parameters = argument is null ? Type.EmptyTypes : new[] { argument.GetType() };
                for (Type t = type; method is null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly,
                        null, parameters, null) ?? (argument is null ? null : t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic
                        | BindingFlags.Instance | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == name
                        && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsInstanceOfType(argument)));
                methods[(type, name)] = method;
            }
            if (method is null) return;
            object result = null;
            guard(() => result = method.Invoke(c, argument is null ? null : new[] { argument }));
            if (result is IEnumerator routine && c is MonoBehaviour b) startCoroutine(b, routine);
        }

        static void guard(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException t && t.InnerException != null ? t.InnerException : e;
                if (strict) ExceptionDispatchInfo.Capture(inner).Throw();
                Debug.LogException(inner);
            }
        }

        internal static Coroutine startCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            if (advance(c)) coroutines.Add(c);
            return c;
        }

        internal static void stopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine c in coroutines.Where(c => c.owner == (object)owner)) c.done = true;
        }

        // Runs the routine to its next yield: null waits a frame, WaitForSeconds that much game time.
        static bool advance(Coroutine c)
        {
            bool more = false;
            guard(() => more = c.routine.MoveNext());
            if (!more) return false;
            c.frame = frameCount;
            c.resumeAt = c.routine.Current is WaitForSeconds w ? frameCount * (double)step + w.seconds : 0;
            return true;
        }
    }
}
