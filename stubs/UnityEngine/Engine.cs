// Stand-in for the Unity engine's components, input, time, attributes, UI image and scene management.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public float volume = 1f;
        public float pitch = 1f;
        public readonly List<(AudioClip clip, float volumeScale)> Played = new();

        public void PlayOneShot(AudioClip clip, float volumeScale) => Played.Add((clip, volumeScale));
    }

    public class Animator : Component
    {
        private readonly Dictionary<string, bool> _bools = new();

        public void SetBool(string name, bool value) => _bools[name] = value;
        public bool GetBool(string name) => _bools.TryGetValue(name, out bool value) && value;
    }

    public class Mesh : Object { }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh;
    }

    public class Sprite : Object { }

    public static class Gizmos
    {
        public static Color color;
        public static Matrix4x4 matrix;
        public static readonly List<(Mesh mesh, bool wire, Color color, Matrix4x4 matrix)> Drawn = new();

        public static void DrawMesh(Mesh mesh) => Drawn.Add((mesh, false, color, matrix));
        public static void DrawWireMesh(Mesh mesh) => Drawn.Add((mesh, true, color, matrix));
    }

    public static class Input
    {
        public static readonly Dictionary<string, float> Axes = new();

        /// <summary>
        /// Returns the raw value with no smoothing, and 0 for an axis never set, where Unity
        /// smooths keyboard axes and throws for an axis not set up.
        /// </summary>
        public static float GetAxis(string axisName) => GetAxisRaw(axisName);
        public static float GetAxisRaw(string axisName) => Axes.GetValueOrDefault(axisName);
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Random
    {
        /// <summary>
        /// The maximum is never returned here, whereas Unity's float Range can return it.
        /// </summary>
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)System.Random.Shared.NextDouble() * (maxInclusive - minInclusive);
    }

    public static class Debug
    {
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public static class Application
    {
        public static bool isPlaying => true;
    }

    public class SerializeField : Attribute { }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class TextAreaAttribute : Attribute { }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
    }

    /// <summary>
    /// Has no effect here; Unity adds the required component when this one is added.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public float fillAmount;
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        internal static void Loaded(Scene scene, LoadSceneMode mode) => sceneLoaded?.Invoke(scene, mode);
    }
}
