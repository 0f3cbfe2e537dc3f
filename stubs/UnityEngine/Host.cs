// Stand-in for the Unity player loop: scene objects, lifecycle (Awake, OnEnable, Start, Update, OnDisable), Invoke, Instantiate and Destroy.
// The host (examples/Play) builds a scene, calls Awaken, then Frame for each frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal class Invocation { public MonoBehaviour target; public string method; public float time; }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static List<Invocation> invokes = new List<Invocation>();
        internal static List<Object> destroyQueue = new List<Object>();
        static bool _building = true;

        /// <summary>Destroys the current scene and starts building a new one.</summary>
        public static void Reset()
        {
            foreach (GameObject o in objects) MarkDestroyed(o);
            objects.Clear();
            behaviours.Clear();
            invokes.Clear();
            destroyQueue.Clear();
            Resources.prefabs.Clear();
            Time.time = 0;
            Input.touches = new Touch[0];
            Input.deviceOrientation = DeviceOrientation.Portrait;
            Screen.orientation = ScreenOrientation.Portrait;
            Application.quitRequested = false;
            _building = true;
        }

        /// <summary>Takes a built object out of the scene and serves it as a prefab under path (null: a prefab wired to a field).</summary>
        public static GameObject Prefab(string path, GameObject go)
        {
            foreach (GameObject o in Tree(go)) o.inScene = false;
            if (path != null) Resources.prefabs[path] = go;
            return go;
        }

        /// <summary>The scene is built: Awake then OnEnable for its objects in creation order.</summary>
        public static void Awaken()
        {
            _building = false;
            foreach (MonoBehaviour mb in behaviours.ToArray()) Wake(mb);
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (!mb.started && Live(mb))
                {
                    mb.started = true;
                    Message(mb, "Start");
                }
            }
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (mb.started && Live(mb))
                {
                    if (mb.update == null)
                    {
                        // Update is the only per-frame message; Unity also sends FixedUpdate and
                        // LateUpdate, which this stub never calls.
                        MethodInfo m = FindMethod(mb.GetType(), "Update");
                        mb.update = m == null ? () => { } : (Action)Delegate.CreateDelegate(typeof(Action), mb, m);
                    }
                    Call(mb.update);
                }
            }
            foreach (Invocation i in invokes.Where(i => i.time <= Time.time).OrderBy(i => i.time).ToArray())
            {
                invokes.Remove(i);
                if (i.target) Message(i.target, i.method);
            }
            // A destroyed GameObject's scripts get OnDisable if it was active, but never
            // OnDestroy. A destroyed component is only flagged, without OnDisable. Unity sends
            // OnDisable and OnDestroy in both cases.
            foreach (Object o in destroyQueue.ToArray())
            {
                if (o is GameObject go && go)
                {
                    if (go.activeInHierarchy) ActiveChanged(go, false);
                    go.transform.SetParent(null);
                    MarkDestroyed(go);
                }
                else if (o is Component c) c.destroyed = true;
            }
            destroyQueue.Clear();
        }

        static bool Live(MonoBehaviour mb) { return mb && mb.awoken && mb.enabled && mb.gameObject.inScene && mb.gameObject.activeInHierarchy; }

        static IEnumerable<GameObject> Tree(GameObject go)
        {
            return new[] { go }.Concat(go.transform.children.SelectMany(c => Tree(c.gameObject)));
        }

        static void MarkDestroyed(GameObject go)
        {
            foreach (GameObject o in Tree(go))
            {
                o.destroyed = true;
                foreach (Component c in o.components) c.destroyed = true;
            }
        }

        internal static IEnumerable<Component> SceneComponents()
        {
            return objects.Where(o => o && o.inScene).SelectMany(o => o.components);
        }

        internal static void Attach(GameObject go, Component c)
        {
            c.gameObject = go;
            go.components.Add(c);
            if (c is MonoBehaviour mb)
            {
                behaviours.Add(mb);
                if (!_building && go.inScene && go.activeInHierarchy) Wake(mb);
            }
        }

        static void Wake(MonoBehaviour mb)
        {
            if (mb.awoken || !mb.gameObject.inScene || !mb.gameObject.activeInHierarchy) return;
            mb.awoken = true;
            Message(mb, "Awake");
            if (mb.enabled) Message(mb, "OnEnable");
        }

        internal static void ActiveChanged(GameObject go, bool active)
        {
            if (_building || !go.inScene) return;
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (!active && mb.awoken && mb.enabled) Message(mb, "OnDisable");
                else if (active && !mb.awoken) Wake(mb);
                else if (active && mb.enabled) Message(mb, "OnEnable");
            }
            foreach (Transform child in go.transform.children.ToArray()) if (child.gameObject.activeSelf) ActiveChanged(child.gameObject, active);
        }

        internal static GameObject Instantiate(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = Clone(original, null, map);
            copy.name = original.name + "(Clone)";
            foreach (Component c in map.Values.OfType<Component>())
            {
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object v = f.GetValue(c);
                        if (v is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
                        else if (v is Object[] array && array.Any(e => e is not null && map.ContainsKey(e)))
                        {
                            Array a = (Array)array.Clone();
                            for (int i = 0; i < a.Length; i++) if (array[i] is not null && map.ContainsKey(array[i])) a.SetValue(map[array[i]], i);
                            f.SetValue(c, a);
                        }
                    }
                }
            }
            if (!_building) foreach (GameObject o in Tree(copy)) foreach (MonoBehaviour mb in o.components.OfType<MonoBehaviour>().ToArray()) Wake(mb);
            return copy;
        }

        static GameObject Clone(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject dst = new GameObject(src.name) { tag = src.tag };
            map[src] = dst;
            map[src.transform] = dst.transform;
            if (!src.activeSelf) dst.SetActive(false);
            dst.transform.SetParent(parent);
            dst.transform.localPosition = src.transform.localPosition;
            dst.transform.localRotation = src.transform.localRotation;
            dst.transform.localScale = src.transform.localScale;
            foreach (Component c in src.components.Where(c => !(c is Transform)))
            {
                Component copy = (Component)c.Copy();
                if (copy is MonoBehaviour mb)
                {
                    mb.awoken = mb.started = false;
                    mb.update = null;
                }
                map[c] = copy;
                dst.components.Add(copy);
                copy.gameObject = dst;
                if (copy is MonoBehaviour b) behaviours.Add(b);
            }
            foreach (Transform child in src.transform.children) Clone(child.gameObject, dst.transform, map);
            return dst;
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null) return m;
            }
            return null;
        }

        internal static void Message(MonoBehaviour mb, string name)
        {
            MethodInfo m = FindMethod(mb.GetType(), name);
            // A message method that returns IEnumerator only builds an iterator, which is then
            // dropped, so its body never runs; Unity runs such a Start as a coroutine.
            if (m != null) Call(() => m.Invoke(mb, null));
        }

        // an exception in a callback is logged and the frame goes on
        internal static void Call(Action action)
        {
            try { action(); }
            catch (Exception e) { Debug.LogException(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e); }
        }
    }
}
