// Stand-in for the Unity engine (UnityEngine.dll): Object.Instantiate (clone of a hierarchy). Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    static class Cloner
    {
        internal static bool IsStandIn(Type t) { var n = t.Assembly.GetName().Name; return n == "UnityEngine" || n == "NGUI"; }

        internal static Object Instantiate(Object original)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            // A Texture or any other Object that is neither a GameObject nor a Component fails
            // this cast, whereas Unity can clone any Object.
            var srcRoot = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var root = CloneTree(srcRoot, map);
            root.name = srcRoot.name + "(Clone)";
            foreach (var kv in map)
                if (kv.Key is Component c && !(c is Transform)) CopyFields(c, (Component)kv.Value, map);
            root.transform.parent = null;   // scene root; Awake runs here when active
            return (Object)map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
        {
            var g = new GameObject(src.name, false) { tag = src.tag };
            g.activeSelfField = src.activeSelfField;
            map[src] = g;
            map[src.transform] = g.transform;
            g.transform.localPosition = src.transform.localPosition;
            g.transform.localScale = src.transform.localScale;
            foreach (var c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.go = g;
                g.components.Add(n);
                map[c] = n;
            }
            foreach (var ch in src.transform.children)
            {
                var cg = CloneTree(ch.go, map);
                cg.transform.parentField = g.transform;
                g.transform.children.Add(cg.transform);
            }
            return g;
        }

        /// <summary>Stand-in types: all fields; game types: public fields of kinds Unity serialises.</summary>
        static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
        {
            if (src is Behaviour b) ((Behaviour)dst).enabled = b.enabled;
            for (var t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                bool standIn = IsStandIn(t);
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Game types get only their public fields of the kinds above. Unity also
                    // copies private fields marked SerializeField and fields of Serializable
                    // classes and structs, and it skips public fields marked NonSerialized; this
                    // stub does none of these.
                    if ((!standIn && (!f.IsPublic || !Serialised(f.FieldType)))) continue;
                    f.SetValue(dst, Map(f.GetValue(src), map));
                }
            }
        }

        static bool Serialised(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsValueType) return IsStandIn(t);
            if (t.IsArray) return t.GetArrayRank() == 1 && Serialised(t.GetElementType());
            return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && Serialised(t.GetGenericArguments()[0]);
        }

        static object Map(object v, Dictionary<object, object> map)
        {
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : v;
            if (v is Array a && a.Rank == 1)
            {
                var n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) n.SetValue(Map(a.GetValue(i), map), i);
                return n;
            }
            if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                var n = (IList)Activator.CreateInstance(v.GetType());
                foreach (var x in l) n.Add(Map(x, map));
                return n;
            }
            return v;
        }
    }
}
