// Stand-in for UnityEngine's assets, plain-state components and attributes (Unity engine is not available here).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite() { }

        public Sprite(string name) { this.name = name; }
    }

    public class AudioClip : Object
    {
        public float length { get; set; } = 1f;
    }

    public class Material : Object
    {
        private readonly Dictionary<string, Vector2> _offsets = new Dictionary<string, Vector2>();
        private readonly Dictionary<string, Vector2> _scales = new Dictionary<string, Vector2>();

        public Vector2 mainTextureOffset { get { Vector2 v; return _offsets.TryGetValue("_MainTex", out v) ? v : new Vector2(0f, 0f); } }
        public Vector2 mainTextureScale { get { Vector2 v; return _scales.TryGetValue("_MainTex", out v) ? v : new Vector2(1f, 1f); } }

        public void SetTextureOffset(string name, Vector2 value) { _offsets[name] = value; }

        public void SetTextureScale(string name, Vector2 value) { _scales[name] = value; }
    }

    public class Renderer : Component
    {
        private Material _material;

        public Material material { get { return _material ?? (_material = new Material()); } set { _material = value; } }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
    }

    public class Camera : Behaviour
    {
        private static Camera _main;

        public static Camera main
        {
            // When no camera has been made yet, this creates a new Main Camera object; Unity
            // instead returns null when no enabled camera is tagged MainCamera.
            get { return _main != null ? _main : (_main = new GameObject("Main Camera").AddComponent<Camera>()); }
        }

        /// <summary>
        /// Returns the position unchanged, where Unity maps screen coordinates through the camera's
        /// projection.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }

    public class CanvasGroup : Component
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public bool enableEmission { get; set; } = true;
        public float startDelay { get; set; }
        public float duration { get; private set; }
        public MainModule main { get { return new MainModule { _system = this }; } }

        public struct MainModule
        {
            internal ParticleSystem _system;
            public float duration { get { return _system.duration; } set { _system.duration = value; } }
        }

        public void Play(bool withChildren)
        {
            foreach (var p in withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this }) p.isPlaying = true;
        }

        public void Stop(bool withChildren)
        {
            foreach (var p in withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this }) p.isPlaying = false;
        }
    }

    public class Animation : Behaviour
    {
        public bool playAutomatically { get; set; } = true;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// Always reports success, while Unity returns false when there is no default clip to play.
        /// </summary>
        public bool Play() { isPlaying = true; return true; }

        public void Stop() { isPlaying = false; }

        /// <summary>
        /// Does nothing here; Unity rewinds the animation's states.
        /// </summary>
        public void Rewind() { }
    }

    public class AudioSource : Behaviour
    {
        private float _end = -1f;

        public AudioClip clip { get; set; }

        public bool isPlaying { get { return Time.time + 0.0001f < _end; } }

        public void Play() { _end = Time.time + (clip != null ? clip.length : 0f); }

        public void Stop() { _end = -1f; }
    }

    public class Collider2D : Behaviour
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute
    {
        public readonly string header;

        public HeaderAttribute(string header) { this.header = header; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class ContextMenu : Attribute
    {
        public ContextMenu(string itemName) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
