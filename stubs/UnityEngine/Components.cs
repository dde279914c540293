// Stand-in for the rest of the Unity API the game's scripts call: animation, audio, rendering,
// immediate-mode GUI, gizmos, PlayerPrefs and the inspector attributes. Nothing is drawn or
// heard; the state is kept for the host to read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    public sealed class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool value) && value;
        }
    }

    public sealed class AnimationClip : Object
    {
    }

    /// <summary>
    /// Keeps which clip plays; clips do not end by themselves.
    /// </summary>
    public sealed class Animation : Behaviour
    {
        private readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
        private string playing;

        public AnimationClip clip;

        public void AddClip(AnimationClip clip, string newName)
        {
            clips[newName] = clip;
        }

        public bool Play()
        {
            return clip != null && Play(clip.name);
        }

        public bool Play(string animation)
        {
            if (!clips.ContainsKey(animation))
            {
                return false;
            }
            playing = animation;
            return true;
        }

        public bool IsPlaying(string name)
        {
            return playing == name;
        }
    }

    public sealed class AudioSource : Behaviour
    {
        /// <summary>
        /// Stays true until Stop, as no clip is played; in Unity it turns false when a non-looping
        /// clip ends.
        /// </summary>
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public sealed class Material : Object
    {
    }

    public sealed class MeshRenderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public enum TextAnchor { UpperLeft, UpperRight }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public sealed class GUIStyleState
    {
        public Color textColor;
    }

    public sealed class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        /// <summary>
        /// Position and style are ignored and the text is only added to Host.Screen, whereas Unity
        /// draws it.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style)
        {
            Host.Screen.Add(text);
        }
    }

    public static class Gizmos
    {
        public static Color color;

        /// <summary>
        /// Only recorded in Host.Screen for the host to read, whereas Unity draws gizmos in the
        /// editor.
        /// </summary>
        public static void DrawSphere(Vector3 center, float radius)
        {
            Host.Screen.Add($"sphere {center} {radius} {color}");
        }
    }

    /// <summary>
    /// Kept in memory for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static bool HasKey(string key)
        {
            return ints.ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            return ints.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static void DeleteAll()
        {
            ints.Clear();
        }
    }
}
