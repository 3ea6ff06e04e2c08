// Stand-in for the Unity engine (UnityEngine.dll): Resources.Load of plain prefab files (Resources/<path>.json)
// and blank placeholder textures. Not Unity's code.
using System;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        public static Object Load(string path) { return Load(path, typeof(GameObject)); }

        /// <summary>Textures: a blank placeholder named by the path. Otherwise a fresh prefab asset (not in the scene), or null.</summary>
        public static Object Load(string path, Type type)
        {
            if (typeof(Texture).IsAssignableFrom(type)) return new Texture(path);
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            if (!File.Exists(file)) { Debug.Log("Resources.Load: no file " + file); return null; }
            if (Prefab.nesting > 6) { Debug.Log("Resources.Load: prefabs nest too deep at " + path); return null; }
            Prefab.nesting++;
            try
            {
                var go = new Prefab(path, file).Build();
                return type.IsAssignableFrom(typeof(GameObject)) ? go : go.GetComponent(type);
            }
            finally { Prefab.nesting--; }
        }
    }

    /// <summary>
    /// Builds a prefab asset. The root is named like the file and carries the component of that class name (or "component");
    /// each public Component/GameObject field (arrays: "Field[i]") gets a child named like it carrying its type (a button:
    /// MVCEventTrigger, UIButton, BoxCollider, UISprite). The file's optional keys give only what the class cannot:
    /// "arrays" (lengths), "items" (field -> another prefab, an asset), "components" (path -> extra component types),
    /// "children" (extra plain paths), "inactive" (paths hidden at first), "values" (root field values),
    /// "same" (field -> another field's object), "under" (path -> the path it sits in).
    /// </summary>
    class Prefab
    {
        internal static int nesting;
        readonly string path;
        readonly JsonElement json;

        internal Prefab(string path, string file)
        {
            this.path = path;
            var opts = new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true };
            json = JsonDocument.Parse(File.ReadAllText(file), opts).RootElement;
        }

        JsonElement Section(string name)
        {
            return json.ValueKind == JsonValueKind.Object && json.TryGetProperty(name, out var e) ? e : default(JsonElement);
        }

        /// <summary>Looks a key up as written, then with array indices removed ("Tabs[0]/Stars" -> "Tabs/Stars").</summary>
        JsonElement Entry(string section, string key)
        {
            var s = Section(section);
            if (s.ValueKind != JsonValueKind.Object) return default(JsonElement);
            if (s.TryGetProperty(key, out var e)) return e;
            var plain = System.Text.RegularExpressions.Regex.Replace(key, @"\[\d+\]", "");
            return s.TryGetProperty(plain, out e) ? e : default(JsonElement);
        }

        internal GameObject Build()
        {
            var name = Path.GetFileName(path);
            var root = new GameObject(name, false);
            var cn = Section("component");
            var cname = cn.ValueKind == JsonValueKind.String ? cn.GetString() : name;
            var type = Player.TypeByName(cname);
            Component rc = null;
            if (type == null) Debug.Log("prefab " + name + ": no component class " + cname);
            else Fill(rc = root.AddComponent(type), root, "", 0);
            var values = Section("values");
            if (rc != null && values.ValueKind == JsonValueKind.Object)
                foreach (var v in values.EnumerateObject())
                {
                    var f = type.GetField(v.Name);
                    if (f == null) Debug.Log("prefab " + name + ": no field " + v.Name);
                    else f.SetValue(rc, Convert.ChangeType(v.Value.ToString(), f.FieldType, System.Globalization.CultureInfo.InvariantCulture));
                }

            var children = Section("children");
            if (children.ValueKind == JsonValueKind.Array)
                foreach (var c in children.EnumerateArray()) Ensure(root, c.GetString());
            var comps = Section("components");
            if (comps.ValueKind == JsonValueKind.Object)
                foreach (var p in comps.EnumerateObject())
                {
                    var g = Ensure(root, p.Name);
                    foreach (var tn in p.Value.EnumerateArray())
                    {
                        var t = Player.TypeByName(tn.GetString());
                        if (t == null) { Debug.Log("prefab " + name + ": no component class " + tn.GetString()); continue; }
                        var c = g.AddComponent(t);
                        if (!Cloner.IsStandIn(t)) Fill(c, g, p.Name, 1);
                    }
                }
            var inactive = Section("inactive");
            if (inactive.ValueKind == JsonValueKind.Array)
                foreach (var p in inactive.EnumerateArray())
                {
                    var t = root.transform.Find(p.GetString());
                    if (t == null) Debug.Log("prefab " + name + ": no object " + p.GetString());
                    else t.gameObject.SetActive(false);
                }
            var under = Section("under"); // objects that sit inside another field's object (a panel's buttons)
            if (under.ValueKind == JsonValueKind.Object)
                foreach (var u in under.EnumerateObject())
                    root.transform.Find(u.Name).parent = root.transform.Find(u.Value.GetString());
            return root;
        }

        static GameObject Ensure(GameObject root, string relPath)
        {
            var t = root.transform;
            if (relPath == "") return root;
            foreach (var part in relPath.Split('/'))
            {
                var next = t.Find(part);
                if (next == null) { next = new GameObject(part, false).transform; next.parent = t; }
                t = next;
            }
            return t.gameObject;
        }

        /// <summary>A child per public field of Component/GameObject type (or array of them) of a game component.</summary>
        void Fill(Component c, GameObject owner, string at, int depth)
        {
            var same = new System.Collections.Generic.List<FieldInfo>();
            foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (Cloner.IsStandIn(f.DeclaringType)) continue;
                bool arr = f.FieldType.IsArray;
                var et = arr ? f.FieldType.GetElementType() : f.FieldType;
                if (!typeof(Component).IsAssignableFrom(et) && et != typeof(GameObject)) continue;
                var key = at == "" ? f.Name : at + "/" + f.Name;
                if (Entry("same", key).ValueKind == JsonValueKind.String) { same.Add(f); continue; }
                var len = Entry("arrays", key);
                int n = !arr ? 1 : len.ValueKind == JsonValueKind.Number ? len.GetInt32() : 0;
                var item = Entry("items", key);
                var values = Array.CreateInstance(et, n);
                for (int i = 0; i < n; i++)
                {
                    var childName = arr ? f.Name + "[" + i + "]" : f.Name;
                    Object v;
                    if (item.ValueKind == JsonValueKind.String)
                    {
                        var dir = Path.GetDirectoryName(path);
                        var asset = Resources.Load(string.IsNullOrEmpty(dir) ? item.GetString() : dir + "/" + item.GetString()) as GameObject;
                        v = asset == null ? null : et == typeof(GameObject) ? (Object)asset : asset.GetComponent(et);
                    }
                    else
                    {
                        var child = new GameObject(childName, false);
                        child.transform.parent = owner.transform;
                        v = Populate(child, et, at == "" ? childName : at + "/" + childName, depth);
                    }
                    values.SetValue(v, i);
                }
                f.SetValue(c, arr ? values : values.GetValue(0));
            }
            // "same": the field points at a component of another field's object (e.g. a button's BoxCollider)
            foreach (var f in same)
            {
                var g = owner.transform.Find(Entry("same", at == "" ? f.Name : at + "/" + f.Name).GetString()).gameObject;
                f.SetValue(c, f.FieldType == typeof(GameObject) ? (Object)g : g.GetComponent(f.FieldType) ?? g.AddComponent(f.FieldType));
            }
        }

        Object Populate(GameObject child, Type et, string at, int depth)
        {
            if (et == typeof(GameObject)) return child;
            if (et == typeof(Transform)) return child.transform;
            if (et.Name == "MVCEventTrigger" || et.Name == "UIButton")
            {
                foreach (var n in new[] { "MVCEventTrigger", "UIButton", "BoxCollider", "UISprite" })
                {
                    var t = Player.TypeByName(n);
                    if (t != null) child.AddComponent(t);
                }
                return child.GetComponent(et);
            }
            if (et.IsAbstract) return null;
            var comp = child.AddComponent(et);
            if (et.Name == "UIScrollView") child.AddComponent(Player.TypeByName("UIPanel"));
            if (!Cloner.IsStandIn(et) && typeof(MonoBehaviour).IsAssignableFrom(et) && depth < 3 && !IsModel(et))
                Fill(comp, child, at, depth + 1);
            return comp;
        }

        static bool IsModel(Type t)
        {
            for (; t != null; t = t.BaseType) if (t.Name == "ModelBase") return true;
            return false;
        }
    }
}
