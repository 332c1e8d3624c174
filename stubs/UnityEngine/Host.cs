// Stand-in for the Unity player: keeps the scene's objects, runs fixed 1/30 s frames with Unity's message order,
// loads scenes through the builders the game registers, and reads typed commands (the player's input) from a text stream.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public static class Host
    {
        class Invocation { public MonoBehaviour target; public string method; public float time; }

        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> doomed = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static bool loading;
        internal static int pendingLevel = -1;
        internal static string pendingGui;

        public static void RegisterScene(int index, Action build) { builders[index] = build; }

        public static void MakePrefab(GameObject go)
        {
            foreach (Transform t in go.transform.SelfAndDescendants()) t.gameObject.prefab = true;
        }

        internal static void Register(GameObject go) { objects.Add(go); }

        static bool InScene(GameObject go) { return !go.prefab && !go.destroyed; }

        internal static IEnumerable<T> Live<T>() where T : Component
        {
            return objects.ToArray().Where(g => InScene(g) && g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().Where(c => !c.destroyed);
        }

        internal static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in objects)
            {
                if (!InScene(go) || !go.activeInHierarchy) continue;
                if (go is T g) return g;
                foreach (Component c in go.components) if (c is T t && !c.destroyed) return t;
            }
            return null;
        }

        // ---- life cycle ----

        internal static void Call(Component c, string name)
        {
            MethodInfo m;
            Type type = c.GetType();
            if (!methods.TryGetValue((type, name), out m))
            {
                for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[(type, name)] = m;
            }
            if (m == null) return;
            // An exception from a message is rethrown with the type and method name and stops the
            // run, unlike Unity, which logs it and goes on with the frame.
            try { m.Invoke(c, null); }
            catch (TargetInvocationException e) { throw new Exception(type.Name + "." + name + ": " + e.InnerException.Message, e.InnerException); }
        }

        internal static void Refresh(Behaviour b, bool mayAwake)
        {
            MonoBehaviour mb = b as MonoBehaviour;
            if (mb == null || mb.destroyed || loading || !InScene(mb.gameObject)) return;
            bool activeGo = mb.gameObject.activeInHierarchy;
            if (activeGo && !mb.awoken && mayAwake)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
            bool live = activeGo && mb.enabledSelf && mb.awoken && !mb.destroyed;
            if (live && !mb.live) { mb.live = true; Call(mb, "OnEnable"); }
            else if (!live && mb.live) { mb.live = false; Call(mb, "OnDisable"); }
        }

        internal static void RefreshTree(GameObject go)
        {
            foreach (Transform t in go.transform.SelfAndDescendants().ToArray())
                foreach (Component c in t.gameObject.components.ToArray())
                    if (c is Behaviour b) Refresh(b, true);
        }

        internal static void Added(Component c)
        {
            if (c is Behaviour b) Refresh(b, true);
        }

        static void StartUp(IEnumerable<GameObject> gos)
        {
            List<MonoBehaviour> all = gos.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour mb in all)
                if (!mb.awoken && !mb.destroyed && InScene(mb.gameObject) && mb.gameObject.activeInHierarchy) { mb.awoken = true; Call(mb, "Awake"); }
            foreach (MonoBehaviour mb in all) Refresh(mb, true);
        }

        // ---- objects ----

        internal static Object Instantiate(Object original)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            bool was = loading;
            loading = true;
            GameObject clone = CloneTree(source, null, map);
            // Every instance field below MonoBehaviour is copied, private and unserialized ones
            // too, unlike Unity, which copies only serialized fields. References into the cloned
            // tree point to their copies, and arrays and generic lists are copied item by item,
            // but any other object is shared with the source rather than duplicated.
            foreach (KeyValuePair<Object, Object> pair in map.ToArray())
                if (pair.Key is Component sc && !(sc is Transform)) CopyFields(sc, (Component)pair.Value, map);
            clone.transform.position = source.transform.position;
            clone.transform.rotation = source.transform.rotation;
            clone.name = source.name + "(Clone)";
            loading = was;
            if (!loading) StartUp(clone.transform.SelfAndDescendants().Select(t => t.gameObject).ToList());
            return original is GameObject ? clone : map[original];
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(src.name) { tag = src.tag, layer = src.layer };
            go.self = src.self;
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.SetParent(parent, false);
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType());
                copy.go = go;
                if (c is Behaviour b) ((Behaviour)copy).enabledSelf = b.enabledSelf;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in src.transform.children) CloneTree(child.gameObject, go.transform, map);
            return go;
        }

        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            for (Type t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(dst, Remap(f.GetValue(src), map));
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) { Object mapped; return map.TryGetValue(o, out mapped) ? mapped : o; }
            if (value is Array a)
            {
                Array copy = (Array)a.Clone();
                for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }

        internal static void Destroy(Object obj)
        {
            if (obj != null && !doomed.Contains(obj)) doomed.Add(obj);
        }

        static void DestroyNow(Object obj, bool messages)
        {
            GameObject go = obj as GameObject;
            if (go == null)
            {
                Component c = (Component)obj;
                if (c is Transform) { go = c.gameObject; }
                else
                {
                    Kill(c, messages);
                    c.gameObject.components.Remove(c);
                    return;
                }
            }
            foreach (Transform t in go.transform.SelfAndDescendants().Reverse().ToArray())
            {
                foreach (Component c in t.gameObject.components.ToArray()) Kill(c, messages);
                t.gameObject.destroyed = true;
            }
            go.transform.SetParent(null, false);
            objects.RemoveAll(g => g.destroyed);
        }

        static void Kill(Component c, bool messages)
        {
            if (c.destroyed) return;
            MonoBehaviour mb = c as MonoBehaviour;
            if (messages && mb != null)
            {
                if (mb.live) { mb.live = false; Call(mb, "OnDisable"); }
                if (mb.awoken) Call(mb, "OnDestroy");
            }
            c.destroyed = true;
            if (mb != null)
            {
                invokes.RemoveAll(i => i.target == mb);
                coroutines.RemoveAll(r => r.owner == mb);
            }
        }

        // ---- invoke and coroutines ----

        internal static void AddInvoke(MonoBehaviour target, string method, float delay)
        {
            invokes.Add(new Invocation { target = target, method = method, time = Time.time + delay });
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            if (Step(c)) coroutines.Add(c);
            return c;
        }

        // Runs the coroutine to its next yield; false when it has ended.
        static bool Step(Coroutine c)
        {
            if (!c.routine.MoveNext()) { c.done = true; return false; }
            c.waitingFor = c.routine.Current;
            c.frame = Time.frameCount;
            if (c.waitingFor is WaitForSeconds w) c.until = Time.time + w.seconds;
            return true;
        }

        static bool Ready(Coroutine c)
        {
            if (c.waitingFor is WaitForSeconds) return Time.time >= c.until - 1e-6f;
            if (c.waitingFor is Coroutine inner) return inner.done;
            return Time.frameCount > c.frame;
        }

        // ---- frames ----

        public static void Frame()
        {
            Time.frameCount++;
            Time.time += Time.deltaTime;
            List<MonoBehaviour> live = Live<MonoBehaviour>().Where(m => m.live).ToList();
            foreach (MonoBehaviour mb in live)
                if (!mb.started && mb.live && !mb.destroyed) { mb.started = true; Call(mb, "Start"); }
            foreach (MonoBehaviour mb in live) if (mb.live && mb.started && !mb.destroyed) Call(mb, "Update");
            foreach (Invocation inv in invokes.Where(i => i.time <= Time.time + 1e-6f).OrderBy(i => i.time).ToList())
            {
                if (!invokes.Remove(inv) || inv.target.destroyed) continue;
                Call(inv.target, inv.method);
            }
            foreach (Coroutine c in coroutines.ToList())
            {
                if (!coroutines.Contains(c)) continue;
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { coroutines.Remove(c); continue; }
                if (Ready(c) && !Step(c)) coroutines.Remove(c);
            }
            foreach (MonoBehaviour mb in live) if (mb.live && mb.started && !mb.destroyed) Call(mb, "LateUpdate");
            // Called once per frame here, unlike Unity, which calls OnGUI for each GUI event, at
            // least a layout and a repaint pass.
            foreach (MonoBehaviour mb in live) if (mb.live && mb.started && !mb.destroyed) Call(mb, "OnGUI");
            pendingGui = null;
            Input.down = Input.up = false;
            Input.keysUp.Clear();
            while (doomed.Count > 0)
            {
                Object o = doomed[0];
                doomed.RemoveAt(0);
                if (!o.destroyed) DestroyNow(o, true);
            }
            if (pendingLevel >= 0) LoadScene();
        }

        static void LoadScene()
        {
            int index = pendingLevel;
            pendingLevel = -1;
            foreach (GameObject go in objects.Where(g => g.transform.parent == null && !g.keep && !g.destroyed).ToList()) DestroyNow(go, true);
            Application.loadedLevel = index;
            loading = true;
            int first = objects.Count;
            try { builders[index](); }
            finally { loading = false; }
            StartUp(objects.Skip(first).ToList());
        }

        public static void Start(int scene = 0)
        {
            pendingLevel = scene;
            LoadScene();
        }

        public static void Wait(float seconds)
        {
            int frames = (int)Math.Round(seconds / Time.Frame);
            for (int i = 0; i < frames; i++) Frame();
        }

        public static void Reset()
        {
            foreach (GameObject go in objects.ToList()) foreach (Component c in go.components) Kill(c, false);
            foreach (GameObject go in objects) go.destroyed = true;
            objects.Clear();
            invokes.Clear();
            coroutines.Clear();
            doomed.Clear();
            Time.time = 0;
            Time.frameCount = 0;
            Time.timeScale = 1;
            Input.held = Input.down = Input.up = false;
            Input.mousePosition = Vector3.zero;
            pendingLevel = -1;
            pendingGui = null;
            Application.loadedLevel = -1;
            AudioSource.playCount = 0;
        }

        // ---- the player's input ----

        public static void Press(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            Input.held = Input.down = true;
            Frame();
        }

        public static void Move(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            Frame();
        }

        public static void Release()
        {
            Input.held = false;
            Input.up = true;
            Frame();
        }

        public static void Tap(float x, float y)
        {
            Press(x, y);
            Release();
        }

        public static void Key(KeyCode key)
        {
            Input.keysUp.Add(key);
            Frame();
        }

        public static string PathOf(GameObject go)
        {
            Transform p = go.transform.parent;
            return p == null ? go.name : PathOf(p.gameObject) + "/" + go.name;
        }

        public static GameObject Find(string path)
        {
            return objects.FirstOrDefault(g => InScene(g) && g.activeInHierarchy && (PathOf(g) == path || PathOf(g).EndsWith("/" + path)));
        }

        public static bool Click(string path)
        {
            GameObject go = Find(path);
            if (go == null) return false;
            UIButton button = go.GetComponent<UIButton>();
            if (button != null && (!button.isEnabled || !button.enabled)) return false;
            // The OnClick message goes straight to the object at the path, with no pointer raycast
            // as NGUI's UICamera does, and only a disabled UIButton on that object itself stops
            // it.
            go.SendMessage("OnClick");
            Frame();
            return true;
        }

        public static string Show(string path = null)
        {
            string root = null;
            if (path != null)
            {
                GameObject go = Find(path);
                if (go == null) return "";
                root = PathOf(go);
            }
            StringBuilder sb = new StringBuilder();
            foreach (UILabel label in Live<UILabel>())
            {
                string p = PathOf(label.gameObject);
                if (label.enabled && (root == null || p == root || p.StartsWith(root + "/")))
                    sb.Append(p).Append(": ").Append((label.text ?? "").Replace("\n", "\\n")).Append('\n');
            }
            return sb.ToString();
        }

        public static string Execute(string line)
        {
            string[] words = line.Trim().Split(new[] { ' ' }, 2);
            string rest = words.Length > 1 ? words[1].Trim() : "";
            float[] n = rest.Split(' ').Select(s => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : float.NaN).ToArray();
            switch (words[0])
            {
                case "":
                    return "";
                case "click":
                    return Click(rest) ? "" : "error: no active, enabled object at " + rest + "\n";
                case "press":
                    Press(n[0], n[1]);
                    return "";
                case "move":
                    Move(n[0], n[1]);
                    return "";
                case "release":
                    Release();
                    return "";
                case "tap":
                    Tap(n[0], n[1]);
                    return "";
                case "key":
                    if (rest != "escape") return "error: unknown key " + rest + "\n";
                    Key(KeyCode.Escape);
                    return "";
                case "gui":
                    pendingGui = rest;
                    Frame();
                    return "";
                case "wait":
                    Wait(n[0]);
                    return "";
                case "show":
                    return Show(rest == "" ? null : rest);
                default:
                    return "error: unknown command " + words[0] + "\n";
            }
        }

        public static void Run(TextReader input, TextWriter output)
        {
            Start();
            string line;
            while ((line = input.ReadLine()) != null)
            {
                if (line.TrimStart().StartsWith("#")) continue;
                output.Write(Execute(line));
                output.Flush();
            }
        }
    }
}
