// Stand-in for the Unity engine, written for this project from what its scripts call (not Unity's
// code): objects, components, transforms, messages and copies. No physics, rendering or audio.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public static implicit operator bool(Object obj) => obj is not null && !obj.destroyed;

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(GameObject obj) => Engine.doomed.Add(obj);

        /// <summary>
        /// The rotation argument is ignored, where Unity applies it to the copy.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Copy(original, position);

        /// <summary>
        /// Copies the object with its children and components: serialized fields are copied, with
        /// references into the original pointed at the copy; private fields keep their initial
        /// values. The copy goes to the scene root and wakes before this returns.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object => Copy(original, null);

        static T Copy<T>(T original, Vector3? position) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Clone(source, null, map);
            foreach (var pair in map)
                if (pair.Key is Component from)
                    foreach (FieldInfo field in SerializedFields(from.GetType()))
                    {
                        object value = field.GetValue(from);
                        field.SetValue(pair.Value, value is Object obj && map.TryGetValue(obj, out Object mine) ? mine : value);
                    }
            copy.name = source.name + "(Clone)";
            copy.transform.localPosition = position ?? source.transform.position;
            copy.SetActive(source.activeSelf);
            return (T)map[original];
        }

        static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, source.transform.GetType());
            if (parent == null) copy.activeSelf = false;
            else { copy.activeSelf = source.activeSelf; copy.transform.SetParent(parent); }
            copy.tag = source.tag;
            copy.layer = source.layer;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component component in source.components.Skip(1))
                map[component] = copy.AddComponent(component.GetType());
            foreach (Transform child in source.transform.children)
                Clone(child.gameObject, copy.transform, map);
            return copy;
        }

        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (; type != typeof(Component); type = type.BaseType)
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (field.IsPublic || field.IsDefined(typeof(SerializeField)))
                        yield return field;
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public int layer;
        internal readonly List<Component> components = new List<Component>();

        /// <summary>typeof(RectTransform) among the types makes the transform a RectTransform.</summary>
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            Attach(types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
            Engine.objects.Add(this);
            foreach (Type type in types)
                if (!typeof(Transform).IsAssignableFrom(type)) AddComponent(type);
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf { get; internal set; } = true;
        internal bool live => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.live);

        /// <summary>
        /// Deactivating sends no OnDisable here, while Unity calls OnDisable on the object's
        /// enabled scripts; only coroutines are stopped.
        /// </summary>
        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            bool was = live;
            activeSelf = value;
            if (!was && live) Engine.Activate(this);
            else if (was && !live) Engine.Prune();
        }

        public bool CompareTag(string tag) => this.tag == tag;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>This object first, then its active children.</summary>
        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
                if (found == null && child.gameObject.activeSelf) found = child.gameObject.GetComponentInChildren<T>();
            return found;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        internal Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            // Unity never leaves serialized arrays, strings or [Serializable] classes null.
            foreach (FieldInfo field in SerializedFields(type))
            {
                Type kind = field.FieldType;
                if (field.GetValue(component) != null) continue;
                if (kind.IsArray) field.SetValue(component, Array.CreateInstance(kind.GetElementType(), 0));
                else if (kind == typeof(string)) field.SetValue(component, "");
                else if (kind.IsClass && kind.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(kind))
                    field.SetValue(component, Activator.CreateInstance(kind));
            }
            Attach(component);
            if (component is MonoBehaviour script)
            {
                Engine.scripts.Add(script);
                if (live) Engine.Wake(script);
            }
            return component;
        }

        void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        /// <summary>Reaches disabled components too, never an inactive object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A message that no script receives is dropped silently here, while Unity's default
            // SendMessage logs an error.
            if (!live) return;
            foreach (Component component in components.ToArray())
                if (component is MonoBehaviour script) Engine.Send(script, methodName, value);
        }

        /// <summary>
        /// Only the object's own name is compared, where Unity's Find also accepts a path with
        /// slashes.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.live && o.name == name);

        public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.live && o.tag == tag);

        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
    }

    public class Behaviour : Component
    {
        [SerializeField] bool on = true;

        public bool enabled
        {
            get => on;
            // Turning a script off sends no OnDisable here, unlike Unity.
            set
            {
                if (on == value) return;
                on = value;
                if (on && this is MonoBehaviour script && script.awoken && gameObject.live) Engine.Send(script, "OnEnable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>
        /// Returns nothing here and does nothing on an inactive object, where Unity returns a
        /// Coroutine and logs an error.
        /// </summary>
        public void StartCoroutine(System.Collections.IEnumerator routine) => Engine.Start(this, routine);

        public void StopAllCoroutines() => Engine.routines.RemoveAll(routine => routine.owner == this);
    }

    /// <summary>No rotation: a child's world position is its parent's plus its localPosition
    /// scaled by the parent's localScale.</summary>
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public Vector3 position
        {
            get
            {
                if (parent == null) return localPosition;
                Vector3 origin = parent.position, scale = parent.localScale;
                // Only the parent's own localScale is applied, and z is not scaled, whereas Unity
                // scales by the product of all ancestors' scales on every axis.
                return new Vector3(origin.x + localPosition.x * scale.x, origin.y + localPosition.y * scale.y, origin.z + localPosition.z);
            }
            set
            {
                if (parent == null) { localPosition = value; return; }
                Vector3 origin = parent.position, scale = parent.localScale;
                localPosition = new Vector3((value.x - origin.x) / scale.x, (value.y - origin.y) / scale.y, value.z - origin.z);
            }
        }

        /// <summary>Keeps the world position.</summary>
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            position = world;
        }

        public void Translate(Vector3 translation) => position += translation;
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        /// <summary>
        /// Only the width is given, taken from sizeDelta, while Unity's rect also depends on the
        /// anchors.
        /// </summary>
        public Rect rect => new Rect { width = sizeDelta.x };
    }

    public struct Rect
    {
        public float width;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }
}
