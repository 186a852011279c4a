// Stand-in for Unity: the player loop. Host is this stand-in's own interface (not Unity API) for the
// example program and the tests: it resets the scene, steps frames, sets input, marks prefabs and
// reports the scene name, quit requests, what OnGUI drew and the cursor texture.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<KeyValuePair<float, GameObject>> timedDestroys = new List<KeyValuePair<float, GameObject>>();
        static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static bool loading;
        static string pendingScene;
        internal static int frame;

        /// <summary>The active scene's name.</summary>
        public static string SceneName { get; private set; }
        public static bool QuitRequested { get; internal set; }
        /// <summary>What OnGUI drew in the last frame: the rect and the texture or text.</summary>
        public static readonly List<KeyValuePair<Rect, object>> Drawn = new List<KeyValuePair<Rect, object>>();
        public static Texture2D CursorTexture { get; internal set; }
        public static IEnumerable<GameObject> Objects { get { return objects.Where(o => o.inScene && !o.destroyed); } }

        /// <summary>Empties the scene: time 0, time scale 1, no input. Objects built until the first
        /// frame are loaded together, as a scene is: Awake for all, then Start.</summary>
        public static void Reset(string scene = "Scene")
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
            }
            objects.Clear();
            destroyQueue.Clear();
            timedDestroys.Clear();
            pendingAwake.Clear();
            Physics.contacts.Clear();
            Drawn.Clear();
            Input.Reset();
            Time.Reset();
            SceneName = scene;
            pendingScene = null;
            QuitRequested = false;
            CursorTexture = null;
            frame = 0;
            loading = true;
            // Seeded with 1, so every run repeats the same numbers; Unity seeds Random differently
            // at each start.
            Random.InitState(1);
        }

        /// <summary>Takes the object and its children out of the scene: an asset for Instantiate.</summary>
        public static void MarkPrefab(GameObject go)
        {
            go.inScene = false;
            objects.Remove(go);
            pendingAwake.RemoveAll(c => c.gameObject == go);
            foreach (Transform child in go.transform.children) MarkPrefab(child.gameObject);
        }

        public static void Press(KeyCode key) { Input.Press(key.ToString()); }
        public static void Release(KeyCode key) { Input.Release(key.ToString()); }
        public static void PressButton(string button) { Input.Press(button); }
        public static void SetAxis(string axis, float value) { Input.axes[axis] = value; }

        /// <summary>Runs frames of dt seconds for the given span.</summary>
        public static void Run(float seconds, float dt = 0.02f)
        {
            int n = (int)Math.Round(seconds / dt);
            for (int i = 0; i < n; i++) Step(dt);
        }

        /// <summary>One frame: fixed steps, Update, coroutines and invokes, LateUpdate, OnGUI, destroys and scene load.</summary>
        public static void Step(float dt = 0.02f)
        {
            if (loading)
            {
                loading = false;
                foreach (MonoBehaviour c in pendingAwake.ToList())
                    if (c.gameObject.activeInHierarchy) Awaken(c);
                foreach (AudioSource s in Live<AudioSource>()) s.Wake();
            }
            frame++;
            Time.BeginFrame(dt);
            RunStarts();
            while (Time.fixedAccumulator >= Time.fixedDeltaTime - 1e-5f && Time.timeScale > 0f)
            {
                Time.fixedAccumulator -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                // Time.time keeps the frame's value during these fixed steps, whereas in Unity
                // FixedUpdate sees Time.time equal to Time.fixedTime.
                Send("FixedUpdate");
                Physics.Step(Time.fixedDeltaTime);
            }
            Time.deltaTime = dt * Time.timeScale;
            RunStarts();
            Send("Update");
            foreach (AI.NavMeshAgent agent in Live<AI.NavMeshAgent>()) agent.Move(Time.deltaTime);
            RunRoutines();
            Send("LateUpdate");
            Drawn.Clear();
            // OnGUI is sent once per frame here; Unity sends it several times a frame, once for
            // each GUI event such as Layout and Repaint.
            Send("OnGUI");
            EndFrame();
        }

        internal static IEnumerable<T> Live<T>() where T : Component
        {
            return objects.ToList().Where(o => o.activeInHierarchy && !o.destroyed).SelectMany(o => o.GetComponents<T>());
        }

        static void RunStarts()
        {
            foreach (MonoBehaviour m in Live<MonoBehaviour>())
            {
                if (m.awoken && !m.started && m.enabled)
                {
                    m.started = true;
                    Call(m, "Start");
                }
            }
        }

        static void Send(string message)
        {
            foreach (MonoBehaviour m in Live<MonoBehaviour>())
                if (m.started && m.enabled && !m.destroyed && m.gameObject.activeInHierarchy) Call(m, message);
        }

        /// <summary>Sends a message to every awake script of the object, enabled or not, as Unity does for physics.</summary>
        internal static void SendTo(GameObject go, string message, object arg)
        {
            if (go.destroyed || !go.activeInHierarchy) return;
            foreach (MonoBehaviour m in go.GetComponents<MonoBehaviour>()) if (m.awoken) Call(m, message, arg);
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            string key = type.FullName + ":" + name;
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(mi => mi.Name == name && mi.GetParameters().Length <= 1);
                if (found != null) break;
            }
            methods[key] = found;
            return found;
        }

        internal static object Call(MonoBehaviour m, string name, object arg = null)
        {
            MethodInfo mi = FindMethod(m.GetType(), name);
            if (mi == null) return null;
            try
            {
                return mi.Invoke(m, mi.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        internal static void Added(Component c)
        {
            if (c is Behaviour b && !loading && c.gameObject.inScene) b.Wake();
            if (!(c is MonoBehaviour m) || !c.gameObject.inScene) return;
            if (loading || !c.gameObject.activeInHierarchy) pendingAwake.Add(m);
            else Awaken(m);
        }

        static void Awaken(MonoBehaviour m)
        {
            pendingAwake.Remove(m);
            if (m.awoken) return;
            m.awoken = true;
            Call(m, "Awake");
            if (m.enabled) Call(m, "OnEnable");
        }

        /// <summary>
        /// Scripts that are already awake get no OnEnable here; Unity calls OnEnable on every
        /// enabled script each time its object becomes active again.
        /// </summary>
        internal static void Activated(GameObject go)
        {
            if (loading || !go.inScene) return;
            foreach (MonoBehaviour m in go.GetComponentsInChildren<MonoBehaviour>(false))
                if (!m.awoken) Awaken(m);
            foreach (AudioSource s in go.GetComponentsInChildren<AudioSource>(false)) s.Wake();
        }

        /// <summary>
        /// Only stops coroutines; Unity also calls OnDisable on each enabled script when its object
        /// is deactivated.
        /// </summary>
        internal static void Deactivated(GameObject go)
        {
            foreach (MonoBehaviour m in go.GetComponentsInChildren<MonoBehaviour>(true))
            {
                m.StopAllCoroutines();
            }
        }

        internal static void Advance(Coroutine c)
        {
            c.steppedFrame = frame;
            while (!c.done)
            {
                IEnumerator top = c.stack.Peek();
                if (!top.MoveNext())
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) c.done = true;
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                c.resumeAt = y is WaitForSeconds w ? Time.time + w.seconds : 0f;
                return;
            }
            c.owner.routines.Remove(c);
        }

        static void RunRoutines()
        {
            foreach (MonoBehaviour m in Live<MonoBehaviour>())
            {
                foreach (Coroutine c in m.routines.ToList())
                    if (!c.done && c.steppedFrame != frame && Time.time >= c.resumeAt - 1e-5f) Advance(c);
                foreach (MonoBehaviour.Invocation inv in m.invokes.ToList())
                {
                    while (m.invokes.Contains(inv) && Time.time >= inv.due - 1e-5f && !m.destroyed)
                    {
                        if (inv.rate > 0f) inv.due += inv.rate;
                        else m.invokes.Remove(inv);
                        Call(m, inv.method);
                    }
                }
            }
        }

        static void EndFrame()
        {
            foreach (KeyValuePair<float, GameObject> t in timedDestroys.ToList())
            {
                if (Time.time >= t.Key) { timedDestroys.Remove(t); Object.Destroy(t.Value); }
            }
            while (destroyQueue.Count > 0)
            {
                Object o = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                if (!o.destroyed) DestroyNow(o);
            }
            Input.EndFrame();
            if (pendingScene != null)
            {
                foreach (GameObject go in objects.ToList()) if (go.transform.parent == null) DestroyNow(go);
                objects.Clear();
                SceneName = pendingScene;
                pendingScene = null;
            }
        }

        /// <summary>
        /// No OnDisable is sent before OnDestroy; Unity calls OnDisable first on enabled scripts.
        /// </summary>
        static void DestroyNow(Object o)
        {
            if (o is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToList()) DestroyNow(c);
                go.destroyed = true;
                objects.Remove(go);
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            }
            else if (o is Component c)
            {
                if (c is MonoBehaviour m)
                {
                    m.StopAllCoroutines();
                    m.CancelInvoke();
                    if (m.awoken) Call(m, "OnDestroy");
                }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
        }

        /// <summary>
        /// Only the name changes at the end of the frame and no objects of the named scene are
        /// created; Unity builds that scene's contents.
        /// </summary>
        internal static void LoadScene(string name) { pendingScene = name; }

        /// <summary>Instantiate: an active copy of every object and component, references into the
        /// original's own hierarchy pointing at the copy.</summary>
        internal static GameObject Clone(GameObject original)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            List<GameObject> made = new List<GameObject>();
            GameObject copy = CopyTree(original, null, map, made);
            foreach (Component c in made.SelectMany(g => g.components))
                if (!(c is Transform)) CopyFields(c, map);
            copy.transform.position = original.transform.position;
            copy.transform.rotation = original.transform.rotation;
            foreach (GameObject g in made)
                foreach (Component c in g.components.ToList()) Added(c);
            return copy;
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<GameObject> made)
        {
            GameObject go = new GameObject(src.name + (parent == null ? "(Clone)" : ""));
            made.Add(go);
            go.layer = src.layer;
            go.tag = src.tag;
            // The root copy is always active; a Unity clone keeps the original's active state.
            go.activeSelfField = parent == null || src.activeSelfField;
            map[src] = go;
            map[src.transform] = go.transform;
            if (parent != null) go.transform.SetParent(parent, false);
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            foreach (Component c in src.components)
            {
                if (c is Transform) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.gameObject = go;
                go.components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in src.transform.children) CopyTree(child.gameObject, go.transform, map, made);
            return go;
        }

        static void CopyFields(Component target, Dictionary<Object, Object> map)
        {
            Component source = (Component)map.First(kv => ReferenceEquals(kv.Value, target)).Key;
            bool engine = target.GetType().Assembly == typeof(Host).Assembly;
            for (Type t = target.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!engine && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    if (f.IsInitOnly) continue;
                    f.SetValue(target, Remap(f.GetValue(source), map));
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object n) ? n : o;
            if (value is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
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
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; private set; }
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        public static float realtimeSinceStartup { get; private set; }
        internal static float fixedAccumulator;

        internal static void Reset()
        {
            time = 0f;
            realtimeSinceStartup = 0f;
            deltaTime = 0f;
            timeScale = 1f;
            fixedAccumulator = 0f;
        }

        internal static void BeginFrame(float dt)
        {
            time += dt * timeScale;
            realtimeSinceStartup += dt;
            fixedAccumulator += dt * timeScale;
        }
    }

    public enum KeyCode { None, E, F, Escape, LeftShift, Mouse0, Mouse1 }

    public static class Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>();
        static HashSet<string> names;

        internal static void Reset()
        {
            axes.Clear();
            held.Clear();
            down.Clear();
        }

        internal static void Press(string key)
        {
            if (held.Add(key)) down.Add(key);
        }

        internal static void Release(string key) { held.Remove(key); }

        internal static void EndFrame() { down.Clear(); }

        static void Check(string name)
        {
            if (names == null) names = new HashSet<string>(ProjectSettings.List("InputManager.asset", "m_Name"));
            if (!names.Contains(name)) throw new UnityException("Input Axis " + name + " is not setup.");
        }

        public static bool GetKey(KeyCode key) { return held.Contains(key.ToString()); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key.ToString()); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
        /// <summary>
        /// Returns the value set through Host.SetAxis at once and unchanged; Unity's keyboard axes
        /// ramp toward their target according to the axis's sensitivity and gravity.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            Check(axisName);
            return axes.TryGetValue(axisName, out float v) ? v : 0f;
        }
        public static bool GetButton(string buttonName) { Check(buttonName); return held.Contains(buttonName); }
        public static bool GetButtonDown(string buttonName) { Check(buttonName); return down.Contains(buttonName); }
    }

    /// <summary>Reads names from the project's own ProjectSettings files.</summary>
    static class ProjectSettings
    {
        internal static string Find(string file)
        {
            foreach (string start in new[] { AppContext.BaseDirectory, System.IO.Directory.GetCurrentDirectory() })
            {
                for (string dir = start; dir != null; dir = System.IO.Path.GetDirectoryName(dir))
                {
                    string path = System.IO.Path.Combine(dir, "ProjectSettings", file);
                    if (System.IO.File.Exists(path)) return path;
                }
            }
            throw new UnityException("ProjectSettings/" + file + " not found");
        }

        /// <summary>The values of "key:" lines, or with key null the "- item" lines of the named list.</summary>
        internal static List<string> List(string file, string key, string list = null)
        {
            List<string> result = new List<string>();
            bool inList = false;
            foreach (string raw in System.IO.File.ReadAllLines(Find(file)))
            {
                string line = raw.Trim();
                if (key != null && line.StartsWith(key + ":")) result.Add(line.Substring(key.Length + 1).Trim());
                if (list == null) continue;
                if (line == list + ":") { inList = true; continue; }
                if (inList && line.StartsWith("-")) result.Add(line.Substring(1).Trim());
                else if (inList) inList = false;
            }
            return result;
        }
    }

    public static class LayerMask
    {
        static List<string> layers;

        public static int NameToLayer(string layerName)
        {
            if (layers == null) layers = ProjectSettings.List("TagManager.asset", null, "layers");
            return layers.IndexOf(layerName);
        }

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string n in layerNames)
            {
                int l = NameToLayer(n);
                if (l >= 0) mask |= 1 << l;
            }
            return mask;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        /// <summary>
        /// Draws nothing; Unity draws the line in the Scene view for the given duration.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
    }

    public static class Application
    {
        /// <summary>
        /// Only records the request; Unity closes the player.
        /// </summary>
        public static void Quit() { Host.QuitRequested = true; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>At the end of the frame the scene's objects are unloaded and the named scene becomes active.</summary>
        public static void LoadScene(string sceneName) { Host.LoadScene(sceneName); }
    }
}

// src/ names these two only in using lines; a namespace exists for another assembly only
// through a type, so each holds an empty internal one.
namespace UnityStandardAssets.Effects { class Namespace { } }
namespace UnityStandardAssets.Cameras { class Namespace { } }
