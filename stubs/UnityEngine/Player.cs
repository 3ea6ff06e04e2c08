// Stand-in for the Unity engine (UnityEngine.dll): the player loop, the clock, a text screen and a person's input
// (click, type, drag) by object path. The stand-in's own API, used by the start and the tests. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;

namespace UnityEngine
{
    public static class Player
    {
        /// <summary>
        /// Every frame advances the clock by exactly this amount, whereas Unity's frame time varies
        /// from frame to frame.
        /// </summary>
        public const float DeltaTime = 0.1f;
        /// <summary>RunUntilIdle keeps running (clock stopped, 2 ms real sleeps) while any of these returns true.</summary>
        public static List<Func<bool>> Busy = new List<Func<bool>>();
        /// <summary>Exceptions thrown by game code the engine called (logged as "[error] ..."), as Unity logs and goes on.</summary>
        public static List<Exception> Errors = new List<Exception>();
        /// <summary>Called after each frame (the start watches the screen with it).</summary>
        public static Action AfterFrame;

        internal static readonly List<Transform> roots = new List<Transform>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static double clock;
        internal static int frame;
        internal static bool inEndOfFrame;

        internal class Invocation
        {
            internal MonoBehaviour target; internal string method; internal double due; internal float repeat;
            internal Invocation(MonoBehaviour t, string m, float time, float repeat) { target = t; method = m; due = clock + time; this.repeat = repeat; }
        }

        // ---------- loop ----------

        public static void Run(float seconds) { for (int i = (int)Math.Round(seconds / DeltaTime); i > 0; i--) Step(true); }

        /// <summary>Runs frames until nothing is pending (see Pending), at most maxSeconds of game time and 10 s of real time.</summary>
        public static void RunUntilIdle(float maxSeconds = 5f)
        {
            var real = Stopwatch.StartNew();
            double start = clock;
            bool first = true;
            while (real.Elapsed.TotalSeconds < 10)
            {
                if (Busy.ToArray().Any(IsBusy)) { Thread.Sleep(2); Step(false); continue; }
                if ((!first && !Pending()) || clock - start >= maxSeconds - 1e-4) return;
                Step(true);
                first = false;
            }
            Debug.Log("RunUntilIdle: gave up after 10 s real time");
        }

        static bool IsBusy(Func<bool> f) { try { return f(); } catch (Exception e) { Report(e, "Busy"); return false; } }

        /// <summary>Drops every object and all scheduled work, Busy and Errors; clock to 0.</summary>
        public static void Reset()
        {
            foreach (var r in roots.ToArray()) Kill(r.gameObject);
            roots.Clear(); destroyQueue.Clear(); coroutines.Clear(); invokes.Clear(); Busy.Clear(); Errors.Clear();
            clock = 0; frame = 0;
            // Random restarts from a fixed seed here, so runs repeat. Unity seeds its generator
            // differently on each launch.
            Random.rng = new System.Random(1);
        }

        static bool Pending()
        {
            if (destroyQueue.Count > 0 || Behaviours().Any(b => b.awoken && b.enabled && !b.started)) return true;
            if (invokes.Any(i => i.repeat < 0 && i.target != null)) return true;
            return coroutines.Any(c => !c.done && c.owner.gameObject.activeInHierarchy && c.waitFor == null && c.resumeTime - clock <= 1.0);
        }

        static void Step(bool advance)
        {
            foreach (var r in roots.ToArray()) if (r.gameObject.activeInHierarchy) Wake(r.gameObject);
            var list = Behaviours();
            foreach (var b in list)
                if (b.awoken && b.enabled && !b.started && b.gameObject.activeInHierarchy) { b.started = true; Message(b, "Start"); }
            // Only Update is sent each frame. Unity also sends FixedUpdate and LateUpdate, which
            // no behaviour receives here.
            foreach (var b in list)
                if (b.started && b.enabled && b.gameObject.activeInHierarchy) Message(b, "Update");
            RunCoroutines(false);
            foreach (var i in invokes.OrderBy(i => i.due).ToArray())
            {
                if (!invokes.Contains(i) || i.due > clock + 1e-4) continue;
                if (i.target == null) { invokes.Remove(i); continue; }
                if (i.repeat < 0) invokes.Remove(i); else i.due += Math.Max(i.repeat, DeltaTime);
                var m = FindMethod(i.target.GetType(), i.method, 0);
                if (m == null) Debug.Log("Invoke: no method " + i.method + " on " + i.target.GetType().Name);
                else Call(i.target, m, null);
            }
            inEndOfFrame = true;
            RunCoroutines(true);
            inEndOfFrame = false;
            while (destroyQueue.Count > 0)
            {
                var o = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                if (o.destroyed) continue;
                // Only OnDestroy is sent, with no OnDisable before it as Unity sends to an enabled
                // behaviour on an active object. A Transform falls to the last branch and is just
                // marked destroyed, whereas Unity refuses to destroy a Transform and logs an
                // error.
                if (o is GameObject g) { Detach(g.transform); Kill(g); }
                else if (o is Component c && !(c is Transform))
                {
                    if (c is MonoBehaviour b && b.awoken) Message(b, "OnDestroy");
                    c.destroyed = true; c.gameObject.components.Remove(c);
                }
                else o.destroyed = true;
            }
            invokes.RemoveAll(i => i.target == null);
            coroutines.RemoveAll(c => c.done);
            frame++;
            if (advance) clock = Math.Round(clock + DeltaTime, 4);
            AfterFrame?.Invoke();
        }

