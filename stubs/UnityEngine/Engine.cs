// Stands in for the Unity engine, which can't run here: objects and components, the frame loop,
// messages, coroutines, Instantiate and Destroy, only as far as this project's scripts, example/
// and tests use them. It prints what a player would see or hear.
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

        static bool exists(Object o) => o is not null && !o.destroyed;
        public static bool operator ==(Object a, Object b) => exists(a) ? ReferenceEquals(a, b) : !exists(b);
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = (GameObject)original.MemberwiseClone();
            clone.name += "(Clone)";
            clone.activeSelf = false;
            // Only the object's own components are copied, not its children, unlike Unity, which
            // copies the whole hierarchy.
            clone.components = original.components.Select(c => c.Clone()).ToList();
            Engine.objects.Add(clone);
            var own = original.components.Zip(clone.components).ToDictionary(p => (object)p.First, p => (object)p.Second);
            own[original] = clone;
            foreach (var c in clone.components)
            {
                c.gameObject = clone;
                foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (f.GetValue(c) is object v && own.TryGetValue(v, out var mine)) f.SetValue(c, mine);
            }
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            Console.WriteLine($"instantiated: {clone.name} at {position}");
            // The copy is always activated, even when the original is inactive, unlike Unity,
            // where a copy keeps the original's active state.
            clone.SetActive(true);
            return clone;
        }

        public static void Destroy(GameObject obj) => Engine.destroying.Add(obj);
    }

    public class GameObject : Object
    {
        internal List<Component> components = new();
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public Transform transform => (Transform)components[0];
        internal IEnumerable<GameObject> children => Engine.objects.Where(o => o.transform.parent == transform);

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            AddComponent<Transform>();
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            // Deactivation calls no OnDisable here, unlike Unity, which calls OnDisable on each
            // enabled script.
            if (value) foreach (var b in components.OfType<MonoBehaviour>().ToList()) b.Wake();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (activeSelf && c is MonoBehaviour b) b.Wake();
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            foreach (var b in components.OfType<MonoBehaviour>().ToList()) received |= b.Call(methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver) Console.WriteLine($"SendMessage {methodName} has no receiver!");
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.activeSelf && o.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        /// <summary>
        /// Inactive objects are searched too, unlike Unity's default, which returns a component
        /// only from an active object.
        /// </summary>
        public T GetComponentInChildren<T>() where T : class =>
            GetComponent<T>() ?? gameObject.children.Select(o => o.transform.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
        internal virtual Component Clone() => (Component)MemberwiseClone();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        /// <summary>
        /// A parent is only a link here: a child's position does not follow its parent's, unlike
        /// Unity, where moving a parent moves its children.
        /// </summary>
        public Transform parent;
        public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Setting enabled is a plain field write that calls neither OnEnable nor OnDisable, unlike
        /// Unity, which calls them.
        /// </summary>
        public bool enabled = true;
        public bool isActiveAndEnabled => enabled && gameObject.activeSelf;
    }

    public class MonoBehaviour : Behaviour
    {
        bool awake;
        internal bool started;

        internal void Wake()
        {
            if (!awake) { awake = true; Call("Awake"); }
            if (enabled) Call("OnEnable");
        }

        // Calls the script's method of that name, private too; a number reaches it as the parameter's type.
        internal bool Call(string method, object value = null)
        {
            var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return false;
            var p = m.GetParameters();
            m.Invoke(this, p.Length == 0 ? null : new[] { Convert.ChangeType(value, p[0].ParameterType) });
            return true;
        }

        public void StartCoroutine(IEnumerator routine) => Engine.Step(routine);
        public static void print(object message) => Console.WriteLine(message);
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class HideInInspector : Attribute { }

    // Unity's part that the example drives: frames of 1/60 s.
    public static class Engine
    {
        internal static List<GameObject> objects = new(), destroying = new();
        static List<(IEnumerator steps, float resume)> routines = new();

        public static void Reset()
        {
            objects.Clear();
            destroying.Clear();
            routines.Clear();
        }

        public static void RunFrame()
        {
            Time.deltaTime = Time.timeScale / 60;
            Time.time += Time.deltaTime;
            Time.unscaledTime += 1f / 60;
            var scripts = objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in scripts) if (!b.started && b.isActiveAndEnabled) { b.started = true; b.Call("Start"); }
            foreach (var b in scripts) if (b.isActiveAndEnabled) b.Call("Update");
            foreach (var r in routines.Where(r => r.resume <= Time.time).ToList()) { routines.Remove(r); Step(r.steps); }
            foreach (var o in destroying.ToList()) Kill(o);
            destroying.Clear();
        }

        // Runs a coroutine to its next yield; WaitForSeconds waits in scaled time.
        internal static void Step(IEnumerator steps)
        {
            if (steps.MoveNext()) routines.Add((steps, Time.time + ((steps.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        static void Kill(GameObject o)
        {
            var children = o.children.ToList();
            if (!objects.Remove(o)) return;
            o.destroyed = true;
            foreach (var c in o.components) c.destroyed = true;
            Console.WriteLine($"destroyed: {o.name}");
            children.ForEach(Kill);
        }
    }
}
