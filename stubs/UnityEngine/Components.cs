// Stand-in for Unity's engine components and assets: Animator, audio, sprites, textures, materials, renderers, camera, canvas group.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{

    /// <summary>A blank placeholder of 100×100 pixels, pivot at its centre.</summary>
    public class Sprite : Object
    {
        public Rect rect { get; } = new Rect(0, 0, 100, 100);
        public Vector2 pivot { get; } = new Vector2(50, 50);
    }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        Texture2D() { }
        public Texture2D(int width, int height) { }
    }

    public class Shader : Object
    {
        /// <summary>
        /// This always makes a new shader with the name asked for, where Unity returns null for a
        /// shader it cannot find.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    /// <summary>Keeps the values set on it.</summary>
    public class Material : Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public Shader shader;
        Material() { }
        public Material(Shader shader) { this.shader = shader; name = shader == null ? "" : shader.name; }
        public void SetFloat(string name, float value) => values[name] = value;
        public void SetColor(string name, Color value) => values[name] = value;
        public float GetFloat(string name) => values.TryGetValue(name, out var v) && v is float f ? f : 0;
        public Color GetColor(string name) => values.TryGetValue(name, out var v) && v is Color c ? c : default;
    }

    public class AudioClip : Object { }

    /// <summary>Records what it plays, in order, in <see cref="played"/>.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public readonly List<AudioClip> played = new List<AudioClip>();
        public void Play()
        {
            if (!isActiveAndEnabled || clip == null) return;
            played.Add(clip);
        }
        public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1);
        /// <summary>
        /// volumeScale is ignored here, while Unity scales the one-shot's volume by it.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) { if (isActiveAndEnabled && clip != null) played.Add(clip); }
        public void Pause() { }
    }

    public struct AnimatorStateInfo
    {
        internal int nameHash;
        public float normalizedTime;
        public float length;
        public bool IsName(string name) => nameHash != 0 && nameHash == Animator.StringToHash(name);
    }

    /// <summary>No controller: records the triggers set, in order, in <see cref="triggers"/>; its state is blank.</summary>
    public class Animator : Behaviour
    {
        public readonly List<string> triggers = new List<string>();
        public static int StringToHash(string name) { int h = 17; foreach (char c in name) h = unchecked(h * 31 + c); return h; }
        public void SetTrigger(string name) => triggers.Add(name);
        /// <summary>
        /// This does nothing, so a trigger set earlier stays in triggers, while Unity clears a
        /// pending trigger.
        /// </summary>
        public void ResetTrigger(string name) { }
        /// <summary>
        /// This always returns the blank state, so IsName is false for every name and length is 0,
        /// unlike Unity, which describes the state playing on that layer.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => default;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public string sortingLayerName = "Default";
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer { }
    public class MeshRenderer : Renderer { }

    public class LineRenderer : Renderer
    {
        readonly List<Vector3> points = new List<Vector3>();
        public Color startColor = Color.white, endColor = Color.white;
        public int positionCount
        {
            get => points.Count;
            set { if (value < points.Count) points.RemoveRange(value, points.Count - value); while (points.Count < value) points.Add(Vector3.zero); }
        }
        public void SetPosition(int index, Vector3 position) => points[index] = position;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class CanvasGroup : Behaviour
    {
        public bool interactable = true;
    }

    /// <summary>An orthographic camera looking at a portrait phone screen of 1080×1920 pixels.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public int pixelWidth => 1080;
        public int pixelHeight => 1920;
        /// <summary>The enabled camera tagged "MainCamera"; the blank scene has one.</summary>
        public static Camera main =>
            Engine.SceneObjects().Where(g => g.activeInHierarchy && g.tag == "MainCamera").Select(g => g.components.OfType<Camera>().FirstOrDefault()).FirstOrDefault(c => c != null && c.enabled)
            ?? new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unit = 2 * orthographicSize / pixelHeight;
            var o = transform.position;
            return new Vector3(o.x + (p.x - pixelWidth / 2f) * unit, o.y + (p.y - pixelHeight / 2f) * unit, o.z + p.z);
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
}