        static void RunCoroutines(bool eof)
        {
            foreach (var c in coroutines.ToArray())
            {
                if (c.done) continue;
                if (c.owner == null || !c.owner.gameObject.activeInHierarchy) { c.done = true; continue; }
                if (c.Due(eof)) c.Step();
            }
        }

        static void Detach(Transform t)
        {
            if (t.parentField != null) t.parentField.children.Remove(t);
            t.parentField = null;
            roots.Remove(t);
        }

        /// <summary>OnDestroy on the subtree's awoken behaviours, then everything in it counts as destroyed.</summary>
        static void Kill(GameObject g)
        {
            var all = new List<GameObject>();
            Collect(g, all);
            // As with single components, Unity would send OnDisable to enabled behaviours of an
            // active subtree before OnDestroy; this stub sends only OnDestroy.
            foreach (var o in all)
                foreach (var c in o.components.ToArray())
                    if (c is MonoBehaviour b && b.awoken && !b.destroyed) Message(b, "OnDestroy");
            foreach (var o in all)
            {
                o.destroyed = true;
                o.transform.isRoot = false;
                foreach (var c in o.components) c.destroyed = true;
            }
        }

        static void Collect(GameObject g, List<GameObject> all)
        {
            all.Add(g);
            foreach (var ch in g.transform.children) Collect(ch.gameObject, all);
        }

        /// <summary>Calls Awake once on each behaviour of the active subtree.</summary>
        internal static void Wake(GameObject g)
        {
            if (!g.activeSelf || g.destroyed) return;
            foreach (var c in g.components.ToArray())
                if (c is MonoBehaviour b && !b.awoken && !b.destroyed) { b.awoken = true; Message(b, "Awake"); }
            foreach (var ch in g.transform.children.ToArray()) Wake(ch.gameObject);
        }

        static List<MonoBehaviour> Behaviours()
        {
            return SceneObjects(true).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => !b.destroyed).ToList();
        }

        /// <summary>Scene objects in hierarchy order (only active-in-hierarchy ones when activeOnly).</summary>
        internal static IEnumerable<GameObject> SceneObjects(bool activeOnly)
        {
            var stack = new Stack<Transform>(roots.AsEnumerable().Reverse());
            while (stack.Count > 0)
            {
                var t = stack.Pop();
                if (t.gameObject.destroyed || (activeOnly && !t.gameObject.activeSelf)) continue;
                yield return t.gameObject;
                for (int i = t.children.Count - 1; i >= 0; i--) stack.Push(t.children[i]);
            }
        }

