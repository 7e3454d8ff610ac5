// Stand-in for the Unity engine: objects, components, transforms and the script base class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;
        public virtual string name { get => objectName; set => objectName = value; }

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        /// <summary>A destroyed object compares equal to null, as in the engine.</summary>
        public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object obj) => Engine.toDestroy.Add(obj);
        public static void Destroy(Object obj, float t) => Engine.timed.Add((Engine.time + t, () => Destroy(obj)));

        /// <summary>Clones the hierarchy of a GameObject or of a component's object, and returns the
        /// clone's matching part.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var root = CloneTree(source, map);
            root.name = source.name + "(Clone)";
            root.transform.position = position;
            root.transform.rotation = rotation;
            foreach (var pair in map)
                if (pair.Key is Component c && !(c is Transform))
                    CopyFields(c, pair.Value, map);
            root.activeSelfField = source.activeSelf;
            if (root.activeInHierarchy) Engine.Wake(root);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var clone = new GameObject(source.name, false) { tag = source.tag, layer = source.layer };
            map[source] = clone;
            var t = source.transform;
            clone.transform.localPosition = t.localPosition;
            clone.transform.localEulerAngles = t.localEulerAngles;
            clone.transform.localScale = t.localScale;
            map[t] = clone.transform;
            foreach (var c in source.components.Skip(1))
            {
                var copy = (Component)Activator.CreateInstance(c.GetType());
                clone.Attach(copy);
                map[c] = copy;
            }
            foreach (var child in t.children)
            {
                var childClone = CloneTree(child.gameObject, map);
                childClone.transform.SetParentLocal(clone.transform);
                childClone.activeSelfField = child.gameObject.activeSelf;
            }
            return clone;
        }

        /// <summary>Copies what the engine would save: the scripts' public and [SerializeField]
        /// fields, all of the engine's own component state, and nested [Serializable] classes by
        /// value. A reference into the original hierarchy is pointed at the clone's part.</summary>
        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
            for (var t = from.GetType(); t != typeof(object) && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                bool engineType = t.Assembly == typeof(Object).Assembly;
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || !(engineType || f.IsPublic || f.IsDefined(typeof(SerializeField)))) continue;
                    if (Copy(f.GetValue(from), map, out var value)) f.SetValue(to, value);
                }
            }
        }

        static bool Copy(object value, Dictionary<Object, Object> map, out object result)
        {
            result = value;
            if (value is Object o) result = map.TryGetValue(o, out var mapped) ? mapped : o;
            else if (value is Array a)
            {
                var copy = (Array)a.Clone();
                for (int i = 0; i < a.Length; i++)
                    if (Copy(a.GetValue(i), map, out var element)) copy.SetValue(element, i);
                result = copy;
            }
            else if (value != null && !(value is string) && !value.GetType().IsValueType)
            {
                var type = value.GetType();
                if ((type.Attributes & TypeAttributes.Serializable) == 0 || type.Assembly == typeof(object).Assembly) return false;
                result = Activator.CreateInstance(type);
                CopyFields(value, result, map);
            }
            return true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField = true;
        internal bool prefab;
        /// <summary>
        /// A plain field in this stub that takes any string, unlike Unity, where setting a tag not
        /// defined in the project throws.
        /// </summary>
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name) : this(name, true) { }
        internal GameObject(string name, bool active)
        {
            this.name = name;
            activeSelfField = active;
            Attach(new Transform());
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => activeSelfField;
        public bool activeInHierarchy => activeSelfField && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool inScene => !prefab && !destroyed;

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelfField = value;
            if (!was && activeInHierarchy && inScene) Engine.Wake(this);
            if (was && !value) Engine.routines.RemoveAll(r => r.owner.transform.IsUnder(transform));
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault(c => !c.destroyed);

        public T AddComponent<T>() where T : Component, new()
        {
            var c = Attach(new T());
            if (activeInHierarchy && inScene) Engine.Wake(c);
            return c;
        }

        internal T Attach<T>(T c) where T : Component
        {
            c.owner = this;
            components.Add(c);
            return c;
        }

        internal static IEnumerable<GameObject> Active => Engine.objects.ToList().Where(o => o.inScene && o.activeInHierarchy);
        public static GameObject Find(string name) => Active.FirstOrDefault(o => o.name == name);
        /// <summary>
        /// A tag that is not defined finds null in this stub, unlike Unity, which throws for a tag
        /// not defined in the project.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Active.FirstOrDefault(o => o.tag == tag);
        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Active.Where(o => o.tag == tag).ToArray();
    }

    public class Component : Object
    {
        internal GameObject owner;
        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public string tag { get => owner.tag; set => owner.tag = value; }
        public override string name { get => owner.name; set => owner.name = value; }
        public T GetComponent<T>() where T : Component => owner.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>
        /// Returns nothing in this stub, unlike Unity, which returns the Coroutine that was
        /// started.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Step(new Engine.Routine { owner = this, body = routine });
        /// <summary>Starts the coroutine method of that name, private ones too.</summary>
        public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null));
        public void StopAllCoroutines() => Engine.routines.RemoveAll(r => r.owner == this);
        public void Invoke(string methodName, float time) => Engine.timed.Add((Engine.time + time, () => { if (!destroyed) Engine.Send(this, methodName, null); }));
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Position, z rotation and scale follow the parent; a negative x scale mirrors the
    /// children. Translate moves along the object's own axes as turned by its z rotation.</summary>
    public class Transform : Component
    {
        Transform parentField;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 euler;
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        public Vector3 localEulerAngles
        {
            get => euler;
            set => euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
        }
        static float Wrap(float angle) => (angle % 360 + 360) % 360;

        Vector3 lossyScale => parentField == null ? localScale : Mul(parentField.lossyScale, localScale);
        Vector3 worldEuler => parentField == null ? euler : parentField.worldEuler + euler;
        static Vector3 Mul(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        static Vector3 Turn(Vector3 v, float degrees)
        {
            float r = degrees / Mathf.Rad2Deg, c = MathF.Cos(r), s = MathF.Sin(r);
            return new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
        }

        public Vector3 position
        {
            get => parentField == null ? localPosition : parentField.position + Turn(Mul(parentField.lossyScale, localPosition), parentField.worldEuler.z);
            set
            {
                if (parentField == null) { localPosition = value; return; }
                var d = Turn(value - parentField.position, -parentField.worldEuler.z);
                var s = parentField.lossyScale;
                localPosition = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
            }
        }
        internal Vector3 worldScale => lossyScale;

        public Quaternion rotation
        {
            get => Quaternion.Euler(worldEuler);
            set => localEulerAngles = value.eulerAngles - (parentField == null ? Vector3.zero : parentField.worldEuler);
        }

        /// <summary>Setting the parent keeps the world position.</summary>
        public Transform parent
        {
            get => parentField;
            set { var keep = position; SetParentLocal(value); position = keep; }
        }
        internal void SetParentLocal(Transform value)
        {
            parentField?.children.Remove(this);
            parentField = value;
            value?.children.Add(this);
        }
        internal bool IsUnder(Transform t) => this == t || (parentField != null && parentField.IsUnder(t));

        public void Translate(Vector3 v) => position += Turn(v, worldEuler.z);
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
        public void Rotate(float x, float y, float z) => localEulerAngles = euler + new Vector3(x, y, z);

        /// <summary>A child by name; "/Name" is the root object of that name.</summary>
        public Transform Find(string name) => name.StartsWith("/")
            ? GameObject.Active.FirstOrDefault(o => o.transform.parent == null && o.name == name.Substring(1))?.transform
            : children.FirstOrDefault(c => c.name == name);
        /// <summary>
        /// Like Find, this matches only a direct child's name in this stub, unlike Unity's
        /// Transform.Find, which also follows a path such as "a/b" down the hierarchy.
        /// </summary>
        public Transform FindChild(string name) => Find(name);
    }
}
