// Stand-in for the Unity engine (namespace UnityEngine): not Unity. It keeps one scene of
// GameObjects and sends the scripts Unity's messages frame by frame, as Unity's player does, so
// that the game's scripts run outside it. Only the members that the game calls, and the calls the
// host (example/) needs to run frames, are here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's Object, this one does not override ==, so an object stays non-null after
    /// Destroy; only the internal destroyed flag marks it.
    /// </summary>
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        internal Object CloneShallow() { return (Object)MemberwiseClone(); }

        /// <summary>A copy of the whole object, put into the scene and returned as the type given.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // An original that is neither a GameObject nor a Component, such as a Material, throws
            // an InvalidCastException here, where Unity copies it.
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = Engine.Clone(source, position, rotation);
            return map[original];
        }

        /// <summary>The first component of type T on an active object of the scene, or null.</summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.objects)
                if (go.activeInHierarchy && !go.InPrefab)
                    foreach (Component c in go.components) if (c is T found) return found;
            return null;
        }

        /// <summary>The object leaves the scene at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            if (obj != null) Engine.Destroy(obj);
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public Component GetComponent(Type type) { return go.GetComponent(type); }
        public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        internal bool awoken, started;
        bool enabledField = true;
        public bool enabled
        {
            get { return enabledField; }
            set
            {
                // Turning a behaviour off sends no OnDisable in this stub, unlike Unity, which
                // sends one.
                if (enabledField == value) return;
                enabledField = value;
                if (value && awoken && go.activeInHierarchy && !go.InPrefab) Engine.Send(this, "OnEnable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;
        internal int resumeFrame;
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeField = true;
        /// <summary>Set by the host on prefabs: outside the scene, only copied by Instantiate.</summary>
        public bool isPrefab;
        public string tag { get; set; } = "Untagged";
        public Transform transform { get; private set; }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.go = this;
            transform.name = name;
            components.Add(transform);
            Engine.objects.Add(this);
        }

        internal bool InPrefab
        {
            get { return isPrefab || (transform.parent != null && transform.parent.gameObject.InPrefab); }
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            if (type == typeof(RectTransform) && !(transform is RectTransform))
            {
                RectTransform rect = new RectTransform();
                rect.CopyFrom(transform);
                components[0] = rect;
                transform = rect;
                return rect;
            }
            Component component = (Component)Activator.CreateInstance(type, true);
            component.go = this;
            component.name = name;
            components.Add(component);
            if (component is Behaviour behaviour)
            {
                Engine.behaviours.Add(behaviour);
                if (!Engine.loading && activeInHierarchy && !InPrefab) Engine.Wake(behaviour);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T found) return found;
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in components) if (c is T t) found.Add(t);
            return found.ToArray();
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            Collect(this, found);
            return found.ToArray();
        }

        static void Collect<T>(GameObject go, List<T> found)
        {
            foreach (Component c in go.components) if (c is T t) found.Add(t);
            foreach (Transform child in go.transform.children)
                if (child.gameObject.activeSelf) Collect(child.gameObject, found);
        }

        public bool activeSelf { get { return activeField; } }

        public bool activeInHierarchy
        {
            get { return activeField && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Deactivating sends no OnDisable to the object's behaviours here, unlike Unity.
            if (activeField == value) return;
            bool was = activeInHierarchy;
            activeField = value;
            if (!was && activeInHierarchy && !Engine.loading && !InPrefab) Engine.Activated(this);
        }

        /// <summary>The first active object in the scene with the tag, or null.</summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that no active object carries gives null; Unity throws instead when the tag is
            // not defined in its tag manager, which this stub has no notion of.
            foreach (GameObject go in Engine.objects)
                if (go.tag == tag && go.activeInHierarchy && !go.InPrefab) return go;
            return null;
        }
    }

    public class Transform : Component
    {
        internal Transform parentField;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Vector3 position
        {
            // The world position here is only the parents' local positions summed; Unity also
            // applies each parent's rotation and scale.
            get { return parentField == null ? localPosition : parentField.position + localPosition; }
            set { localPosition = parentField == null ? value : value - parentField.position; }
        }

        /// <summary>Setting the parent keeps the world position, as Unity does.</summary>
        public Transform parent
        {
            get { return parentField; }
            set
            {
                Vector3 world = position;
                if (parentField != null) parentField.children.Remove(this);
                parentField = value;
                if (value != null) value.children.Add(this);
                position = world;
            }
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        internal void CopyFrom(Transform other)
        {
            go = other.go;
            name = other.name;
            localPosition = other.localPosition;
            rotation = other.rotation;
            localScale = other.localScale;
            parentField = other.parentField;
            if (parentField != null) parentField.children[parentField.children.IndexOf(other)] = this;
            children.AddRange(other.children);
            foreach (Transform child in children) child.parentField = this;
        }
    }

    public class RectTransform : Transform { }

    /// <summary>The player loop: the scene's objects, the messages, coroutines and frames. The host calls RunFrame.</summary>
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Behaviour> behaviours = new List<Behaviour>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        static List<Object> toDestroy = new List<Object>();
        static Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static bool loading, inFrame;
        internal static string sceneToLoad;
        internal static int frameCount;
        /// <summary>True once the game has quit (Application.Quit or the host's end).</summary>
        public static bool hasQuit;

        /// <summary>One frame of dt seconds: Start, FixedUpdate, Update, coroutines, OnGUI, then destruction.</summary>
        public static void RunFrame(float dt)
        {
            inFrame = true;
            frameCount++;
            Time.deltaTime = dt;
            Time.time += dt;
            Behaviour[] now = behaviours.ToArray();
            foreach (Behaviour b in now) if (Live(b)) Begin(b);
            // FixedUpdate runs exactly once per frame with dt as deltaTime, where Unity runs it
            // zero or more times per frame at its fixed timestep.
            foreach (Behaviour b in now) if (Live(b)) { Begin(b); Send(b, "FixedUpdate"); }
            foreach (Behaviour b in now) if (Live(b)) { Begin(b); Send(b, "Update"); }
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
                else if (Time.time >= c.resumeAt && frameCount >= c.resumeFrame) Step(c);
            }
            GUI.labels.Clear();
            // OnGUI is sent once per frame here; Unity sends it once per GUI event, usually
            // several times a frame.
            foreach (Behaviour b in now) if (Live(b)) Send(b, "OnGUI");
            inFrame = false;
            Input.keysDown.Clear();
            foreach (Object o in toDestroy.ToArray()) Destroy(o);
            toDestroy.Clear();
            if (sceneToLoad != null) { string scene = sceneToLoad; sceneToLoad = null; SceneManagement.SceneManager.LoadScene(scene); }
        }

        static bool Live(Behaviour b)
        {
            return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy && !b.gameObject.InPrefab;
        }

        static void Begin(Behaviour b)
        {
            if (b.started) return;
            b.started = true;
            Send(b, "Start");
        }

        /// <summary>Calls the message by name, even a private one; an exception is logged and the frame goes on.</summary>
        internal static void Send(Component target, string message)
        {
            MethodInfo method = FindMessage(target.GetType(), message);
            if (method == null) return;
            try { method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null); }
            catch (Exception e) { LogException(e); }
        }

        static MethodInfo FindMessage(Type type, string message)
        {
            if (messages.TryGetValue((type, message), out MethodInfo found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(Component); t = t.BaseType)
                found = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            messages[(type, message)] = found;
            return found;
        }

        internal static void LogException(Exception e)
        {
            string where = e.StackTrace == null ? "" : e.StackTrace.Split('\n')[0].Trim();
            Debug.LogError(e.GetType().Name + ": " + e.Message + " " + where);
        }

        /// <summary>Awake (once), then OnEnable when the behaviour is enabled.</summary>
        internal static void Wake(Behaviour b)
        {
            if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
            if (b.enabled && !b.destroyed) Send(b, "OnEnable");
        }

        /// <summary>An object became active: its behaviours and those of its active children wake.</summary>
        internal static void Activated(GameObject go)
        {
            foreach (Component c in go.components.ToArray()) if (c is Behaviour b && go.activeInHierarchy) Wake(b);
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) Activated(child.gameObject);
        }

        /// <summary>Sends Awake and OnEnable to every active object of the scene, as a loaded scene gets them.</summary>
        internal static void WakeScene()
        {
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && go.activeInHierarchy && !go.InPrefab) Activated(go);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            // The coroutine starts even when the owner's object is inactive, where Unity logs an
            // error and does not start it; here it is only dropped on the next frame.
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            if (Step(c)) coroutines.Add(c);
            return c;
        }

        static bool Step(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { LogException(e); more = false; }
            if (!more) { coroutines.Remove(c); return false; }
            // A yielded coroutine, like any value other than WaitForSeconds, resumes on the next
            // frame, where Unity waits for a yielded coroutine to finish.
            c.resumeAt = c.routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
            c.resumeFrame = frameCount + 1;
            return true;
        }

        internal static void Destroy(Object obj)
        {
            // Outside RunFrame the object goes at once, where Unity's Destroy always waits until
            // after the current update loop.
            if (inFrame) { toDestroy.Add(obj); return; }
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                go.transform.parent = null;
                Remove(go);
            }
            else if (obj is Component c)
            {
                // A Transform given here is removed like any other component, where Unity refuses
                // to destroy a Transform.
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                if (c is Behaviour b) behaviours.Remove(b);
            }
        }

        /// <summary>
        /// Neither OnDisable nor OnDestroy is sent to the removed behaviours, unlike Unity.
        /// </summary>
        static void Remove(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (Component c in go.components)
            {
                c.destroyed = true;
                if (c is Behaviour b) behaviours.Remove(b);
            }
            foreach (Transform child in go.transform.children.ToArray()) Remove(child.gameObject);
        }

        /// <summary>Destroys every object of the scene at once, as loading another scene does.</summary>
        internal static void Clear()
        {
            foreach (GameObject go in objects.ToArray()) Remove(go);
            coroutines.Clear();
            toDestroy.Clear();
        }

        /// <summary>Copies the object and its children; fields that pointed into the original point into the copy.</summary>
        internal static Dictionary<Object, Object> Clone(GameObject source, Vector3 position, Quaternion rotation)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            bool wasLoading = loading;
            loading = true;
            GameObject copy = CopyTree(source, null, map);
            loading = wasLoading;
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Value is Component c && !(c is Transform)) Remap(c, map);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (!loading && copy.activeInHierarchy) Activated(copy);
            return map;
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy.activeField = source.activeField;
            if (source.transform is RectTransform) copy.AddComponent(typeof(RectTransform));
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.rotation = source.transform.rotation;
            copy.transform.localScale = source.transform.localScale;
            if (parent != null) { copy.transform.parentField = parent; parent.children.Add(copy.transform); }
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                // A field holding an instance of a plain serializable class stays shared by the
                // original and the copy, since Remap leaves it; Unity's copy gets its own.
                Component k = (Component)c.CloneShallow();
                k.go = copy;
                if (k is Behaviour b) { b.awoken = false; b.started = false; behaviours.Add(b); }
                copy.components.Add(k);
                map[c] = k;
            }
            foreach (Transform child in source.transform.children) CopyTree(child.gameObject, copy.transform, map);
            return copy;
        }

        static void Remap(Component copy, Dictionary<Object, Object> map)
        {
            for (Type t = copy.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(copy);
                    if (value is Object o) { if (map.TryGetValue(o, out Object mapped)) f.SetValue(copy, mapped); }
                    else if (value is Array array)
                    {
                        Array copied = (Array)array.Clone();
                        for (int i = 0; i < copied.Length; i++)
                            if (copied.GetValue(i) is Object e && map.TryGetValue(e, out Object m)) copied.SetValue(m, i);
                        f.SetValue(copy, copied);
                    }
                    else if (value is IList list && value.GetType().IsGenericType)
                    {
                        IList copied = (IList)Activator.CreateInstance(value.GetType());
                        foreach (object e in list) copied.Add(e is Object eo && map.TryGetValue(eo, out Object m) ? m : e);
                        f.SetValue(copy, copied);
                    }
                }
            }
        }

        /// <summary>The scene's root objects, in the order they were made; prefabs are not among them.</summary>
        public static GameObject[] SceneRoots()
        {
            return objects.FindAll(g => g.transform.parent == null && !g.isPrefab).ToArray();
        }

        /// <summary>Ends the game: OnApplicationQuit goes to the scene's behaviours once.</summary>
        public static void Quit()
        {
            if (hasQuit) return;
            hasQuit = true;
            foreach (Behaviour b in behaviours.ToArray())
                if (!b.gameObject.InPrefab && b.gameObject.activeInHierarchy) Send(b, "OnApplicationQuit");
        }
    }
}
