// Stand-in for the Unity engine's built-in components and assets: renderers and materials, sound,
// camera, physics bodies and contacts, animator, the UI's Image and Text, and the Android bridge
// classes (declared only). Nothing is drawn, played or simulated: they keep the state the scripts set.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Material : Object
    {
        readonly Dictionary<string, string> tags = new Dictionary<string, string>();
        readonly Dictionary<string, float> values = new Dictionary<string, float>();
        readonly HashSet<string> keywords = new HashSet<string>();
        /// <summary>-1 is the shader's own queue.</summary>
        public int renderQueue = -1;

        public Material(string name) { this.name = name; }

        public void SetOverrideTag(string tag, string value) { tags[tag] = value; }
        public string GetTag(string tag, bool searchFallbacks) { return tags.TryGetValue(tag, out string v) ? v : ""; }
        public void SetInt(string property, int value) { values[property] = value; }
        public int GetInt(string property) { return (int)GetFloat(property); }
        public void SetFloat(string property, float value) { values[property] = value; }
        public float GetFloat(string property) { return values.TryGetValue(property, out float v) ? v : 0; }
        public void EnableKeyword(string keyword) { keywords.Add(keyword); }
        public void DisableKeyword(string keyword) { keywords.Remove(keyword); }
        public bool IsKeywordEnabled(string keyword) { return keywords.Contains(keyword); }
    }

    public class Renderer : Component
    {
        Material[] slots = new Material[0];
        public bool enabled = true;

        /// <summary>The renderer's own first material.</summary>
        public Material material { get { return slots.FirstOrDefault(); } }

        /// <summary>Get returns a copy of the array; only a set changes the renderer's materials.</summary>
        public Material[] materials { get { return (Material[])slots.Clone(); } set { slots = (Material[])value.Clone(); } }
    }

    public class MeshRenderer : Renderer
    {
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { isPlaying = true; }
    }

    public class Camera : Behaviour
    {
        /// <summary>The enabled camera on the first active object tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                return EngineHost.objects.Where(o => o.CompareTag("MainCamera") && o.activeInHierarchy)
                    .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
            }
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
    }

    public class Collision
    {
        public Collider collider { get; }
        public Collision(Collider collider) { this.collider = collider; }
    }

    /// <summary>Plays nothing: a trigger only reaches a state machine that is not here.</summary>
    public class Animator : Behaviour
    {
        public void SetTrigger(string name) { }
    }

    public class AndroidJavaClass
    {
    }

    public class AndroidJavaObject
    {
    }
}

namespace UnityEngine.Rendering
{
    public enum BlendMode { Zero = 0, One = 1, OneMinusSrcAlpha = 10 }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Text : Behaviour
    {
        public string text;
    }
}
