// Stand-in for the Unity engine, which cannot run here: its objects, components, scenes and frame loop, with only
// the members that the game's scripts and the example call. Engine.Frame is the host's part of Unity's loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // clones the object with its components and children; references into the original point at the clone
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            GameObject clone = original.Clone(null, map);
            foreach (Object copy in map.Values.Where(o => o is Component && !(o is Transform)))
                for (Type type = copy.GetType(); type != typeof(Object); type = type.BaseType)
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (field.GetValue(copy) is Object target && map.TryGetValue(target, out Object counterpart))
                            field.SetValue(copy, counterpart);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return clone;
        }

        public static void Destroy(Object obj)
        {
            // This only sets flags: a destroyed component stays in its object's list and
            // GetComponent can still return it, while Unity removes it once destroyed.
            obj.destroyed = true;
            if (obj is GameObject gameObject)
            {
                gameObject.components.ForEach(component => component.destroyed = true);
                gameObject.transform.children.ForEach(child => Destroy(child.gameObject));
            }
        }

        internal Object Copy() => (Object)MemberwiseClone();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform here, while Unity gives a new GameObject a plain
            // Transform.
            AddComponent<RectTransform>();
            Engine.scene.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        internal GameObject Clone(Transform parent, Dictionary<Object, Object> map)
        {
            // The clone keeps the original's name, while Unity names an instantiated object with
            // "(Clone)" appended.
            var clone = new GameObject(name) { activeSelf = activeSelf };
            map[this] = clone;
            map[transform] = clone.transform;
            clone.transform.SetParent(parent, true);
            clone.transform.position = transform.position;
            clone.transform.localScale = transform.localScale;
            clone.transform.rotation = transform.rotation;
            foreach (Component component in components.Skip(1))
            {
                var copy = (Component)component.Copy();
                copy.gameObject = clone;
                if (copy is MonoBehaviour behaviour) behaviour.awoken = behaviour.started = false;
                clone.components.Add(copy);
                map[component] = copy;
            }
            transform.children.ForEach(child => child.gameObject.Clone(clone.transform, map));
            return clone;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Quaternion rotation = Quaternion.identity;
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }

        /// <summary>
        /// worldPositionStays is ignored and no position changes on reparenting, while Unity keeps
        /// either the world or the local position as the flag says.
        /// </summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
        }

        public void SetAsFirstSibling()
        {
            parent?.children.Remove(this);
            parent?.children.Insert(0, this);
        }

        public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
    }

    public class RectTransform : Transform
    {
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public static void print(object message) => Debug.Log(message);

        // runs the coroutine through: every operation it waits for is already finished here
        public void StartCoroutine(string methodName)
        {
            var routine = (IEnumerator)Call(methodName);
            while (routine.MoveNext()) { }
        }

        internal object Call(string method) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    }

    // the host's loop: what Unity does each frame
    public static class Engine
    {
        public static readonly List<GameObject> scene = new List<GameObject>();

        // one frame: Awake, Start, Update, then destroys and a pending scene load; true when a scene was loaded
        public static bool Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            List<MonoBehaviour> behaviours = scene.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            // Awake and Start run here for behaviours on inactive objects too, while Unity waits
            // until the object is active.
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.awoken && !b.destroyed))
            {
                behaviour.awoken = true;
                behaviour.Call("Awake");
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started && !b.destroyed))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (MonoBehaviour behaviour in behaviours)
                if (!behaviour.destroyed && behaviour.gameObject.activeInHierarchy) behaviour.Call("Update");
            Input.keysDown.Clear();
            scene.RemoveAll(o => o.destroyed);
            return SceneManagement.SceneManager.LoadPending();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // the scenes, as the host builds them
        public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string pending;

        public static void LoadScene(string sceneName)
        {
            if (builders.ContainsKey(sceneName)) pending = sceneName;
            else Debug.Log("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
        }

        internal static bool LoadPending()
        {
            if (pending == null) return false;
            Engine.scene.ForEach(Object.Destroy);
            Engine.scene.Clear();
            Action build = builders[pending];
            pending = null;
            build();
            return true;
        }
    }
}
