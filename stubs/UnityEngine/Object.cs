// Stand-in for Unity's UnityEngine.Object, GameObject and ScriptableObject (no engine here).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        private string objectName = "";
        internal bool isDestroyed;

        public virtual string name
        {
            get => objectName;
            set => objectName = value;
        }

        private static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.isDestroyed;
        }

        public static implicit operator bool(Object exists) => !IsNull(exists);

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = IsNull(x), yNull = IsNull(y);
            if (xNull || yNull)
            {
                return xNull && yNull;
            }
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) => !(x == y);

        public override bool Equals(object other)
        {
            if (other is Object o)
            {
                return this == o;
            }
            return other == null && IsNull(this);
        }

        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

        public override string ToString() => $"{name} ({GetType().FullName})";

        public static T Instantiate<T>(T original) where T : Object
        {
            return Engine.Instantiate(original, null, false, Vector3.zero);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return Engine.Instantiate(original, parent, false, Vector3.zero);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return Engine.Instantiate(original, parent, true, position);
        }

        public static void Destroy(Object obj)
        {
            Engine.Destroy(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is Component c ? c.gameObject : target as GameObject;
            if (go != null)
            {
                go.transform.root.gameObject.dontDestroyOnLoad = true;
            }
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var found = new List<T>();
            foreach (var go in Engine.SceneObjects())
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                if (go is T asT)
                {
                    found.Add(asT);
                }
                foreach (var component in go.components)
                {
                    if (component is T t && !(component is Behaviour b && !b.enabled))
                    {
                        found.Add(t);
                    }
                }
            }
            return found.ToArray();
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            var instance = (T)Activator.CreateInstance(typeof(T), true);
            instance.name = typeof(T).Name;
            Engine.SendMessage(instance, "Awake");
            Engine.SendMessage(instance, "OnEnable");
            return instance;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        [SerializeField] private bool activeSelfFlag = true;
        [SerializeField] private string tagName = "Untagged";
        internal bool dontDestroyOnLoad;
        internal bool isPrefabAsset;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            bool rect = components.Contains(typeof(RectTransform));
            AddComponentInternal(rect ? new RectTransform() : new Transform());
            Engine.RegisterRoot(this);
            foreach (var type in components)
            {
                if (type != typeof(RectTransform) && type != typeof(Transform))
                {
                    AddComponent(type);
                }
            }
        }

        public Transform transform { get; private set; }

        public GameObject gameObject => this;

        /// <summary>
        /// Any string is accepted here, while Unity throws when the tag is not defined in its tag
        /// list.
        /// </summary>
        public string tag
        {
            get => tagName;
            set => tagName = value;
        }

        /// <summary>
        /// Any int is stored here; Unity accepts only layers 0 to 31 and reports an error
        /// otherwise.
        /// </summary>
        public int layer { get; set; }

        public bool activeSelf => activeSelfFlag;

        public bool activeInHierarchy
        {
            get
            {
                if (isDestroyed)
                {
                    return false;
                }
                var parent = transform.parent;
                if (parent == null)
                {
                    return activeSelfFlag && !isPrefabAsset;
                }
                return activeSelfFlag && parent.gameObject.activeInHierarchy;
            }
        }

        public bool CompareTag(string otherTag) => tagName == otherTag;

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value)
            {
                return;
            }
            var before = Engine.ActiveStates(this);
            activeSelfFlag = value;
            Engine.ApplyActivationChanges(before);
        }

        internal void SetActiveWithoutMessages(bool value)
        {
            activeSelfFlag = value;
        }

        internal void AddComponentInternal(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (component is Transform t)
            {
                transform = t;
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            AddComponentInternal(component);
            Engine.ComponentAdded(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (var component in components)
            {
                if (component is T t)
                {
                    return t;
                }
            }
            return default;
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            foreach (var go in Engine.Hierarchy(this))
            {
                if (includeInactive || go.activeInHierarchy)
                {
                    found.AddRange(go.components.OfType<T>());
                }
            }
            return found.ToArray();
        }

        /// <summary>
        /// Unity by default passes over inactive objects here; this stub also returns a match found
        /// on an inactive object.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var component = t.gameObject.GetComponent<T>();
                if (component != null && !component.Equals(null))
                {
                    return component;
                }
            }
            return default;
        }

        /// <summary>
        /// A name with '/' is a path from a root, as in Unity; only active objects are found.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (var go in Engine.SceneObjects())
            {
                if (go.activeInHierarchy && Engine.Matches(go, name))
                {
                    return go;
                }
            }
            return null;
        }

        /// <summary>
        /// A tag that is not defined gives an empty array here, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.SceneObjects().Where(go => go.activeInHierarchy && go.tagName == tag).ToArray();
        }
    }
}