        // ---------- reflection ----------

        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        /// <summary>Instance method of any access level, most derived first; params = 0 or 1, or -1 for either.</summary>
        internal static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            var key = (type, name, parameters);
            lock (methods)
            {
                if (methods.TryGetValue(key, out var found)) return found;
                MethodInfo m = null;
                for (var t = type; t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && !x.IsGenericMethodDefinition &&
                            (parameters < 0 ? x.GetParameters().Length <= 1 : x.GetParameters().Length == parameters));
                return methods[key] = m;
            }
        }

        static void Message(MonoBehaviour b, string name)
        {
            var m = FindMethod(b.GetType(), name, 0);
            // A message method declared as IEnumerator, such as Start, is only called here, so the
            // iterator it returns is dropped and its body never runs. Unity runs such a Start as a
            // coroutine.
            if (m != null) Call(b, m, null);
        }

        /// <summary>Calls game code; an exception is logged and kept in Errors, as Unity does.</summary>
        internal static object Call(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Report(e.InnerException, target.GetType().Name + "." + m.Name); }
            catch (ArgumentException e) { Report(e, target.GetType().Name + "." + m.Name); }
            return null;
        }

        internal static void Report(Exception e, string where)
        {
            Errors.Add(e);
            var at = (e.StackTrace ?? "").Split('\n').FirstOrDefault(l => l.Contains(" at ")) ?? "";
            Console.WriteLine("[error] " + where + ": " + e.GetType().Name + ": " + e.Message + " " + at.Trim());
        }

        /// <summary>A Component type by class name (global namespace or UnityEngine) in any loaded assembly.</summary>
        internal static Type TypeByName(string name)
        {
            lock (types)
            {
                if (types.TryGetValue(name, out var t)) return t;
                foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
                {
                    t = a.GetType(name, false) ?? a.GetType("UnityEngine." + name, false);
                    if (t != null && typeof(Component).IsAssignableFrom(t)) return types[name] = t;
                }
                return null;
            }
        }

        // ---------- paths, screen, input ----------

        static string Segment(Transform t, IList<Transform> siblings)
        {
            int k = 0;
            foreach (var s in siblings) { if (s == t) break; if (s.name == t.name) k++; }
            return k == 0 ? t.name : t.name + "#" + k;
        }

        public static string PathOf(GameObject g)
        {
            var t = g.transform;
            var s = Segment(t, t.parent != null ? t.parent.children : (IList<Transform>)roots);
            return t.parent != null ? PathOf(t.parent.gameObject) + "/" + s : s;
        }

        /// <summary>Scene object (active or not) by path "Root/Child/name#k" (#k = the k-th later sibling of that name).</summary>
        public static GameObject FindPath(string path)
        {
            IList<Transform> level = roots;
            Transform t = null;
            foreach (var part in path.Split('/'))
            {
                string name = part; int k = 0, hash = part.LastIndexOf('#');
                if (hash > 0 && int.TryParse(part.Substring(hash + 1), out k)) name = part.Substring(0, hash); else k = 0;
                t = level.Where(c => c.name == name && !c.gameObject.destroyed).Skip(k).FirstOrDefault();
                if (t == null) return null;
                level = t.children;
            }
            return t == null ? null : t.gameObject;
        }

        /// <summary>The text screen: one line per active object that shows something.</summary>
        public static string Dump()
        {
            var sb = new StringBuilder();
            foreach (var g in SceneObjects(true))
            {
                var line = string.Concat(g.components.Where(c => !c.destroyed).Select(c => c.ScreenText()).Where(s => s != null));
                if (Clickable(g)) line += Blocked(g) ? " [button off]" : " [button]";
                if (line.Length > 0) sb.Append(PathOf(g)).Append(line).Append('\n');
            }
            return sb.ToString();
        }

        static bool Clickable(GameObject g) { return g.GetComponent("MVCEventTrigger") != null || g.GetComponent("UIButton") != null; }
        static bool Blocked(GameObject g)
        {
            var col = g.GetComponent<Collider>();
            var btn = g.GetComponent("UIButton") as Behaviour;
            return (col != null && !col.enabled) || (btn != null && !btn.enabled);
        }

        static string Check(string path, out GameObject g)
        {
            g = FindPath(path);
            if (g == null) return "not found: " + path;
            return g.activeInHierarchy ? null : "not active: " + path;
        }

        /// <summary>Sends OnClick to the object's components, as NGUI's camera does for a click.</summary>
        public static string Click(string path)
        {
            var err = Check(path, out var g);
            if (err != null) return err;
            if (Blocked(g)) return "not clickable: " + path;
            g.SendMessage("OnClick");
            return "clicked " + path;
        }

        /// <summary>Sets UIInput.value.</summary>
        public static string Type(string path, string text)
        {
            var err = Check(path, out var g);
            if (err != null) return err;
            var input = g.GetComponent("UIInput");
            if (input == null) return "no input: " + path;
            input.GetType().GetProperty("value").SetValue(input, text);
            return "typed " + path;
        }

        /// <summary>OnDragDropStart on the UIDragDropItem of `from`, then OnDragDropRelease(to).</summary>
        public static string Drag(string fromPath, string toPath)
        {
            var err = Check(fromPath, out var from) ?? Check(toPath, out var to);
            if (err != null) return err;
            to = FindPath(toPath);
            var item = from.GetComponent("UIDragDropItem");
            if (item == null) return "not draggable: " + fromPath;
            var start = FindMethod(item.GetType(), "OnDragDropStart", 0);
            var release = FindMethod(item.GetType(), "OnDragDropRelease", 1);
            Call(item, start, null);
            Call(item, release, new object[] { to });
            return "dragged " + fromPath + " to " + toPath;
        }
    }
}
