// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Transform, Behaviour, MonoBehaviour and the coroutine yield instructions). Unity is not rebuilt:
// only what the game's scripts call, run by the frame driver in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        private static readonly List<Object> pending = new List<Object>();
        internal bool destroyed;

        public virtual string name { get; set; }

        /// <summary>
        /// Deferred to the end of the frame, as in Unity.
        /// </summary>
        public static void Destroy(Object obj)
        {
            pending.Add(obj);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return GameObject.All().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
        }

        internal static void DestroyPending()
        {
            foreach (Object obj in pending.ToArray())
            {
                obj.DestroyNow();
            }
            pending.Clear();
        }

        internal virtual void DestroyNow()
        {
            destroyed = true;
        }

        private static bool IsNull(Object obj)
        {
            return (object)obj == null || obj.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object obj)
        {
            return !IsNull(obj);
        }

        public override bool Equals(object other)
        {
            return other is Object obj ? this == obj : other == null && IsNull(this);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public sealed class GameObject : Object
    {
        private static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;

        public string tag = "Untagged";
        public int layer;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            all.Add(this);
            AddComponent<Transform>();
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        internal static GameObject[] All()
        {
            return all.ToArray();
        }

        public void SetActive(bool value)
        {
            // Only the flag changes: no OnEnable or OnDisable is sent, unlike Unity.
            active = value;
        }

        /// <summary>
        /// Awake is not called here but in the next Host.Frame, unlike Unity, which calls it at
        /// once on an active object.
        /// </summary>
        public T AddComponent<T>() where T : Component
        {
            T component = Activator.CreateInstance<T>();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        /// <summary>
        /// This object first, then its children depth first; inactive ones are left out.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            if (!activeInHierarchy)
            {
                return new T[0];
            }
            return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        public T GetComponentInParent<T>()
        {
            T component = GetComponent<T>();
            return component != null || transform.parent == null ? component : transform.parent.gameObject.GetComponentInParent<T>();
        }

        /// <summary>
        /// A tag that is not defined gives null here, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return all.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
        }

        /// <summary>
        /// No OnDisable or OnDestroy is sent to the scripts, unlike Unity.
        /// </summary>
        internal override void DestroyNow()
        {
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.DestroyNow();
            }
            transform.SetParent(null);
            all.Remove(this);
            components.ForEach(c => c.destroyed = true);
            destroyed = true;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return gameObject.components.OfType<T>().ToArray();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return gameObject.GetComponentsInChildren<T>();
        }

        internal override void DestroyNow()
        {
            gameObject.components.Remove(this);
            destroyed = true;
        }
    }

    /// <summary>
    /// No rotation: position is the parent's position plus localPosition.
    /// </summary>
    public sealed class Transform : Component
    {
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localEulerAngles;
        public Vector3 localScale = Vector3.one;

        public Vector3 position
        {
            // A parent's scale is ignored as well: a child at localPosition (1, 0, 0) under a
            // parent scaled 2 sits 1 unit from it, where Unity puts it 2 units away.
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public Transform parent => parentTransform;

        /// <summary>
        /// Keeps the world position, as Unity does by default.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            position = world;
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: switching it sends no OnEnable or OnDisable, unlike Unity's property.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        private sealed class Routine
        {
            public IEnumerator body;
            public int frame;
            public double until;
        }

        private readonly List<Routine> routines = new List<Routine>();
        private readonly List<(string method, double time)> invokes = new List<(string, double)>();
        internal bool awoken;
        internal bool started;

        public static void print(object message)
        {
            Console.WriteLine(message);
        }

        public void Invoke(string methodName, float time)
        {
            invokes.Add((methodName, Time.now + time));
        }

        public void CancelInvoke(string methodName)
        {
            invokes.RemoveAll(i => i.method == methodName);
        }

        /// <summary>
        /// Runs the routine at once up to its first yield, as Unity does.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Routine entry = new Routine { body = routine };
            routines.Add(entry);
            Step(entry);
        }

        private void Step(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            routine.frame = Host.frame;
            if (routine.body.Current is WaitForSeconds wait)
            {
                routine.until = Time.now + wait.seconds;
            }
        }

        /// <summary>
        /// Phase 0 resumes WaitForFixedUpdate, 1 null and WaitForSeconds, 2 WaitForEndOfFrame.
        /// Phases 0 and 1 resume only what yielded in an earlier frame.
        /// </summary>
        internal void Resume(int phase)
        {
            foreach (Routine routine in routines.ToArray())
            {
                object wait = routine.body.Current;
                // Any yield other than the three wait types, such as a nested coroutine, resumes
                // the next frame here, where Unity waits for that coroutine to finish.
                int waitPhase = wait is WaitForFixedUpdate ? 0 : wait is WaitForEndOfFrame ? 2 : 1;
                if (waitPhase == phase && (phase == 2 || routine.frame < Host.frame) && !(wait is WaitForSeconds && Time.now < routine.until))
                {
                    Step(routine);
                }
            }
        }

        internal void RunInvokes()
        {
            foreach (var due in invokes.Where(i => Time.now >= i.time).ToArray())
            {
                invokes.Remove(due);
                Send(due.method);
            }
        }

        /// <summary>
        /// Calls a message by name, private methods included, when this script has it.
        /// </summary>
        internal void Send(string message, params object[] args)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(this, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame
    {
    }

    public sealed class WaitForFixedUpdate
    {
    }
}
