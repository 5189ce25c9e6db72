// Stand-in for the Unity player loop: it keeps the scene's objects, sends the lifecycle messages,
// runs frames, coroutines and invokes, and copies objects for Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        private static readonly List<GameObject> roots = new List<GameObject>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<(MonoBehaviour owner, string method, float time, float repeat)> invokes =
            new List<(MonoBehaviour, string, float, float)>();
        private static readonly List<Object> pendingDestroy = new List<Object>();
        private static readonly Dictionary<(Type, string, int), MethodInfo> messageCache = new Dictionary<(Type, string, int), MethodInfo>();
        private static readonly Dictionary<Type, MethodInfo[]> frameMessages = new Dictionary<Type, MethodInfo[]>();
        private static readonly string[] frameMessageNames = { "Start", "Update", "LateUpdate", "OnGUI" };
        private static bool loadingScene;

        /// <summary>
        /// Work that libraries do once a frame after the scripts' Update (tweens, for one).
        /// </summary>
        public static event Action frameUpdate;

        #region Registry

        internal static void RegisterRoot(GameObject go)
        {
            if (!roots.Contains(go))
            {
                roots.Add(go);
            }
        }

        internal static void UnregisterRoot(GameObject go)
        {
            roots.Remove(go);
        }

        internal static void SetRootIndex(GameObject go, int index)
        {
            if (roots.Remove(go))
            {
                roots.Insert(Math.Min(index, roots.Count), go);
            }
        }

        /// <summary>
        /// Creates an object that stays out of the scene, as a prefab asset does: it is never
        /// updated or found, and Instantiate makes live copies of it.
        /// </summary>
        public static GameObject NewPrefab(string name, params Type[] components)
        {
            var go = new GameObject(name);
            go.isPrefabAsset = true;
            if (components.Contains(typeof(RectTransform)))
            {
                go.components.Clear();
                go.AddComponentInternal(new RectTransform());
            }
            foreach (var type in components.Where(t => t != typeof(RectTransform)))
            {
                go.AddComponent(type);
            }
            return go;
        }

        /// <summary>
        /// Every object of the scene, roots in creation order, each followed by its children.
        /// </summary>
        public static List<GameObject> SceneObjects()
        {
            var all = new List<GameObject>();
            foreach (var root in roots.ToArray())
            {
                if (!root.isPrefabAsset && !root.isDestroyed)
                {
                    AddHierarchy(root, all);
                }
            }
            return all;
        }

        public static List<GameObject> Hierarchy(GameObject go)
        {
            var all = new List<GameObject>();
            AddHierarchy(go, all);
            return all;
        }

        private static void AddHierarchy(GameObject go, List<GameObject> into)
        {
            into.Add(go);
            var children = go.transform.children;
            for (int i = 0; i < children.Count; i++)
            {
                AddHierarchy(children[i].gameObject, into);
            }
        }

        public static string PathOf(GameObject go)
        {
            var parent = go.transform.parent;
            return parent == null ? go.name : PathOf(parent.gameObject) + "/" + go.name;
        }

        public static bool Matches(GameObject go, string nameOrPath)
        {
            return go.name == nameOrPath || (nameOrPath.Contains('/') && PathOf(go) == nameOrPath);
        }

        /// <summary>
        /// The first active object with this name or path from the scene root, or null.
        /// </summary>
        public static GameObject FindTarget(string nameOrPath)
        {
            return SceneObjects().FirstOrDefault(go => go.activeInHierarchy && Matches(go, nameOrPath));
        }

        #endregion

        #region Messages and lifecycle

        private static MethodInfo FindMessage(Type type, string method, int argumentCount)
        {
            var key = (type, method, argumentCount);
            if (messageCache.TryGetValue(key, out var cached))
            {
                return cached;
            }
            MethodInfo found = null;
            for (var t = type; t != null && found == null; t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == argumentCount);
            }
            messageCache[key] = found;
            return found;
        }

        /// <summary>
        /// Start, Update, LateUpdate and OnGUI of a type, looked up once.
        /// </summary>
        private static MethodInfo FrameMessage(MonoBehaviour mb, int which)
        {
            var type = mb.GetType();
            if (!frameMessages.TryGetValue(type, out var methods))
            {
                methods = frameMessageNames.Select(n => FindMessage(type, n, 0)).ToArray();
                frameMessages[type] = methods;
            }
            return methods[which];
        }

        private static object Call(object target, MethodInfo method, params object[] arguments)
        {
            if (method == null)
            {
                return null;
            }
            try
            {
                return method.Invoke(target, arguments.Length == 0 ? null : arguments);
            }
            catch (TargetInvocationException ex)
            {
                Debug.LogException(ex.InnerException ?? ex);
                return null;
            }
        }

        public static bool HasMessage(object target, string method, int argumentCount = 0)
        {
            return FindMessage(target.GetType(), method, argumentCount) != null;
        }

        /// <summary>
        /// Calls a message method by name, private ones included, as Unity does; an exception is
        /// logged and the caller goes on.
        /// </summary>
        public static object SendMessage(object target, string method, params object[] arguments)
        {
            return Call(target, FindMessage(target.GetType(), method, arguments.Length), arguments);
        }

        private static void AwakeAndEnable(MonoBehaviour mb)
        {
            if (mb.isDestroyed)
            {
                return;
            }
            if (!mb.awakeCalled)
            {
                mb.awakeCalled = true;
                SendMessage(mb, "Awake");
            }
            if (mb.enabled && !mb.isDestroyed)
            {
                SendMessage(mb, "OnEnable");
            }
        }

        internal static void ComponentAdded(Component component)
        {
            if (!loadingScene && component is MonoBehaviour mb && component.gameObject.activeInHierarchy)
            {
                AwakeAndEnable(mb);
            }
        }

        internal static void EnabledChanged(Behaviour behaviour)
        {
            if (loadingScene || !(behaviour is MonoBehaviour mb) || !behaviour.gameObject.activeInHierarchy)
            {
                return;
            }
            if (mb.enabled)
            {
                AwakeAndEnable(mb);
            }
            else if (mb.awakeCalled)
            {
                SendMessage(mb, "OnDisable");
            }
        }

        internal static List<(GameObject, bool)> ActiveStates(GameObject go)
        {
            return Hierarchy(go).Select(g => (g, g.activeInHierarchy)).ToList();
        }

        internal static void ApplyActivationChanges(List<(GameObject go, bool wasActive)> before)
        {
            if (loadingScene)
            {
                return;
            }
            foreach (var (go, wasActive) in before)
            {
                bool isActive = go.activeInHierarchy;
                if (isActive && !wasActive)
                {
                    foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
                    {
                        AwakeAndEnable(mb);
                    }
                }
                else if (!isActive && wasActive)
                {
                    foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
                    {
                        if (mb.awakeCalled && mb.enabled)
                        {
                            SendMessage(mb, "OnDisable");
                        }
                        StopCoroutines(mb);
                    }
                }
            }
        }

        private static void AwakeHierarchy(IEnumerable<GameObject> objects)
        {
            foreach (var go in objects.ToList())
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
                {
                    if (!mb.awakeCalled)
                    {
                        AwakeAndEnable(mb);
                    }
                }
            }
        }

        /// <summary>
        /// Runs a scene builder: objects made inside get Awake and OnEnable only once the whole
        /// scene exists, as when Unity loads a scene file.
        /// </summary>
        public static void BuildScene(Action builder)
        {
            foreach (var root in roots.ToList())
            {
                if (!root.dontDestroyOnLoad)
                {
                    DestroyImmediate(root);
                }
            }
            loadingScene = true;
            try
            {
                builder();
            }
            finally
            {
                loadingScene = false;
            }
            AwakeHierarchy(SceneObjects());
        }

        #endregion

        #region Frames

        private static List<MonoBehaviour> LiveBehaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (var go in SceneObjects())
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                foreach (var component in go.components)
                {
                    if (component is MonoBehaviour mb && mb.enabled && mb.awakeCalled)
                    {
                        list.Add(mb);
                    }
                }
            }
            return list;
        }

        private static bool Runs(MonoBehaviour mb) => !mb.isDestroyed && mb.startCalled && mb.isActiveAndEnabled;

        /// <summary>
        /// One frame of dt seconds (realDt of real time passed, when more): a pending scene load,
        /// Start, Update, invokes, coroutines, library updates, LateUpdate, OnGUI, then the
        /// destroys asked for during the frame.
        /// </summary>
        public static void RunFrame(float dt, float realDt = 0)
        {
            SceneManagement.SceneManager.LoadPendingScene();
            Time.Advance(dt, Math.Max(dt, realDt));
            Input.BeginFrame();

            foreach (var mb in LiveBehaviours())
            {
                if (!mb.startCalled && !mb.isDestroyed && mb.isActiveAndEnabled)
                {
                    mb.startCalled = true;
                    if (Call(mb, FrameMessage(mb, 0)) is IEnumerator routine)
                    {
                        StartCoroutine(mb, routine);
                    }
                }
            }

            var live = LiveBehaviours();
            foreach (var mb in live)
            {
                var update = FrameMessage(mb, 1);
                if (update != null && Runs(mb))
                {
                    Call(mb, update);
                }
            }

            RunInvokes();
            RunCoroutines();
            frameUpdate?.Invoke();

            foreach (var mb in live)
            {
                var lateUpdate = FrameMessage(mb, 2);
                if (lateUpdate != null && Runs(mb))
                {
                    Call(mb, lateUpdate);
                }
            }

            GUI.BeginFrame();
            foreach (var mb in live)
            {
                var onGui = FrameMessage(mb, 3);
                if (onGui != null && Runs(mb))
                {
                    GUI.currentOwner = mb.gameObject;
                    Call(mb, onGui);
                }
            }
            GUI.EndFrame();

            foreach (var obj in pendingDestroy.ToList())
            {
                DestroyImmediate(obj);
            }
            pendingDestroy.Clear();
        }

        /// <summary>
        /// Sends a message to every live behaviour that has it, as Unity does for
        /// OnApplicationPause.
        /// </summary>
        public static void Broadcast(string method, params object[] arguments)
        {
            foreach (var mb in LiveBehaviours())
            {
                if (HasMessage(mb, method, arguments.Length))
                {
                    SendMessage(mb, method, arguments);
                }
            }
        }

        #endregion

        #region Coroutines and invokes

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError($"{owner.name} is inactive: no coroutine starts on it");
                return null;
            }
            var co = new Coroutine(owner, routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutine(Coroutine co)
        {
            if (co != null)
            {
                co.done = true;
            }
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (var co in coroutines.Where(c => c.owner == (object)owner))
            {
                co.done = true;
            }
        }

        private static void Step(Coroutine co)
        {
            while (!co.done)
            {
                var top = co.routines.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception ex)
                {
                    Debug.LogException(ex);
                    co.done = true;
                    return;
                }
                if (!moved)
                {
                    co.routines.Pop();
                    if (co.routines.Count == 0)
                    {
                        co.done = true;
                    }
                    continue;
                }
                co.waitingOn = top.Current;
                if (top.Current is IEnumerator nested)
                {
                    co.routines.Push(nested);
                    continue;
                }
                if (top.Current is WaitForSeconds wait)
                {
                    co.resumeTime = Time.time + wait.seconds;
                }
                co.stepFrame = Time.frameCount;
                return;
            }
        }

        private static bool Ready(Coroutine co)
        {
            if (co.stepFrame >= Time.frameCount)
            {
                return false;
            }
            switch (co.waitingOn)
            {
                case WaitForSeconds _:
                    return Time.time >= co.resumeTime;
                case Coroutine other:
                    return other.done;
                case AsyncOperation operation:
                    return operation.isDone;
                // Any other yielded value, null included, resumes on a later frame. Unity's
                // WaitForEndOfFrame instead resumes at the end of the same frame.
                default:
                    return true;
            }
        }

        private static void RunCoroutines()
        {
            foreach (var co in coroutines.ToList())
            {
                if (!co.done && (co.owner.isDestroyed || !co.owner.gameObject.activeInHierarchy))
                {
                    co.done = true;
                }
                if (!co.done && Ready(co))
                {
                    Step(co);
                }
            }
            coroutines.RemoveAll(c => c.done);
        }

        internal static void Invoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            invokes.Add((owner, method, Time.time + time, repeat));
        }

        internal static void CancelInvokes(MonoBehaviour owner)
        {
            invokes.RemoveAll(i => i.owner == (object)owner);
        }

        private static void RunInvokes()
        {
            for (int i = 0; i < invokes.Count; i++)
            {
                var entry = invokes[i];
                if (entry.owner.isDestroyed)
                {
                    invokes.RemoveAt(i--);
                    continue;
                }
                if (Time.time < entry.time)
                {
                    continue;
                }
                if (entry.repeat > 0)
                {
                    invokes[i] = (entry.owner, entry.method, entry.time + entry.repeat, entry.repeat);
                }
                else
                {
                    invokes.RemoveAt(i--);
                }
                SendMessage(entry.owner, entry.method);
            }
        }

        #endregion

        #region Destroy

        internal static void Destroy(Object obj)
        {
            if (obj != null && !pendingDestroy.Contains(obj))
            {
                pendingDestroy.Add(obj);
            }
        }

        public static void DestroyImmediate(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.isDestroyed)
            {
                return;
            }
            if (obj is Component component)
            {
                if (component is MonoBehaviour mb)
                {
                    if (mb.awakeCalled && mb.enabled && mb.gameObject.activeInHierarchy)
                    {
                        SendMessage(mb, "OnDisable");
                    }
                    if (mb.awakeCalled)
                    {
                        SendMessage(mb, "OnDestroy");
                    }
                    StopCoroutines(mb);
                    CancelInvokes(mb);
                }
                // A Transform passed in directly is removed here like any other component. Unity
                // refuses to destroy a Transform and logs an error saying to destroy the
                // GameObject instead.
                component.gameObject.components.Remove(component);
                component.isDestroyed = true;
                return;
            }
            if (obj is GameObject go)
            {
                var all = Hierarchy(go).ToList();
                foreach (var g in all)
                {
                    foreach (var c in g.components.ToList())
                    {
                        if (!(c is Transform))
                        {
                            DestroyImmediate(c);
                        }
                    }
                }
                var parent = go.transform.parent;
                if (parent != null)
                {
                    parent.children.Remove(go.transform);
                }
                roots.Remove(go);
                foreach (var g in all)
                {
                    g.transform.isDestroyed = true;
                    g.isDestroyed = true;
                }
                return;
            }
            obj.isDestroyed = true;
        }

        #endregion

        #region Instantiate

        internal static T Instantiate<T>(T original, Transform parent, bool worldPositionGiven, Vector3 position) where T : Object
        {
            if (original is ScriptableObject)
            {
                var copy = (Object)Activator.CreateInstance(original.GetType(), true);
                CopySerializedFields(original, copy, new Dictionary<object, object>());
                copy.name = original.name + "(Clone)";
                return (T)copy;
            }

            var sourceRoot = original is Component c ? c.gameObject : original as GameObject;
            var map = new Dictionary<object, object>();
            var sources = Hierarchy(sourceRoot).ToList();
            foreach (var source in sources)
            {
                var clone = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
                clone.SetActiveWithoutMessages(source.activeSelf);
                clone.tag = source.tag;
                clone.layer = source.layer;
                map[source] = clone;
                map[source.transform] = clone.transform;
                foreach (var component in source.components.Where(x => !(x is Transform)))
                {
                    var copy = (Component)Activator.CreateInstance(component.GetType(), true);
                    clone.AddComponentInternal(copy);
                    map[component] = copy;
                }
            }
            foreach (var source in sources.Skip(1))
            {
                var clone = (GameObject)map[source];
                var cloneParent = (Transform)map[source.transform.parent];
                roots.Remove(clone);
                SetParentQuietly(clone.transform, cloneParent);
            }
            foreach (var source in sources)
            {
                foreach (var component in source.components)
                {
                    CopySerializedFields(component, map[component], map);
                }
            }

            var rootClone = (GameObject)map[sourceRoot];
            rootClone.name = sourceRoot.name + "(Clone)";
            var localPosition = sourceRoot.transform.localPosition;
            if (parent != null)
            {
                roots.Remove(rootClone);
                SetParentQuietly(rootClone.transform, parent);
            }
            rootClone.transform.localPosition = localPosition;
            if (worldPositionGiven)
            {
                rootClone.transform.position = position;
            }
            if (!loadingScene)
            {
                AwakeHierarchy(Hierarchy(rootClone));
            }
            return (T)map[original];
        }

        private static void SetParentQuietly(Transform child, Transform parent)
        {
            typeof(Transform).GetField("parentTransform", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(child, parent);
            parent.children.Add(child);
        }

        private static bool IsSerializedField(FieldInfo field)
        {
            return !field.IsStatic && !field.IsInitOnly && !field.IsDefined(typeof(NonSerializedAttribute), false)
                   && (field.IsPublic || field.IsDefined(typeof(SerializeField), true))
                   && IsSerializableType(field.FieldType);
        }

        private static bool IsSerializableType(Type type)
        {
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type))
            {
                return true;
            }
            // Arrays and lists whose elements are themselves arrays or lists pass this check
            // through the recursion, although Unity's serializer does not store such nested
            // containers.
            if (type.IsArray)
            {
                return IsSerializableType(type.GetElementType());
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                return IsSerializableType(type.GetGenericArguments()[0]);
            }
            bool own = type.Namespace == null || !type.Namespace.StartsWith("System");
            return own && (type.IsDefined(typeof(SerializableAttribute), false) || (type.IsValueType && type.Namespace == "UnityEngine"));
        }

        private static void CopySerializedFields(object source, object target, Dictionary<object, object> map)
        {
            for (var type = source.GetType(); type != null && type != typeof(Object) && type != typeof(object); type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (IsSerializedField(field))
                    {
                        field.SetValue(target, CloneValue(field.GetValue(source), map));
                    }
                }
            }
        }

        private static object CloneValue(object value, Dictionary<object, object> map)
        {
            switch (value)
            {
                // A null stays null in the copy. Unity's serializer instead gives a null field of
                // a plain serializable class a new instance, and a null array or list an empty
                // one.
                case null:
                    return null;
                case Object unityObject:
                    return map.TryGetValue(unityObject, out var mapped) ? mapped : unityObject;
                case string _:
                    return value;
                case Array array:
                {
                    var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                    for (int i = 0; i < array.Length; i++)
                    {
                        copy.SetValue(CloneValue(array.GetValue(i), map), i);
                    }
                    return copy;
                }
                case IList list when value.GetType().IsGenericType:
                {
                    var copy = (IList)Activator.CreateInstance(value.GetType());
                    foreach (var element in list)
                    {
                        copy.Add(CloneValue(element, map));
                    }
                    return copy;
                }
            }
            var valueType = value.GetType();
            if (valueType.IsValueType)
            {
                return value;
            }
            var clone = Activator.CreateInstance(valueType, true);
            CopySerializedFields(value, clone, map);
            return clone;
        }

        #endregion
    }
}
