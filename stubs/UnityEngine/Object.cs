// Stand-in for the Unity engine (UnityEngine.dll): objects, components, hierarchy. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal string mName;
        internal bool destroyed;

        public virtual string name { get { return mName; } set { mName = value; } }

        /// <summary>Destroyed objects compare equal to null, as in Unity.</summary>
        public static bool operator ==(Object a, Object b)
        {
            if ((object)a == (object)b) return true;
            bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
            return an && bn;
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object ob ? this == ob : o == null && destroyed; }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        public override string ToString() { return name; }

        /// <summary>Destroyed at the end of the frame.</summary>
        public static void Destroy(Object obj) { if ((object)obj != null) Player.destroyQueue.Add(obj); }

        /// <summary>Deep clone of a GameObject hierarchy (Unity 4 non-generic form); the clone is a scene root.</summary>
        public static Object Instantiate(Object original) { return Cloner.Instantiate(original); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField = true;
        readonly Transform mTransform;

        public GameObject() : this("New Game Object") { }
        /// <summary>A new GameObject is a scene root.</summary>
        public GameObject(string name) : this(name, true) { }
        internal GameObject(string name, bool sceneRoot)
        {
            mName = name;
            mTransform = new Transform { go = this };
            components.Add(mTransform);
            if (sceneRoot) mTransform.parent = null;
        }

        /// <summary>
        /// A new object's tag is null here, where Unity gives "Untagged". Any string is accepted
        /// here, where Unity throws for a tag not defined in the project.
        /// </summary>
        public string tag { get; set; }
        public Transform transform { get { return mTransform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeSelfField; } }
        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || !activeSelfField) return false;
                var p = mTransform.parentField;
                return p != null ? p.go.activeInHierarchy : mTransform.isRoot;
            }
        }
        public bool active { get { return activeSelfField; } set { SetActive(value); } }

        public void SetActive(bool value)
        {
            // Only Awake follows activation in this stub. Unity also sends OnEnable on activation
            // and OnDisable on deactivation.
            activeSelfField = value;
            if (value && activeInHierarchy) Player.Wake(this);
        }

        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return mTransform;
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            if (activeInHierarchy) Player.Wake(this);
            return c;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component GetComponent(Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }
        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
        /// <summary>By class name (of the component's type or a base type), any namespace.</summary>
        public Component GetComponent(string type)
        {
            return components.FirstOrDefault(c => {
                for (var t = c.GetType(); t != null; t = t.BaseType) if (t.Name == type || t.FullName == type) return !c.destroyed;
                return false;
            });
        }
        public T[] GetComponents<T>() where T : Component { return components.OfType<T>().Where(c => !c.destroyed).ToArray(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component
        {
            var list = new List<T>();
            Collect(this, includeInactive, list);
            return list.ToArray();
        }
        static void Collect<T>(GameObject g, bool inactive, List<T> list) where T : Component
        {
            if (!inactive && !g.activeSelfField) return;
            list.AddRange(g.GetComponents<T>());
            foreach (var ch in g.mTransform.children.ToArray()) Collect(ch.go, inactive, list);
        }

        /// <summary>Calls the named method (any access level, 0 or 1 parameter) on every component; silent if none has it.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // With no receiver this stub stays silent, whereas Unity's default RequireReceiver
            // option logs an error.
            foreach (var c in components.ToArray())
            {
                if (c.destroyed) continue;
                var m = Player.FindMethod(c.GetType(), methodName, -1);
                if (m == null) continue;
                Player.Call(c, m, m.GetParameters().Length == 1 ? new[] { value } : null);
            }
        }

        /// <summary>Active object in the scene by name (any depth), or by path with '/'.</summary>
        public static GameObject Find(string name)
        {
            if (name.Contains("/")) { var g = Player.FindPath(name.TrimStart('/')); return g != null && g.activeInHierarchy ? g : null; }
            return Player.SceneObjects(true).FirstOrDefault(g => g.name == name);
        }
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Player.SceneObjects(true).FirstOrDefault(g => g.tag == tag);
        }
    }

    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { Alive(); return go; } }
        public Transform transform { get { Alive(); return go == null ? null : go.transform; } }

        /// <summary>As in Unity, a destroyed component's object can no longer be reached.</summary>
        void Alive()
        {
            if (destroyed) throw new MissingReferenceException("The object of type '" + GetType().Name + "' has been destroyed but you are still trying to access it.");
        }
        public override string name { get { return go == null ? mName : go.name; } set { if (go != null) go.name = value; } }
        /// <summary>Unity 4: sets the GameObject active.</summary>
        public bool active { get { return go.activeSelf; } set { go.SetActive(value); } }
        /// <summary>
        /// When no Animation is attached, this stub adds one. Unity's animation shortcut gives null
        /// instead.
        /// </summary>
        public Animation animation { get { return GetComponent<Animation>() ?? go.AddComponent<Animation>(); } }

        public Component GetComponent(Type type) { return go.GetComponent(type); }
        public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
        public Component GetComponent(string type) { return go.GetComponent(type); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component { return go.GetComponentsInChildren<T>(includeInactive); }

        /// <summary>What this component shows on the text screen (Player.Dump), e.g. `: "text"` or ` [sprite x]`; null = nothing.</summary>
        public virtual string ScreenText() { return null; }
    }

    public class Transform : Component
    {
        internal Transform parentField;
        internal bool isRoot;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        /// <summary>Reparenting appends last; null makes the object a scene root.</summary>
        public Transform parent
        {
            get { return parentField; }
            set
            {
                if ((object)value == parentField && (value != null || isRoot)) return;
                for (var p = value; p != null; p = p.parentField) if (p == this) return;
                if (parentField != null) parentField.children.Remove(this);
                if (isRoot) Player.roots.Remove(this);
                parentField = value;
                isRoot = value == null;
                if (isRoot) Player.roots.Add(this); else value.children.Add(this);
                if (go.activeInHierarchy) Player.Wake(go);
            }
        }

        /// <summary>Child by path "a/b/c" (inactive ones too).</summary>
        public Transform Find(string path)
        {
            var t = this;
            foreach (var part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }

        public void DetachChildren() { foreach (var c in children.ToArray()) c.parent = null; }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }
    public class BoxCollider : Collider { }
    public class SpriteRenderer : Component { }

    public class Animation : Behaviour
    {
        /// <summary>
        /// Nothing plays and the result is always true. Unity returns false when no clip has that
        /// name.
        /// </summary>
        public bool Play(string animation) { return true; }
    }

    /// <summary>Art is a blank placeholder named by its path.</summary>
    public class Texture : Object
    {
        public Texture(string name) { mName = name; }
    }
}
