// Stands in for the game engine's (Unity's) objects: Object, GameObject, Component, Behaviour and
// MonoBehaviour, with the engine's messages, coroutines and deferred destruction.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        // As in the engine, a destroyed object equals null and is false as a bool.
        public static bool operator ==(Object a, Object b) => Alive(a) == Alive(b) && (!Alive(a) || ReferenceEquals(a, b));
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => Alive(o);
        static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public override string ToString() => name + " (" + GetType().Name + ")";

        // Done at the end of the frame.
        public static void Destroy(Object o)
        {
            if (o)
            {
                Host.doomed.Add(o);
            }
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject can be copied here, so a component passed in fails the cast. Unity
            // copies a component's whole object.
            var copy = ((GameObject)(Object)original).Copy(null);
            copy.prefab = false;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.Refresh();
            return (T)(Object)copy;
        }

        public static T FindObjectOfType<T>() where T : Component
        {
            return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>())
                .FirstOrDefault(c => !(c is Behaviour b) || b.enabled);
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool prefab;
        bool live;

        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public bool activeInHierarchy => activeSelf && !destroyed && !prefab && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            Refresh();
        }

        // Sends Awake, OnEnable and OnDisable where this object's place in the active scene changed.
        internal void Refresh()
        {
            if (live == activeInHierarchy)
            {
                return;
            }
            live = !live;
            foreach (var c in components.ToList())
            {
                if (live)
                {
                    c.Wake();
                }
                else if (c.isEnabled)
                {
                    c.Send("OnDisable");
                    (c as MonoBehaviour)?.coroutines.Clear();
                }
            }
            foreach (var child in transform.children.ToList())
            {
                child.gameObject.Refresh();
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            c.gameObject = this;
            components.Add(c);
            if (live)
            {
                c.Wake();
            }
            return c;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() where T : Component
        {
            // Inactive children are searched too. Unity's one-argument GetComponentInChildren
            // returns only components on active objects.
            return GetComponent<T>() ?? transform.children.Select(t => t.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
        }

        public bool CompareTag(string tag) => this.tag == tag;

        /// <summary>
        /// A message that no component receives is dropped silently. Unity's default SendMessage
        /// logs an error when nothing receives it.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var c in components.ToList())
            {
                c.Send(methodName, value);
            }
        }

        /// <summary>
        /// Only plain names match here, whereas Unity's Find also takes a path with slashes.
        /// </summary>
        public static GameObject Find(string name) => all.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();

        internal GameObject Copy(Transform parent)
        {
            var copy = new GameObject(name + (parent == null ? "(Clone)" : "")) { tag = tag, activeSelf = activeSelf, prefab = true };
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.localScale = transform.localScale;
            copy.transform.SetParent(parent, false);
            foreach (var c in components.Skip(1))
            {
                copy.components.Add(c.Clone(copy));
            }
            foreach (var child in transform.children)
            {
                child.gameObject.Copy(copy.transform).prefab = false;
            }
            return copy;
        }

        internal void Kill()
        {
            foreach (var child in transform.children.ToList())
            {
                child.gameObject.Kill();
            }
            foreach (var c in components.ToList())
            {
                c.Kill();
            }
            destroyed = true;
            transform.SetParent(null, false);
            all.Remove(this);
        }
    }

    public class Component : Object
    {
        static Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        bool awake;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        internal virtual bool isEnabled => true;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);

        // Finds a message by name whatever its access, in this class or a base class.
        internal object Send(string message, params object[] args)
        {
            if (!messages.TryGetValue((GetType(), message), out var method))
            {
                for (var t = GetType(); t != null && method == null; t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length <= args.Length);
                }
                messages[(GetType(), message)] = method;
            }
            if (method == null)
            {
                return null;
            }
            object result = method.Invoke(this, args.Take(method.GetParameters().Length).ToArray());
            if (result is IEnumerator routine && this is MonoBehaviour mb)
            {
                mb.Run(routine);
            }
            return result;
        }

        internal void Wake()
        {
            if (!awake)
            {
                awake = true;
                Send("Awake");
            }
            if (isEnabled && gameObject.activeInHierarchy)
            {
                Send("OnEnable");
            }
        }

        internal void Kill()
        {
            if (destroyed)
            {
                return;
            }
            if (isEnabled && gameObject.activeInHierarchy)
            {
                Send("OnDisable");
            }
            if (awake)
            {
                Send("OnDestroy");
            }
            destroyed = true;
            gameObject.components.Remove(this);
        }

        internal Component Clone(GameObject owner)
        {
            // This copy is shallow: references to objects inside the copied hierarchy still point
            // at the original's objects. Unity points them at the copies.
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            copy.awake = false;
            copy.ResetCopy();
            return copy;
        }

        internal virtual void ResetCopy()
        {
        }
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get => on;
            set
            {
                if (on != value && gameObject.activeInHierarchy)
                {
                    on = value;
                    if (value)
                    {
                        Wake();
                    }
                    else
                    {
                        Send("OnDisable");
                    }
                }
                on = value;
            }
        }

        internal override bool isEnabled => on;
    }

    public class MonoBehaviour : Behaviour
    {
        internal List<(IEnumerator routine, float wakeAt, int frame)> coroutines = new List<(IEnumerator, float, int)>();
        internal bool started;

        public static void print(object message) => Debug.Log(message);

        public void StartCoroutine(string methodName) => Send(methodName);

        public void InvokeRepeating(string methodName, float time, float repeatRate) => Run(Repeat(methodName, time, repeatRate));

        IEnumerator Repeat(string methodName, float time, float repeatRate)
        {
            yield return new WaitForSeconds(time);
            while (true)
            {
                Send(methodName);
                yield return new WaitForSeconds(repeatRate);
            }
        }

        // Runs up to the first yield at once, as the engine does, then from frame to frame.
        internal void Run(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                coroutines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), Host.frameCount));
            }
        }

        /// <summary>
        /// Host.Frame resumes coroutines only for enabled behaviours on active objects, so
        /// disabling a behaviour pauses its coroutines. In Unity they keep running.
        /// </summary>
        internal void Resume()
        {
            foreach (var c in coroutines.ToList())
            {
                if (coroutines.Contains(c) && c.frame < Host.frameCount && Time.time >= c.wakeAt - 1e-4f)
                {
                    coroutines.Remove(c);
                    Run(c.routine);
                }
            }
        }

        internal override void ResetCopy()
        {
            coroutines = new List<(IEnumerator, float, int)>();
            started = false;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored, so AddComponent adds no required component. Unity adds the required
        /// component alongside.
        /// </summary>
        public RequireComponent(Type type)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}
