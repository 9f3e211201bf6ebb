// Stand-in for the Unity engine's player loop: the frame on game time, the lifecycle calls, coroutines,
// Invoke, destruction, scene loading, the scene's wiring of serialized fields, Instantiate, and the
// animation events that the clips of the scenes would send.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 30f;

        static readonly List<GameObject> s_Roots = new List<GameObject>();
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, float>> s_DestroyQueue = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, Type[]> s_Scenes = new Dictionary<string, Type[]>();
        static readonly List<Tuple<Type, string, float>> s_AnimationEvents = new List<Tuple<Type, string, float>>();
        static readonly List<Tuple<Type, string, int>> s_SceneLists = new List<Tuple<Type, string, int>>();
        static readonly List<Tuple<Type, Action<Component>>> s_SceneSetups = new List<Tuple<Type, Action<Component>>>();
        // The game-class parts that the wiring made as an object's own children: no other object is given them.
        static readonly HashSet<Component> s_OwnParts = new HashSet<Component>();
        static readonly Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();
        static string s_PendingScene;

        /// <summary>Exceptions thrown by the game's code while the frames ran; the engine logs them and goes on, as Unity does.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();
        public static string ActiveScene { get; private set; } = "";
        public static int FrameCount { get; private set; }

        class InvokeEntry { public MonoBehaviour Owner; public string Method; public float Time; public float Rate; public bool Animation; }

        // ---- the start's registrations -------------------------------------------------------

        /// <summary>Registers the root objects of a scene: each type gets an object of its own name holding it.</summary>
        public static void RegisterScene(string name, params Type[] roots) { s_Scenes[name] = roots; }

        /// <summary>A method that a clip calls: it runs on the class's object the given game time after the object is shown.</summary>
        public static void DeclareAnimationEvent(Type type, string method, float delay)
        {
            s_AnimationEvents.Add(Tuple.Create(type, method, delay));
        }

        /// <summary>A list or array that the scene fills: the class's field gets that many objects, made as the wiring makes a field's.</summary>
        public static void DeclareSceneList(Type type, string field, int count)
        {
            s_SceneLists.Add(Tuple.Create(type, field, count));
        }

        /// <summary>What the scene's inspector sets on a class's object beyond its fields (an NGUI callback): run once it is wired.</summary>
        public static void DeclareSceneSetup(Type type, Action<Component> setup)
        {
            s_SceneSetups.Add(Tuple.Create(type, setup));
        }

        /// <summary>Destroys every object and forgets the registrations: a new world for the next run.</summary>
        public static void Reset()
        {
            // Until none is left: what an OnDestroy makes as the world goes (a singleton asked for) goes too.
            while (s_Roots.Count > 0) foreach (GameObject go in s_Roots.ToList()) DestroyNow(go);
            s_Roots.Clear(); s_Behaviours.Clear(); s_Coroutines.Clear(); s_Invokes.Clear(); s_DestroyQueue.Clear();
            s_Scenes.Clear(); s_AnimationEvents.Clear(); s_SceneLists.Clear(); s_SceneSetups.Clear(); s_OwnParts.Clear(); Errors.Clear();
            s_PendingScene = null; ActiveScene = ""; FrameCount = 0;
            Time.Reset();
            Input.Reset();
            Application.Reset();
            PlayerPrefs.Reset();
            Debug.Lines.Clear();
            GooglePlayGames.PlayGamesPlatform.ResetStandIn();
        }

        // ---- the frame -------------------------------------------------------------------------

        public static void Frame()
        {
            Time.Advance();
            Input.BeginFrame();
            foreach (MonoBehaviour mb in s_Behaviours.ToList())
            {
                if (!Live(mb) || mb.m_Started) continue;
                mb.m_Started = true;
                object r = CallLifecycle(mb, "Start");
                if (r is IEnumerator e) StartCoroutine(mb, e);
            }
            // FixedUpdate runs exactly once per frame here, after the pending Start calls and
            // before Update. Unity runs it zero or more times a frame, as many times as its fixed
            // timestep fits into the time that has passed.
            foreach (MonoBehaviour mb in s_Behaviours.ToList()) if (Live(mb) && mb.m_Started) CallLifecycle(mb, "FixedUpdate");
            foreach (MonoBehaviour mb in s_Behaviours.ToList()) if (Live(mb) && mb.m_Started) CallLifecycle(mb, "Update");
            RunInvokes();
            RunCoroutines();
            foreach (MonoBehaviour mb in s_Behaviours.ToList()) if (Live(mb) && mb.m_Started) CallLifecycle(mb, "LateUpdate");
            foreach (var pair in s_DestroyQueue.ToList())
                if (pair.Value <= Time.time)
                {
                    s_DestroyQueue.Remove(pair);
                    DestroyNow(pair.Key);
                }
            s_Behaviours.RemoveAll(b => b.m_Destroyed);
            FrameCount++;
            if (s_PendingScene != null)
            {
                string scene = s_PendingScene;
                s_PendingScene = null;
                foreach (GameObject go in s_Roots.ToList()) if (!go.m_KeepOnLoad) DestroyNow(go);
                s_Behaviours.RemoveAll(b => b.m_Destroyed);
                ActiveScene = scene;
                // A scene here is only its registered root types. Each one gets a new object named
                // after the type, and the wiring below fills its fields. Unity instead builds a
                // scene from the objects and values saved in it.
                foreach (Type t in s_Scenes[scene]) new GameObject(t.Name).AddComponent(t);
            }
        }

        /// <summary>Runs frames for the given game time.</summary>
        public static void Run(float seconds)
        {
            float end = Time.time + seconds;
            while (Time.time < end - 1e-4f) Frame();
        }

        /// <summary>Runs frames until the condition holds or the game time runs out; tells whether it held.</summary>
        public static bool RunUntil(Func<bool> condition, float maxSeconds)
        {
            float end = Time.time + maxSeconds;
            while (!condition())
            {
                if (Time.time >= end) return false;
                Frame();
            }
            return true;
        }

        static bool Live(MonoBehaviour mb) { return !mb.m_Destroyed && mb.m_Awoken && mb.m_Enabled && mb.gameObject.activeInHierarchy; }

        internal static void LoadScene(string name)
        {
            if (!s_Scenes.ContainsKey(name))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
                return;
            }
            s_PendingScene = name;
        }

        // ---- objects ---------------------------------------------------------------------------

        internal static void AddRoot(GameObject go) { if (!s_Roots.Contains(go)) s_Roots.Add(go); }
        internal static void RemoveRoot(GameObject go) { s_Roots.Remove(go); }

        public static IEnumerable<GameObject> AllObjects()
        {
            var stack = new Stack<Transform>();
            for (int i = s_Roots.Count - 1; i >= 0; i--) stack.Push(s_Roots[i].transform);
            while (stack.Count > 0)
            {
                Transform t = stack.Pop();
                if (t.m_Destroyed) continue;
                yield return t.gameObject;
                for (int i = t.m_Children.Count - 1; i >= 0; i--) stack.Push(t.m_Children[i]);
            }
        }

        public static IEnumerable<Component> AllComponents(Type type, bool includeInactive)
        {
            return AllObjects().ToList().Where(g => includeInactive || g.activeInHierarchy)
                .SelectMany(g => g.m_Components).Where(c => !c.m_Destroyed && type.IsInstanceOfType(c));
        }

        public static string PathOf(GameObject go)
        {
            string path = go.name;
            for (Transform t = go.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
            return path;
        }

        internal static bool CanAdd(Type type)
        {
            return typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && type != typeof(Transform)
                && type != typeof(Component) && type != typeof(Behaviour) && type != typeof(MonoBehaviour);
        }

        internal static Component AddComponent(GameObject go, Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = go;
            go.m_Components.Add(c);
            if (c is MonoBehaviour mb)
            {
                s_Behaviours.Add(mb);
                if (type.Assembly != typeof(Engine).Assembly)
                {
                    // Only the game's own classes are wired. Each serialized reference that is
                    // still null gets an object made for it, so a field stands filled as the
                    // scene's inspector would have left it. In Unity, a reference that the scene
                    // does not set stays null.
                    Wire(mb, go, 0);
                    foreach (var setup in s_SceneSetups) if (setup.Item1.IsInstanceOfType(mb)) setup.Item2(mb);
                }
                if (go.activeInHierarchy) Awaken(mb);
            }
            return c;
        }

        static void Awaken(MonoBehaviour mb)
        {
            if (mb.m_Destroyed) return;
            if (!mb.m_Awoken)
            {
                mb.m_Awoken = true;
                CallLifecycle(mb, "Awake");
            }
            if (mb.m_Enabled && !mb.m_Destroyed && mb.gameObject.activeInHierarchy) Enabled(mb);
        }

        static void Enabled(MonoBehaviour mb)
        {
            CallLifecycle(mb, "OnEnable");
            foreach (var ev in s_AnimationEvents)
                if (ev.Item1.IsInstanceOfType(mb))
                    s_Invokes.Add(new InvokeEntry { Owner = mb, Method = ev.Item2, Time = Time.time + ev.Item3, Rate = -1f, Animation = true });
        }

        static void Disabled(MonoBehaviour mb)
        {
            if (mb.m_Awoken && mb.m_Enabled) CallLifecycle(mb, "OnDisable");
            foreach (Coroutine c in mb.m_Coroutines) c.m_Done = true;
            s_Invokes.RemoveAll(i => i.Owner == mb && i.Animation);
        }

        /// <summary>The behaviours of a subtree that are active in it, in order; a node that is off hides its children.</summary>
        static List<MonoBehaviour> ActiveBehaviours(GameObject go, bool rootCounts)
        {
            var list = new List<MonoBehaviour>();
            void Walk(Transform t, bool isRoot)
            {
                if (!isRoot && !t.gameObject.m_Active) return;
                list.AddRange(t.gameObject.m_Components.OfType<MonoBehaviour>());
                foreach (Transform child in t.m_Children.ToList()) Walk(child, false);
            }
            Walk(go.transform, !rootCounts);
            return list;
        }

        internal static void Activated(GameObject go)
        {
            foreach (MonoBehaviour mb in ActiveBehaviours(go, true))
                if (mb.gameObject.activeInHierarchy) Awaken(mb);
        }

        internal static void Deactivated(GameObject go)
        {
            foreach (MonoBehaviour mb in ActiveBehaviours(go, false)) Disabled(mb);
        }

        internal static void DestroyLater(Object obj, float t) { s_DestroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) foreach (MonoBehaviour mb in ActiveBehaviours(go, true)) Disabled(mb);
                var all = new List<Transform>();
                void Walk(Transform t) { all.Add(t); foreach (Transform c in t.m_Children) Walk(c); }
                Walk(go.transform);
                foreach (Transform t in all)
                    foreach (MonoBehaviour mb in t.gameObject.m_Components.OfType<MonoBehaviour>())
                        if (mb.m_Awoken) CallLifecycle(mb, "OnDestroy");
                foreach (Transform t in all)
                {
                    t.gameObject.m_Destroyed = true;
                    foreach (Component c in t.gameObject.m_Components) c.m_Destroyed = true;
                }
                if (go.transform.parent != null) go.transform.parent.m_Children.Remove(go.transform);
                s_Roots.Remove(go);
            }
            else if (obj is Transform) DestroyNow(((Transform)obj).gameObject);
            else if (obj is Component comp)
            {
                if (comp is MonoBehaviour mb)
                {
                    if (mb.gameObject.activeInHierarchy) Disabled(mb);
                    if (mb.m_Awoken) CallLifecycle(mb, "OnDestroy");
                }
                comp.m_Destroyed = true;
                comp.gameObject.m_Components.Remove(comp);
            }
            else obj.m_Destroyed = true;
        }

        // ---- the scene's wiring ------------------------------------------------------------------

        static bool Serialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute))) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField));
        }

        static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (Serialized(f)) yield return f;
        }

        /// <summary>Gives each null serialized field the object that the scene would have given it.</summary>
        static void Wire(object target, GameObject go, int depth)
        {
            var given = new HashSet<Component>();
            foreach (FieldInfo f in Fields(target.GetType()))
            {
                Type ft = f.FieldType;
                object value = f.GetValue(target);
                var declared = s_SceneLists.FirstOrDefault(l => l.Item1.IsInstanceOfType(target) && l.Item2 == f.Name);
                // A declared list that is null or empty gets the declared number of entries. Each
                // entry is a new child named after the field and its index, for example "items_0",
                // holding a GameObject, Transform, new component or new plain object.
                if (declared != null && (value == null || ((IList)value).Count == 0))
                {
                    Type element = ft.IsArray ? ft.GetElementType() : ft.GetGenericArguments()[0];
                    IList items = ft.IsArray ? Array.CreateInstance(element, declared.Item3) : (IList)(value ?? Activator.CreateInstance(ft));
                    for (int i = 0; i < declared.Item3; i++)
                    {
                        Transform child = Child(go, f.Name + "_" + i);
                        object item = element == typeof(GameObject) ? child.gameObject : element == typeof(Transform) ? (object)child
                            : typeof(Component).IsAssignableFrom(element) ? child.gameObject.AddComponent(element) : Activator.CreateInstance(element, true);
                        if (!(item is Object)) Wire(item, child.gameObject, depth + 1);
                        if (ft.IsArray) items[i] = item; else items.Add(item);
                    }
                    f.SetValue(target, items);
                    continue;
                }
                if (value is Object uo ? uo != null : value != null)
                {
                    // Nested serializable classes are filled only to a depth of 4 here, whereas
                    // Unity's serializer goes down to 10 levels before it stops.
                    if (depth < 4 && IsSerializableClass(ft)) Wire(value, go, depth + 1);
                    continue;
                }
                // A GameObject or Transform field gets a new child named after the field. A
                // component field takes the first unclaimed match inside the same Instantiate
                // copy, or anywhere in the world when there is no copy. Only when nothing matches
                // does it get a new child holding a fresh component.
                if (ft == typeof(GameObject)) f.SetValue(target, Child(go, f.Name).gameObject);
                else if (ft == typeof(Transform)) f.SetValue(target, Child(go, f.Name));
                else if (CanAdd(ft))
                {
                    Component found = null;
                    if (ft.Assembly != typeof(Engine).Assembly)
                    {
                        GameObject instance = InstanceRoot(go);
                        IEnumerable<Component> scope = instance != null
                            ? instance.GetComponentsInChildren<Component>(true)
                            : AllComponents(ft, true);
                        found = scope.FirstOrDefault(c => ft.IsInstanceOfType(c) && !c.m_Destroyed && !given.Contains(c)
                            && (!s_OwnParts.Contains(c) || go.transform.IsChildOf(c.transform)));
                    }
                    if (found == null)
                    {
                        // A screen that opens itself on request is saved hidden in the scene.
                        GameObject child = Child(go, f.Name).gameObject;
                        if (ft.Assembly != typeof(Engine).Assembly && ft.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Any(m => m.Name == "Show")) child.m_Active = false;
                        found = child.AddComponent(ft);
                        s_OwnParts.Add(found);
                    }
                    given.Add(found);
                    f.SetValue(target, found);
                }
                else if (depth < 4 && IsSerializableClass(ft))
                {
                    object inner = Activator.CreateInstance(ft, true);
                    f.SetValue(target, inner);
                    Wire(inner, go, depth + 1);
                }
            }
        }

        static bool IsSerializableClass(Type t)
        {
            return t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(t)
                && t != typeof(string) && !typeof(IEnumerable).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t)
                && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
        }

        /// <summary>The nearest copy made by Instantiate that holds the object: a prefab's parts are its own.</summary>
        static GameObject InstanceRoot(GameObject go)
        {
            for (Transform t = go.transform; t != null; t = t.parent) if (t.gameObject.m_IsInstance) return t.gameObject;
            return null;
        }

        static Transform Child(GameObject parent, string name)
        {
            var child = new GameObject(name);
            child.transform.SetParent(parent.transform, false);
            return child.transform;
        }

        // ---- Instantiate -------------------------------------------------------------------------

        internal static Object Clone(Object original, Transform parent)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<object, object>();
            GameObject Copy(GameObject g)
            {
                var copy = new GameObject(g.name);
                RemoveRoot(copy);
                copy.m_Active = g.m_Active;
                copy.tag = g.tag;
                copy.layer = g.layer;
                map[g] = copy;
                map[g.transform] = copy.transform;
                copy.transform.localPosition = g.transform.localPosition;
                copy.transform.localRotation = g.transform.localRotation;
                copy.transform.localScale = g.transform.localScale;
                foreach (Transform c in g.transform.m_Children)
                {
                    if (c.m_Destroyed) continue;
                    Transform ct = Copy(c.gameObject).transform;
                    typeof(Transform).GetField("m_Parent", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(ct, copy.transform);
                    copy.transform.m_Children.Add(ct);
                }
                return copy;
            }
            GameObject root = Copy(source);
            root.name = source.name + "(Clone)";
            root.m_IsInstance = true;
            var pairs = new List<KeyValuePair<Component, Component>>();
            foreach (var entry in map.ToList())
            {
                if (!(entry.Key is GameObject g)) continue;
                var copy = (GameObject)entry.Value;
                foreach (Component c in g.m_Components)
                {
                    if (c is Transform || c.m_Destroyed) continue;
                    var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                    nc.gameObject = copy;
                    copy.m_Components.Add(nc);
                    if (nc is MonoBehaviour nmb)
                    {
                        nmb.m_Enabled = ((MonoBehaviour)c).m_Enabled;
                        s_Behaviours.Add(nmb);
                    }
                    map[c] = nc;
                    pairs.Add(new KeyValuePair<Component, Component>(c, nc));
                }
            }
            foreach (var pair in pairs) CopyFields(pair.Key, pair.Value, map);
            AddRoot(root);
            if (parent != null) root.transform.SetParent(parent, false);
            if (root.activeInHierarchy) Activated(root);
            return original is GameObject ? (Object)root : (Object)map[original];
        }

        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            IEnumerable<FieldInfo> fields = from is Component && from.GetType().Assembly == typeof(Engine).Assembly
                ? AllFields(from.GetType()).Where(f => !f.Name.StartsWith("m_Destroyed") && f.DeclaringType != typeof(Object) && f.DeclaringType != typeof(Component))
                : Fields(from.GetType());
            foreach (FieldInfo f in fields)
                if (!f.IsInitOnly) f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static IEnumerable<FieldInfo> AllFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return f;
        }

        static object Remap(object value, Dictionary<object, object> map)
        {
            if (value == null) return null;
            if (map.TryGetValue(value, out object mapped)) return mapped;
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }

        // ---- calls by name ---------------------------------------------------------------------

        static MethodInfo FindMethod(Type type, string name, bool oneArgument)
        {
            string key = type.FullName + "." + name + (oneArgument ? "/1" : "/0");
            if (s_Methods.TryGetValue(key, out MethodInfo cached)) return cached;
            MethodInfo found = null;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == (oneArgument ? 1 : 0));
            s_Methods[key] = found;
            return found;
        }

        internal static object CallLifecycle(MonoBehaviour mb, string name)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, false);
            return m == null ? null : Call(mb, m, null);
        }

        internal static object CallMethod(MonoBehaviour mb, string name, object value)
        {
            MethodInfo m = value != null ? FindMethod(mb.GetType(), name, true) ?? FindMethod(mb.GetType(), name, false) : FindMethod(mb.GetType(), name, false) ?? FindMethod(mb.GetType(), name, true);
            if (m == null) return null;
            return Call(mb, m, m.GetParameters().Length == 1 ? new[] { value } : null);
        }

        static object Call(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try { return m.Invoke(mb, args); }
            catch (TargetInvocationException e) { Fail(e.InnerException); return null; }
        }

        internal static void Fail(Exception e)
        {
            Errors.Add(e);
            Debug.LogException(e);
        }

        // ---- coroutines and Invoke -------------------------------------------------------------

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { m_Owner = owner };
            c.m_Stack.Push(routine);
            owner.m_Coroutines.Add(c);
            s_Coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            while (!c.m_Done)
            {
                IEnumerator top = c.m_Stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Fail(e); moved = false; c.m_Stack.Clear(); }
                if (!moved)
                {
                    if (c.m_Stack.Count > 0) c.m_Stack.Pop();
                    if (c.m_Stack.Count == 0) c.m_Done = true;
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested) { c.m_Stack.Push(nested); continue; }
                c.m_Wait = current;
                c.m_WakeTime = current is WaitForSeconds w ? Time.time + w.m_Seconds : 0f;
                c.m_WaitFrame = FrameCount + 1;
                return;
            }
        }

        static bool Ready(Coroutine c)
        {
            object w = c.m_Wait;
            if (w is WaitForSeconds) return Time.time >= c.m_WakeTime - 1e-5f;
            if (w is Coroutine other) return other.m_Done;
            if (w is WWW www) return www.WaitDone();
            return FrameCount >= c.m_WaitFrame;
        }

        static void RunCoroutines()
        {
            // A coroutine that waits on another one resumes in the frame that the other one ends.
            var stepped = new HashSet<Coroutine>();
            for (bool again = true; again; )
            {
                again = false;
                foreach (Coroutine c in s_Coroutines.ToList())
                {
                    if (c.m_Done || c.m_Owner.m_Destroyed) { c.m_Done = true; continue; }
                    if (stepped.Contains(c) || !Ready(c)) continue;
                    stepped.Add(c);
                    Step(c);
                    again |= c.m_Done;
                }
            }
            foreach (Coroutine c in s_Coroutines.Where(c => c.m_Done).ToList())
            {
                s_Coroutines.Remove(c);
                c.m_Owner.m_Coroutines.Remove(c);
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
        {
            s_Invokes.Add(new InvokeEntry { Owner = owner, Method = method, Time = Time.time + time, Rate = rate });
        }
        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            s_Invokes.RemoveAll(i => i.Owner == owner && !i.Animation && (method == null || i.Method == method));
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry i in s_Invokes.OrderBy(x => x.Time).ToList())
            {
                if (!s_Invokes.Contains(i) || i.Time > Time.time + 1e-5f) continue;
                if (i.Owner.m_Destroyed) { s_Invokes.Remove(i); continue; }
                if (i.Rate >= 0f) i.Time += Math.Max(i.Rate, FrameTime);
                else s_Invokes.Remove(i);
                CallMethod(i.Owner, i.Method, null);
            }
        }
    }
}
