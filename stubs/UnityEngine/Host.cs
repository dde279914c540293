// Not part of Unity: the host's side of the engine stand-in. It runs frames, feeds keys, mouse
// buttons and the pointer, sets serialized fields and keeps what the last frame drew.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CnControls;

namespace UnityEngine
{
    public static class Host
    {
        internal static int frame;
        private static GameObject pressedObject;

        /// <summary>
        /// Labels and gizmos drawn by the last frame.
        /// </summary>
        public static readonly List<string> Screen = new List<string>();

        /// <summary>
        /// Empties the scene and the host's state, for a new run.
        /// </summary>
        public static void Reset()
        {
            Object.DestroyPending();
            foreach (GameObject gameObject in GameObject.All())
            {
                gameObject.DestroyNow();
            }
            Time.now = 0;
            Input.Clear();
            PlayerPrefs.DeleteAll();
            CnInputManager.SetAxis("Horizontal", 0);
            CnInputManager.SetAxis("Vertical", 0);
            Physics.touching.Clear();
            Screen.Clear();
        }

        /// <summary>
        /// Sets a field by name, private [SerializeField] ones included, as a scene file would.
        /// </summary>
        public static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
        }

        public static void Press(KeyCode key)
        {
            Input.held.Add(key);
            Input.down.Add(key);
        }

        public static void Release(KeyCode key)
        {
            Input.held.Remove(key);
            Input.up.Add(key);
        }

        public static void MoveMouse(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0);
        }

        public static void Frames(int count, float deltaTime)
        {
            for (int i = 0; i < count; i++)
            {
                Frame(deltaTime);
            }
        }

        /// <summary>
        /// One frame, in this order: Awake for scripts of newly active objects, Start for enabled
        /// ones not yet started, physics (trigger and collision messages), WaitForFixedUpdate
        /// coroutines, OnMouseDown/OnMouseUp, Update, due Invokes, null and WaitForSeconds
        /// coroutines, OnDrawGizmos, OnGUI, WaitForEndOfFrame coroutines, then pending Destroys.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            frame++;
            Time.deltaTime = deltaTime;
            Time.now += deltaTime;
            foreach (MonoBehaviour script in Scripts().Where(s => !s.awoken))
            {
                script.awoken = true;
                script.Send("Awake");
            }
            foreach (MonoBehaviour script in Scripts().Where(s => !s.started && s.enabled))
            {
                script.started = true;
                script.Send("Start");
            }
            Physics.Step();
            Each(s => s.Resume(0));
            Mouse();
            Each(s => s.Send("Update"), true);
            Each(s => s.RunInvokes());
            Each(s => s.Resume(1));
            Screen.Clear();
            Each(s => s.Send("OnDrawGizmos"), true);
            Each(s => s.Send("OnGUI"), true);
            Each(s => s.Resume(2));
            Object.DestroyPending();
            Input.down.Clear();
            Input.up.Clear();
        }

        private static MonoBehaviour[] Scripts()
        {
            return GameObject.All().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray();
        }

        private static void Each(System.Action<MonoBehaviour> action, bool updates = false)
        {
            foreach (MonoBehaviour script in Scripts())
            {
                if (script.gameObject.activeInHierarchy && (!updates || script.started && script.enabled))
                {
                    action(script);
                }
            }
        }

        internal static void Send(GameObject target, string message, object arg = null)
        {
            if (target && target.activeInHierarchy)
            {
                foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToArray())
                {
                    script.Send(message, arg);
                }
            }
        }

        /// <summary>
        /// A left press over a collider gives its object OnMouseDown; the release gives the same
        /// object OnMouseUp.
        /// </summary>
        private static void Mouse()
        {
            if (Input.down.Contains(KeyCode.Mouse0) && Camera.main)
            {
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                pressedObject = Physics.Hits(ray, float.MaxValue, ~0).OrderBy(h => h.distance).Select(h => h.collider.gameObject).FirstOrDefault();
                Send(pressedObject, "OnMouseDown");
            }
            if (Input.up.Contains(KeyCode.Mouse0))
            {
                Send(pressedObject, "OnMouseUp");
                pressedObject = null;
            }
        }
    }
}
