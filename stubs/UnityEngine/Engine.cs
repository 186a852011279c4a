// Stand-in for Unity: camera, rendering, lights, animator, audio, cursor, screen and immediate-mode
// GUI; nothing is drawn or heard, but the state the scripts set and read is kept.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera c in Host.Live<Camera>()) if (c.enabled && c.tag == "MainCamera") return c;
                return null;
            }
        }

        /// <summary>x and y run 0 to 1 across the view; z is the depth in front of the camera.</summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float tan = Mathf.Sin(fieldOfView * 0.5f * Mathf.Deg2Rad) / Mathf.Cos(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float aspect = (float)Screen.width / Screen.height;
            return new Vector3(0.5f + p.x / (p.z * tan * aspect) * 0.5f, 0.5f + p.y / (p.z * tan) * 0.5f, p.z);
        }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Material() { }
        public Material(Color color) { this.color = color; }
        public void Lerp(Material start, Material end, float t) { color = Color.Lerp(start.color, end.color, t); }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();

        /// <summary>Enabled, active and inside some enabled camera's view.</summary>
        public bool isVisible
        {
            // Tests only the transform's position against each camera's view; Unity's isVisible
            // instead reports whether the renderer's bounds survived culling by any camera, shadow
            // casting included.
            get
            {
                if (!enabled || !gameObject.activeInHierarchy) return false;
                foreach (Camera c in Host.Live<Camera>())
                {
                    Vector3 v = c.WorldToViewportPoint(transform.position);
                    if (c.enabled && v.z > 0f && v.x >= 0f && v.x <= 1f && v.y >= 0f && v.y <= 1f) return true;
                }
                return false;
            }
        }
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
        public float range = 10f;
        public Color color = Color.white;
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class ParticleSystem : Component
    {
        bool emitting;
        public EmissionModule emission { get { return new EmissionModule(this); } }

        public struct EmissionModule
        {
            readonly ParticleSystem system;
            internal EmissionModule(ParticleSystem system) { this.system = system; }
            public bool enabled { get { return system.emitting; } set { system.emitting = value; } }
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        internal bool playback;

        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
        public void SetInteger(string name, int value) { ints[name] = value; }
        public int GetInteger(string name) { return ints.TryGetValue(name, out int v) ? v : 0; }
        public void StartPlayback() { playback = true; }
        public void StopPlayback() { playback = false; }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }
        /// <summary>Made by the host: a name and a length in seconds.</summary>
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public int timeSamples;
        public float maxDistance = 500f;
        public float spatialBlend;
        public bool playOnAwake = true;
        float volumeField = 1f;
        bool playing, paused;
        float startedAt;

        public float volume { get { return volumeField; } set { volumeField = Mathf.Clamp01(value); } }

        internal override void Wake() { if (playOnAwake && clip != null && isActiveAndEnabled) Play(); }

        /// <summary>Until the clip's length has passed, unless looping; never with no clip.</summary>
        public bool isPlaying
        {
            get
            {
                if (!playing || paused || !isActiveAndEnabled || clip == null) return false;
                return loop || Time.time - startedAt < clip.length;
            }
        }

        public void Play() { PlayDelayed(0f); }
        public void PlayDelayed(float delay) { playing = true; paused = false; startedAt = Time.time + delay; }
        public void Stop() { playing = false; paused = false; }
        public void Pause() { paused = true; }

        /// <summary>A temporary "One shot audio" object plays the clip and is removed when it ends.</summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f)
        {
            GameObject go = new GameObject("One shot audio");
            go.transform.position = position;
            AudioSource s = go.AddComponent<AudioSource>();
            s.clip = clip;
            s.volume = volume;
            s.Play();
            Host.timedDestroys.Add(new KeyValuePair<float, GameObject>(Time.time + (clip == null ? 0f : clip.length), go));
        }
    }

    public enum AudioReverbPreset { Off, Generic, StoneCorridor }

    public class AudioReverbFilter : Behaviour
    {
        public AudioReverbPreset reverbPreset = AudioReverbPreset.Generic;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1920 by 1080 in this stub; Unity reports the actual screen or window size.
        /// </summary>
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
    }

    public enum CursorLockMode { None, Locked }
    public enum CursorMode { Auto }

    public static class Cursor
    {
        public static bool visible = true;
        public static CursorLockMode lockState;
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { Host.CursorTexture = texture; }
    }

    public class GUIStyle { }

    public static class GUI
    {
        public static void DrawTexture(Rect position, Texture image) { Host.Drawn.Add(new KeyValuePair<Rect, object>(position, image)); }
        public static void Label(Rect position, string text, GUIStyle style) { Host.Drawn.Add(new KeyValuePair<Rect, object>(position, text)); }
    }

    public class Canvas : Behaviour { }

    public class CanvasGroup : Component
    {
        float alphaField = 1f;
        /// <summary>Clamped to 0..1.</summary>
        public float alpha { get { return alphaField; } set { alphaField = Mathf.Clamp01(value); } }
    }

    public class CanvasRenderer : Component
    {
        float from = 1f, to = 1f, start, duration;
        bool realtime;

        public void SetAlpha(float alpha) { from = to = alpha; duration = 0f; }
        public float GetAlpha()
        {
            float now = realtime ? Time.realtimeSinceStartup : Time.time;
            return duration <= 0f ? to : Mathf.Lerp(from, to, (now - start) / duration);
        }
        internal void Fade(float alpha, float seconds, bool ignoreTimeScale)
        {
            from = GetAlpha();
            to = alpha;
            realtime = ignoreTimeScale;
            start = realtime ? Time.realtimeSinceStartup : Time.time;
            duration = seconds;
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public CanvasRenderer canvasRenderer
        {
            get { return GetComponent<CanvasRenderer>() ?? gameObject.AddComponent<CanvasRenderer>(); }
        }
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { canvasRenderer.Fade(alpha, duration, ignoreTimeScale); }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic { }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float stoppingDistance;
        public int areaMask = -1;
        bool stopped, hasDestination;
        Vector3 target;

        public Vector3 destination
        {
            get { return hasDestination ? target : transform.position; }
            set { SetDestination(value); }
        }

        public bool SetDestination(Vector3 target)
        {
            this.target = target;
            hasDestination = true;
            return true;
        }

        public void Stop() { stopped = true; }
        public void Resume() { stopped = false; }

        /// <summary>Measured at the agent's own height.</summary>
        public float remainingDistance
        {
            get { return hasDestination ? Vector3.Distance(Level(target), transform.position) : 0f; }
        }

        /// <summary>With no navigation mesh every point is reachable.</summary>
        public bool CalculatePath(Vector3 targetPosition, NavMeshPath path) { return true; }

        Vector3 Level(Vector3 p) { return new Vector3(p.x, transform.position.y, p.z); }

        /// <summary>
        /// Moves in a straight line at speed and ignores stoppingDistance and obstacles; a Unity
        /// agent follows a path on the navigation mesh and stops stoppingDistance short of the
        /// target.
        /// </summary>
        internal void Move(float dt)
        {
            if (enabled && !stopped && hasDestination)
                transform.position = Vector3.MoveTowards(transform.position, Level(target), speed * dt);
        }
    }

    public class NavMeshObstacle : Behaviour { }

    public class NavMeshPath { }

    public struct NavMeshHit
    {
        public Vector3 position;
    }

    public static class NavMesh
    {
        /// <summary>
        /// Returns the source position itself; Unity returns the nearest point on a navigation mesh
        /// edge.
        /// </summary>
        public static bool FindClosestEdge(Vector3 sourcePosition, out NavMeshHit hit, int areaMask)
        {
            hit = new NavMeshHit { position = sourcePosition };
            return true;
        }
    }
}
