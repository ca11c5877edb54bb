// Stand-in for the Unity engine's core: objects, hierarchy, components, messages, coroutines, frames, scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public partial class Object
    {
        static int nextId;
        readonly int id = ++nextId;
        string objName;
        internal bool destroyed;
        public virtual string name { get => objName; set => objName = value; }
        public override string ToString() => name + " (" + GetType().Name + ")";

        static bool Dead(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object u ? this == u : o == null && destroyed;
        public override int GetHashCode() => id;
        public static implicit operator bool(Object o) => !Dead(o);

        public static void Destroy(Object o) { if (!Dead(o)) Engine.Later(() => Engine.DestroyNow(o)); }

        public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original, null);
        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
        public static Object FindObjectOfType(Type t) =>
            Engine.SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(c => t.IsInstanceOfType(c));
    }

    public class ScriptableObject : Object { }

    public partial class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, isAsset;
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name) : this(name, true) { }
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            isAsset = !inScene;
            // Every object gets a RectTransform as its first component, where a new GameObject in
            // Unity gets a plain Transform. transform and CopyTree rely on it sitting at index 0.
            var t = new RectTransform();
            t.go = this;
            components.Add(t);
            if (inScene) Engine.roots.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && !isAsset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool before = activeInHierarchy;
            active = value;
            if (before != activeInHierarchy) Engine.ActivationChanged(this, !before);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            c.name = name;
            components.Add(c);
            if (activeInHierarchy) Engine.Awaken(c);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type t)
        {
            var c = components.FirstOrDefault(x => t.IsInstanceOfType(x));
            // A missing engine component is added and returned instead of the null Unity gives,
            // but a missing script type still gives null.
            if (c == null && Engine.IsEngineType(t)) c = AddComponent(t);
            return c;
        }
        public T GetComponentInChildren<T>() => transform.GetComponentInChildren<T>();

        public static GameObject Find(string name)
        {
            var parts = name.Trim('/').Split('/');
            // A path is matched from a root first, then from any active object of that name. A
            // name found nowhere makes a new object, where Unity returns null.
            var root = Engine.SceneObjects().FirstOrDefault(g => g.name == parts[0] && g.activeInHierarchy && g.transform.parent == null)
                ?? Engine.SceneObjects().FirstOrDefault(g => g.name == parts[0] && g.activeInHierarchy)
                ?? new GameObject(parts[0]);
            return parts.Length == 1 ? root : root.transform.Find(string.Join("/", parts.Skip(1))).gameObject;
        }
    }

    public partial class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public override string name { get => go == null ? base.name : go.name; set { if (go == null) base.name = value; else go.name = value; } }
        public T GetComponent<T>() => go.GetComponent<T>();
        public T GetComponentInChildren<T>() => transform.FindInChildren<T>();
    }

    public class Behaviour : Component
    {
        bool on = true;
        public bool enabled
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                if (this is MonoBehaviour m && go.activeInHierarchy && m.awoken) Engine.Send(m, value ? "OnEnable" : "OnDisable");
            }
        }
        public bool isActiveAndEnabled => on && go.activeInHierarchy;
    }

    public partial class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentT;

        public Transform parent { get => parentT; set => SetParent(value); }
        public int childCount => children.Count;

        /// <summary>
        /// An index past the last child makes blank children, named by their index, up to that
        /// index, where Unity throws. Only a negative index throws here.
        /// </summary>
        public Transform GetChild(int index)
        {
            if (index < 0) throw new UnityException("Transform child out of bounds");
            while (children.Count <= index) new GameObject("" + children.Count).transform.SetParent(this, false);
            return children[index];
        }

        /// <summary>
        /// Each missing part of the path is made as a new child, so this never returns null, unlike
        /// Unity.
        /// </summary>
        public Transform Find(string n)
        {
            var t = this;
            foreach (var part in n.Split('/'))
                t = t.children.FirstOrDefault(c => c.name == part) ?? t.MakeChild(part);
            return t;
        }
        Transform MakeChild(string n) { var t = new GameObject(n).transform; t.SetParent(this, false); return t; }

        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parentT) return;
            var world = position;
            bool before = go.activeInHierarchy;
            if (parentT != null) parentT.children.Remove(this); else Engine.roots.Remove(go);
            parentT = p;
            if (p != null) { p.children.Add(this); if (!go.isAsset && p.go.isAsset) go.isAsset = true; }
            else if (!go.isAsset) Engine.roots.Add(go);
            if (worldPositionStays) position = world;
            if (before != go.activeInHierarchy) Engine.ActivationChanged(go, !before);
        }
        public void DetachChildren() { foreach (var c in children.ToArray()) c.SetParent(null); }
        public int GetSiblingIndex() => parentT == null ? Engine.roots.IndexOf(go) : parentT.children.IndexOf(this);
        public void SetSiblingIndex(int i)
        {
            var list = parentT == null ? null : parentT.children;
            // A root object's order is left as it is, while Unity reorders root objects too.
            if (list == null) return;
            list.Remove(this);
            list.Insert(Math.Max(0, Math.Min(i, list.Count)), this);
        }
        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        internal IEnumerable<Transform> Walk() => new[] { this }.Concat(children.ToList().SelectMany(c => c.Walk()));
        internal T FindInChildren<T>()
        {
            foreach (var t in Walk())
            {
                if (t != this && !t.go.activeInHierarchy) continue;
                var c = t.go.components.OfType<T>().FirstOrDefault();
                if (c != null) return c;
            }
            // A blank scene: an engine component asked for is made on the object itself.
            return Engine.IsEngineType(typeof(T)) ? (T)(object)go.AddComponent(typeof(T)) : default;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal readonly List<Coroutine> routines = new List<Coroutine>();
        internal readonly List<Engine.Timer> invokes = new List<Engine.Timer>();

        public static void print(object message) => Debug.Log(message);

        /// <summary>
        /// A routine starts even on an inactive object, where Unity refuses with an error. As in
        /// Unity, its first step runs before this returns.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine(this, routine);
            routines.Add(c);
            c.Step();
            return c;
        }
        public void StopAllCoroutines() { foreach (var c in routines.ToList()) c.Stop(); }

        public void Invoke(string method, float time) => invokes.Add(Engine.At(Time.time + time, () => Engine.Send(this, method), this, method));
        public void CancelInvoke() { foreach (var t in invokes) t.cancelled = true; invokes.Clear(); }
    }

    public class YieldInstruction { }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }
    public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }

    public sealed class Coroutine : YieldInstruction
    {
        readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal readonly string method;
        Func<bool> waiting;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator e)
        {
            this.owner = owner;
            stack.Push(e);
            method = e.GetType().Name.Split('>')[0].TrimStart('<');
        }
        internal bool Runs(IEnumerator e) => stack.Contains(e);
        internal void Stop() { done = true; owner.routines.Remove(this); }

        // Runs the routine until it yields something that makes it wait.
        internal void Step()
        {
            while (!done)
            {
                if (waiting != null) { if (waiting()) return; waiting = null; }
                if (stack.Count == 0) { Stop(); return; }
                bool more;
                try { more = stack.Peek().MoveNext(); }
                catch (Exception ex) { Stop(); Debug.LogException(ex); return; }
                if (!more) { stack.Pop(); continue; }
                var y = stack.Peek().Current;
                switch (y)
                {
                    case null: waiting = Engine.NextFrame(); return;
                    case WaitForSeconds w: { var due = Time.time + w.seconds; waiting = () => Time.time < due - 1e-5f; return; }
                    case Coroutine c: waiting = () => !c.done; break;
                    case AsyncOperation a: waiting = () => !a.isDone; break;
                    case IEnumerator e: stack.Push(e); break;
                    default: waiting = Engine.NextFrame(); return;
                }
            }
        }
    }

    // The frame loop, the scene's objects and the messages Unity sends.
    public static class Engine
    {
        public const float Step = 0.02f;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Timer> timers = new List<Timer>();
        static readonly List<Action> later = new List<Action>();
        static readonly HashSet<MonoBehaviour> toStart = new HashSet<MonoBehaviour>();
        internal static int frame;
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        /// <summary>Scene table: builds the root objects of each scene by name (the player fills it).</summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        /// <summary>Assets the scripts load with Resources.Load, by path (the player fills it).</summary>
        public static readonly Dictionary<string, Func<Object>> Assets = new Dictionary<string, Func<Object>>();
        /// <summary>How many blank placeholders a serialized list or array gets.</summary>
        public const int ListSize = 64;

        internal class Timer { internal float due; internal Action run; internal bool cancelled; internal MonoBehaviour owner; internal string method; }

        internal static Timer At(float due, Action run, MonoBehaviour owner = null, string method = null)
        {
            var t = new Timer { due = due, run = run, owner = owner, method = method };
            timers.Add(t);
            return t;
        }
        internal static void Later(Action a) => later.Add(a);
        internal static Func<bool> NextFrame() { int f = frame; return () => frame == f; }

        public static IEnumerable<GameObject> SceneObjects() => roots.ToList().SelectMany(r => r.transform.Walk()).Select(t => t.gameObject).Where(g => !g.destroyed);
        internal static IEnumerable<MonoBehaviour> Scripts() => SceneObjects().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        internal static bool IsEngineType(Type t) => t.Assembly == typeof(Engine).Assembly && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract;

        internal static GameObject GameObjectOf(Object o) => o is GameObject g ? g : ((Component)o).gameObject;

        // The method a message reaches: the overload taking the message's arguments, or none.
        static MethodInfo Method(Type t, string name, int argc)
        {
            if (methods.TryGetValue((t, name, argc), out var m)) return m;
            for (var k = t; k != null && m == null; k = k.BaseType)
                m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == name && (x.GetParameters().Length == argc || x.GetParameters().Length == 0))
                    .OrderBy(x => x.GetParameters().Length == argc ? 0 : 1).FirstOrDefault();
            return methods[(t, name, argc)] = m;
        }

        /// <summary>Sends a Unity message to a script; a coroutine-returning message is started.</summary>
        public static void Send(MonoBehaviour m, string name, params object[] args)
        {
            var mi = Method(m.GetType(), name, args.Length);
            if (mi == null) return;
            try
            {
                var r = mi.Invoke(m, mi.GetParameters().Length == 0 ? null : args);
                if (r is IEnumerator e) m.StartCoroutine(e);
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
        }

        internal static void Awaken(Component c)
        {
            if (!(c is MonoBehaviour m) || m.awoken) return;
            m.awoken = true;
            Send(m, "Awake");
            if (m.enabled && !m.destroyed) Send(m, "OnEnable");
            toStart.Add(m);
        }

        internal static void ActivationChanged(GameObject g, bool nowActive)
        {
            foreach (var t in g.transform.Walk())
            {
                if (t.gameObject != g && !t.gameObject.active) continue;
                foreach (var m in t.gameObject.components.OfType<MonoBehaviour>().ToList())
                {
                    if (nowActive) { if (!m.awoken) Awaken(m); else if (m.enabled) Send(m, "OnEnable"); }
                    else if (m.awoken) { m.StopAllCoroutines(); if (m.enabled) Send(m, "OnDisable"); }
                }
            }
        }

        internal static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject g)
            {
                foreach (var t in g.transform.Walk().Reverse().ToList())
                {
                    foreach (var m in t.gameObject.components.OfType<MonoBehaviour>().ToList()) DestroyScript(m);
                    t.gameObject.destroyed = true;
                    foreach (var c in t.gameObject.components) c.destroyed = true;
                }
                if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform); else roots.Remove(g);
            }
            else if (o is Transform t) DestroyNow(t.gameObject);
            else if (o is Component c)
            {
                if (c is MonoBehaviour m) DestroyScript(m);
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
        }
        static void DestroyScript(MonoBehaviour m)
        {
            m.StopAllCoroutines();
            m.CancelInvoke();
            if (m.awoken && m.go.activeInHierarchy && m.enabled) Send(m, "OnDisable");
            if (m.awoken) Send(m, "OnDestroy");
            m.destroyed = true;
        }

        /// <summary>Runs one frame: Start, Update, coroutines, Invoke, LateUpdate, then a scene switch.</summary>
        public static void Frame()
        {
            foreach (var m in toStart.ToList())
            {
                if (m.destroyed || !m.enabled || !m.go.activeInHierarchy) continue;
                toStart.Remove(m);
                m.started = true;
                Send(m, "OnApplicationPause", false);
                Send(m, "Start");
            }
            foreach (var m in Scripts()) if (m.started && m.enabled && !m.destroyed && m.go.activeInHierarchy) Send(m, "Update");
            frame++;
            foreach (var m in Scripts()) foreach (var c in m.routines.ToList()) c.Step();
            // Time moves by a fixed Step per frame, 0.02 seconds, where Unity follows the real
            // time elapsed. WaitForSeconds and Invoke count in these steps.
            Time.time += Step;
            Time.frameCount++;
            foreach (var t in timers.Where(t => t.due <= Time.time + 1e-5f).OrderBy(t => t.due).ToList())
            {
                timers.Remove(t);
                if (t.cancelled || (t.owner != null && t.owner.destroyed)) continue;
                t.owner?.invokes.Remove(t);
                t.run();
            }
            foreach (var m in Scripts()) if (m.started && m.enabled && !m.destroyed && m.go.activeInHierarchy) Send(m, "LateUpdate");
            foreach (var a in later.ToList()) { later.Remove(a); a(); }
            SceneManager.Switch();
        }

        /// <summary>Sends a message to every script of the scene (pause, quit, focus).</summary>
        public static void Broadcast(string message, params object[] args)
        {
            foreach (var m in Scripts()) if (m.awoken && !m.destroyed) Send(m, message, args);
        }

        internal static void Unload()
        {
            foreach (var r in roots.ToList()) DestroyNow(r);
            toStart.RemoveWhere(m => m.destroyed);
        }

        /// <summary>Places a script on an object as a scene or prefab does: serialized fields are wired.</summary>
        public static T Place<T>(GameObject g) where T : Component => (T)Place(g, typeof(T));
        public static Component Place(GameObject g, Type t)
        {
            bool was = g.active;
            g.active = false;
            var c = g.AddComponent(t);
            Wire(c);
            g.active = was;
            if (g.activeInHierarchy) Awaken(c);
            return c;
        }

        /// <summary>Makes a blank asset or object of a type, with its serialized fields filled.</summary>
        internal static Object Blank(Type t, string name)
        {
            if (t == typeof(GameObject) || t == typeof(Object)) return new GameObject(name, false);
            if (typeof(Component).IsAssignableFrom(t)) return new GameObject(name, false).AddComponent(t);
            var o = (Object)Activator.CreateInstance(t, true);
            o.name = name;
            Wire(o);
            return o;
        }

        static readonly Dictionary<Type, FieldInfo[]> serialized = new Dictionary<Type, FieldInfo[]>();
        static FieldInfo[] Serialized(Type t)
        {
            if (serialized.TryGetValue(t, out var f)) return f;
            var list = new List<FieldInfo>();
            for (var k = t; k != null && k.Assembly != typeof(Engine).Assembly; k = k.BaseType)
                list.AddRange(k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => (x.IsPublic || x.IsDefined(typeof(SerializeField))) && !x.IsDefined(typeof(NonSerializedAttribute)) && !x.IsInitOnly));
            return serialized[t] = list.ToArray();
        }

        // Fills what the inspector would: scripts from the scene, the scene's named objects, blanks for the rest.
        internal static void Wire(Object o)
        {
            var names = SceneObjects().Where(g => g.transform.parent == null).ToList();
            // A prefab's blanks carry its name, so two prefabs' blanks are told apart.
            var prefix = o is Component k && k.gameObject.isAsset ? k.name + "." : "";
            foreach (var f in Serialized(o.GetType()))
            {
                var ft = f.FieldType;
                // An inspector list replaces the script's empty initializer.
                bool emptyList = f.GetValue(o) is ICollection col && col.Count == 0 && typeof(Object).IsAssignableFrom(ft.IsArray ? ft.GetElementType() : ft.GenericTypeArguments.FirstOrDefault() ?? typeof(int));
                if (f.GetValue(o) is object v && !(v is Object u && !u) && !emptyList) continue;
                object value = null;
                // An unassigned reference gets a matching scene object or a new blank, and a
                // script type with none in the scene stays null. Unity leaves an unassigned field
                // null.
                if (typeof(Object).IsAssignableFrom(ft)) value = Reference(ft, f.Name, names, prefix);
                else if (ft == typeof(string)) value = "";
                else if (ft.IsArray)
                {
                    var et = ft.GetElementType();
                    // A serialized array of objects gets ListSize blanks named after the field and
                    // index, as does a list below, where Unity leaves an unassigned one empty.
                    var a = Array.CreateInstance(et, typeof(Object).IsAssignableFrom(et) ? ListSize : 0);
                    for (int i = 0; i < a.Length; i++) a.SetValue(Blank(et, f.Name + i), i);
                    value = a;
                }
                else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
                {
                    var et = ft.GetGenericArguments()[0];
                    var l = (IList)Activator.CreateInstance(ft);
                    if (typeof(Object).IsAssignableFrom(et)) for (int i = 0; i < ListSize; i++) l.Add(Blank(et, f.Name + i));
                    value = l;
                }
                if (value != null) f.SetValue(o, value);
            }
        }

        static Object Reference(Type ft, string field, List<GameObject> roots, string prefix)
        {
            string name = prefix + field;
            if (typeof(MonoBehaviour).IsAssignableFrom(ft) && !IsEngineType(ft))
                return SceneObjects().SelectMany(g => g.components).FirstOrDefault(c => ft.IsInstanceOfType(c));
            var named = roots.FirstOrDefault(g => g.name == field);
            if (named != null)
            {
                if (ft == typeof(GameObject)) return named;
                if (typeof(Component).IsAssignableFrom(ft)) return named.GetComponent(ft);
            }
            if (ft == typeof(GameObject)) return new GameObject(name);
            if (ft == typeof(Transform) || ft == typeof(RectTransform)) return new GameObject(name).transform;
            if (typeof(Component).IsAssignableFrom(ft)) return IsEngineType(ft) ? new GameObject(name).AddComponent(ft) : null;
            return Blank(ft, name);
        }

        // Instantiate: copies the object's hierarchy and its components' fields, references inside it remapped.
        internal static Object Clone(Object original, Transform parent)
        {
            var src = GameObjectOf(original);
            var map = new Dictionary<Object, Object>();
            var copy = CopyTree(src, map);
            foreach (var pair in map.ToList())
                if (pair.Key is Component && !(pair.Key is Transform))
                    CopyFields(pair.Key, pair.Value, map);
            copy.transform.SetParent(parent, false);
            if (parent == null && !roots.Contains(copy)) roots.Add(copy);
            foreach (var t in copy.transform.Walk()) t.gameObject.isAsset = false;
            if (copy.activeInHierarchy) ActivationChangedAll(copy);
            return map[original];
        }
        static void ActivationChangedAll(GameObject g)
        {
            foreach (var t in g.transform.Walk())
                if (t.gameObject.activeInHierarchy)
                    foreach (var c in t.gameObject.components.ToList()) Awaken(c);
        }
        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            // Only the root copy gets (Clone), and never twice, so copying a copy keeps its name,
            // while Unity appends (Clone) again.
            var g = new GameObject(src.name.EndsWith("(Clone)") || src.transform.parent != null ? src.name : src.name + "(Clone)", false)
                { active = src.active, tag = src.tag, layer = src.layer };
            map[src] = g;
            map[src.transform] = g.transform;
            ((RectTransform)g.transform).CopyFrom(src.transform);
            foreach (var c in src.components.Skip(1))
            {
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.go = g;
                g.components.Add(n);
                map[c] = n;
            }
            foreach (var ch in src.transform.children)
            {
                var cg = CopyTree(ch.gameObject, map);
                cg.transform.SetParent(g.transform, false);
            }
            return g;
        }
        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            for (var k = from.GetType(); k != null && k != typeof(Object); k = k.BaseType)
                foreach (var f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Every field is copied here, private and unserialized ones too, where Unity
                    // copies only serialized fields and leaves the rest at their initial values.
                    if (f.Name == "go" || f.Name == "awoken" || f.Name == "started" || f.FieldType == typeof(List<Coroutine>) || f.FieldType == typeof(List<Timer>) || f.IsInitOnly) continue;
                    var v = f.GetValue(from);
                    if (v is Object u && map.TryGetValue(u, out var m)) v = m;
                    // The value itself is assigned, so a list or array is shared by the original
                    // and the copy, while Unity gives the copy its own.
                    f.SetValue(to, v);
                }
        }

        /// <summary>Forgets every object, timer and scene: a fresh engine (for a new run of the player).</summary>
        public static void Reset()
        {
            foreach (var r in roots.ToList()) DestroyNow(r);
            roots.Clear(); timers.Clear(); later.Clear(); toStart.Clear();
            Time.time = 0; Time.frameCount = 0; frame = 0;
            SceneManager.Reset();
        }
    }

    public class UnityException : Exception { public UnityException(string m) : base(m) { } }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string h) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class CreateAssetMenuAttribute : Attribute { public string fileName, menuName; }
}
