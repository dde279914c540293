// Stand-in for Unity's input, time, screen and camera: keys, mouse buttons and the pointer are fed
// by the host (Host.cs); the screen has a fixed size.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { None, Space, F, R, UpArrow, DownArrow, RightArrow, LeftArrow, Mouse0, Mouse1, Mouse2 }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; internal set; }

        internal static void Clear()
        {
            held.Clear();
            down.Clear();
            up.Clear();
            mousePosition = Vector3.zero;
        }

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        /// <summary>
        /// True only in the frame the key was pressed.
        /// </summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return down.Contains(KeyCode.Mouse0 + button);
        }

        /// <summary>
        /// -1, 0 or 1 from the arrow keys, without smoothing.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            KeyCode[] keys = axisName == "Horizontal" ? new[] { KeyCode.RightArrow, KeyCode.LeftArrow } : new[] { KeyCode.UpArrow, KeyCode.DownArrow };
            return (GetKey(keys[0]) ? 1 : 0) - (GetKey(keys[1]) ? 1 : 0);
        }
    }

    public struct Touch
    {
        public int fingerId;
    }

    public static class Time
    {
        internal static double now;

        public static float deltaTime { get; internal set; }
    }

    public static class Screen
    {
        public static int width => 800;
        public static int height => 600;
    }

    public sealed class Camera : Behaviour
    {
        public float fieldOfView = 60;

        /// <summary>
        /// The enabled camera on the first active object tagged "MainCamera".
        /// </summary>
        public static Camera main => GameObject.All().Where(g => g.activeInHierarchy && g.tag == "MainCamera").SelectMany(g => g.components).OfType<Camera>().FirstOrDefault(c => c.enabled);

        /// <summary>
        /// A perspective ray from the camera's position through the screen point, looking along +z.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float half = Screen.height / 2f, scale = MathF.Tan(fieldOfView * MathF.PI / 360) / half;
            return new Ray(transform.position, new Vector3((position.x - Screen.width / 2f) * scale, (position.y - half) * scale, 1));
        }
    }
}
