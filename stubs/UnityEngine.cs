// Stand-in for the game engine's object model (namespace UnityEngine): objects and components,
// the frame loop that calls Start, Update and coroutines, Instantiate and Destroy, and scene
// loading. It is not the engine: only what the scripts, PurchaseManager, the example and the
// tests call, written from their calls. Engine.RunFrame is the host's one call per frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // A destroyed object equals null, as the scripts' null checks expect.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object other) { return ReferenceEquals(this, other); }

        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        /// <summary>
        /// Copies the whole hierarchy of original: every component with its field values, references
        /// into the hierarchy pointing at the copy's own objects. The copy is named "name(Clone)".
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            // Only a GameObject can be copied here, so a component passed as original throws
            // InvalidCastException; Unity accepts a component and returns the copy's matching
            // component.
            var source = (GameObject)(Object)original;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyObjects(source, map);
            foreach (var pair in map)
                if (pair.Key is Component from)
                    CopyFields(from, pair.Value, from.GetType(), map);
            copy.name = source.name + "(Clone)";
            copy.transform.SetParent(parent);
            copy.transform.localPosition = parent == null ? position : position - parent.position;
            foreach (var copied in map.Values)
                if (copied is MonoBehaviour behaviour) Engine.Send(behaviour, "Awake");
            return (T)(Object)copy;
        }

        static GameObject CopyObjects(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name);
            copy.SetActive(source.activeSelf);
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component component in source.components)
            {
                if (component is Transform) continue;
                var added = (Component)Activator.CreateInstance(component.GetType());
                copy.Attach(added);
                map[component] = added;
            }
            foreach (Transform child in source.transform.children)
                CopyObjects(child.gameObject, map).transform.SetParent(copy.transform);
            return copy;
        }

        static void CopyFields(object from, object to, Type type, Dictionary<Object, Object> map)
        {
            // Every field of the type and its bases, private ones too, is copied unless it is
            // marked NonSerialized; Unity copies only serialized fields, that is, public ones and
            // those marked SerializeField.
            for (; type != null && type != typeof(Object); type = type.BaseType)
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!field.IsDefined(typeof(NonSerializedAttribute)))
                        field.SetValue(to, CopyValue(field.GetValue(from), map));
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            if (value is Object reference)
                return map.TryGetValue(reference, out Object copied) ? copied : reference;
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(CopyValue(item, map));
                return copy;
            }
            if (value != null && value.GetType().IsClass && value.GetType().IsDefined(typeof(SerializableAttribute), false) && !(value is string))
            {
                object copy = Activator.CreateInstance(value.GetType());
                CopyFields(value, copy, value.GetType(), map);
                return copy;
            }
            return value;
        }

        /// <summary>Destroys a GameObject with its children and components; null does nothing.</summary>
        public static void Destroy(Object obj)
        {
            if (obj == null) return;
            // Destruction is immediate here, and a component passed in throws
            // InvalidCastException; Unity's Destroy waits until the end of the frame and can
            // remove a single component.
            var gameObject = (GameObject)obj;
            gameObject.transform.SetParent(null);
            Engine.Destroy(gameObject);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            // A GameObject passed in throws here, because the target is cast to Component; a child
            // marks its root as kept, while Unity accepts only root objects or components on them.
            Transform root = ((Component)target).transform;
            while (root.parent != null) root = root.parent;
            root.gameObject.kept = true;
        }

        /// <summary>Every component of type T on an active object.</summary>
        public static T[] FindObjectsOfType<T>() where T : Component
        {
            var found = new List<T>();
            foreach (GameObject gameObject in Engine.objects)
                if (gameObject.activeInHierarchy)
                    foreach (Component component in gameObject.components)
                        if (component is T match) found.Add(match);
            return found.ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            // Unity gives a plain GameObject a Transform; this stub always adds a RectTransform,
            // which is still a Transform, so anything that asks for a RectTransform finds one.
            Attach(new RectTransform());
            Engine.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        /// <summary>Deactivating stops the coroutines on this object and below it.</summary>
        public void SetActive(bool value)
        {
            active = value;
            if (!value) StopCoroutines(this);
        }

        static void StopCoroutines(GameObject gameObject)
        {
            foreach (Component component in gameObject.components)
                if (component is MonoBehaviour behaviour) behaviour.coroutines.Clear();
            foreach (Transform child in gameObject.transform.children) StopCoroutines(child.gameObject);
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
                if (component is T match) return match;
            return default(T);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            Attach(component);
            if (component is MonoBehaviour behaviour) Engine.Send(behaviour, "Awake");
            return component;
        }

        internal void Attach(Component component)
        {
            component.owner = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour) Engine.behaviours.Add(behaviour);
        }

        /// <summary>Calls the named method, private ones too, on each behaviour of this object.</summary>
        public void SendMessage(string methodName)
        {
            // A name that no behaviour defines is skipped silently; Unity's SendMessage with its
            // default options logs an error when there is no receiver.
            foreach (Component component in components.ToArray())
                if (component is MonoBehaviour behaviour) Engine.Send(behaviour, methodName);
        }

        /// <summary>The first active object of that name; "A/B" asks for a B whose parent is A.</summary>
        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            foreach (GameObject gameObject in Engine.objects)
            {
                if (!gameObject.activeInHierarchy || gameObject.name != path[path.Length - 1]) continue;
                Transform ancestor = gameObject.transform.parent;
                int step = path.Length - 2;
                for (; step >= 0 && ancestor != null && ancestor.name == path[step]; step--) ancestor = ancestor.parent;
                if (step < 0) return gameObject;
            }
            return null;
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject owner;

        public GameObject gameObject { get { return owner; } }

        public Transform transform { get { return owner.transform; } }

        public override string name { get { return owner.name; } set { owner.name = value; } }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }
    }

    public class Transform : Component
    {
        [NonSerialized] Transform parentTransform;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        /// <summary>
        /// Kept but never read by position here, unlike Unity, where the parent's scale and
        /// rotation change the world positions of its children.
        /// </summary>
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent { get { return parentTransform; } }

        public int childCount { get { return children.Count; } }

        /// <summary>The parents' positions plus localPosition.</summary>
        public Vector3 position { get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; } }

        /// <summary>
        /// localPosition stays as it was, so the world position moves with the new parent; Unity's
        /// SetParent keeps the world position by default.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
        }

        /// <summary>A direct child by name, inactive ones too; "A/B" walks down the path.</summary>
        public Transform Find(string childName)
        {
            Transform found = this;
            foreach (string step in childName.Split('/'))
                found = found == null ? null : found.children.Find(child => child.name == step);
            return found;
        }
    }

    public class RectTransform : Transform { }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool started;
        [NonSerialized] internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>Runs the routine up to its first yield now, then on from frame to frame.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(routine);
            coroutines.Add(coroutine);
            Engine.Step(this, coroutine);
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine)
        {
            coroutines.Remove(routine);
        }
    }

    public sealed class Coroutine
    {
        internal readonly IEnumerator routine;
        internal double resumeAt;
        internal long yieldedFrame;

        internal Coroutine(IEnumerator routine) { this.routine = routine; }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>
    /// The host's side of the stand-in: one call runs one frame; Reset starts afresh, as on a new
    /// device.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static int pendingScene = -1;
        static double time;
        static long frame;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>
        /// A pending scene load first, then Start of behaviours newly active, Update of the active
        /// ones, and the coroutines whose wait is over.
        /// </summary>
        public static void RunFrame(float deltaTime)
        {
            if (pendingScene >= 0)
            {
                int scene = pendingScene;
                pendingScene = -1;
                foreach (GameObject gameObject in objects.ToArray())
                    if (gameObject.transform.parent == null && !gameObject.kept) Object.Destroy(gameObject);
                SceneManager.sceneLoaded?.Invoke(scene);
            }
            frame++;
            time += deltaTime;
            Time.deltaTime = deltaTime;
            for (int i = 0; i < behaviours.Count; i++)
            {
                MonoBehaviour behaviour = behaviours[i];
                if (behaviour.started || behaviour.destroyed || !behaviour.gameObject.activeInHierarchy) continue;
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            // The enabled flag is never checked, so a disabled behaviour still gets Start and
            // Update here; Unity skips both for disabled behaviours.
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
                if (behaviour.started && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy) Send(behaviour, "Update");
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
                foreach (Coroutine coroutine in behaviour.coroutines.ToArray())
                    if (!behaviour.destroyed && behaviour.coroutines.Contains(coroutine) && coroutine.yieldedFrame < frame && time + 1e-6 >= coroutine.resumeAt)
                        Step(behaviour, coroutine);
            behaviours.RemoveAll(behaviour => behaviour.destroyed);
        }

        public static void Reset()
        {
            foreach (GameObject gameObject in objects.ToArray()) Destroy(gameObject);
            behaviours.Clear();
            pendingScene = -1;
            time = 0;
            frame = 0;
            SceneManager.sceneLoaded = null;
            PlayerPrefs.DeleteAll();
            SocialPlatforms.Local.boards.Clear();
            AppodealAds.Unity.Api.Appodeal.loaded = 0;
            Purchasing.UnityPurchasing.Reset();
        }

        internal static void Step(MonoBehaviour owner, Coroutine coroutine)
        {
            bool more;
            try { more = coroutine.routine.MoveNext(); }
            catch (Exception e) { Console.Error.WriteLine(e); more = false; }
            if (!more)
            {
                owner.coroutines.Remove(coroutine);
                return;
            }
            coroutine.yieldedFrame = frame;
            coroutine.resumeAt = time + (coroutine.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
        }

        internal static void Send(MonoBehaviour behaviour, string methodName)
        {
            var key = (behaviour.GetType(), methodName);
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                for (Type type = key.Item1; method == null && type != null; type = type.BaseType)
                    method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[key] = method;
            }
            // As in the engine, an exception in a script is logged and the frame goes on.
            try { method?.Invoke(behaviour, null); }
            catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
        }

        internal static void Destroy(GameObject gameObject)
        {
            gameObject.destroyed = true;
            objects.Remove(gameObject);
            foreach (Component component in gameObject.components)
            {
                component.destroyed = true;
                if (component is MonoBehaviour behaviour) behaviour.coroutines.Clear();
            }
            foreach (Transform child in gameObject.transform.children.ToArray()) Destroy(child.gameObject);
        }
    }

    public static class Application
    {
        /// <summary>Calls OnApplicationQuit on every behaviour, then saves PlayerPrefs.</summary>
        public static void Quit()
        {
            foreach (MonoBehaviour behaviour in Engine.behaviours.ToArray())
                if (!behaviour.destroyed) Engine.Send(behaviour, "OnApplicationQuit");
            PlayerPrefs.Save();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Told which scene to lay out once a load takes effect; the host sets it.</summary>
        public static Action<int> sceneLoaded;

        /// <summary>Takes effect on the next frame.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.pendingScene = sceneBuildIndex;
        }
    }
}
