// Stand-in for the Unity engine's art, sound and camera (Sprite, Material, Font, TextAsset,
// AudioClip, RuntimeAnimatorController, Renderer, SpriteRenderer, LineRenderer, AudioSource,
// Animator, Camera). Art and sound are blank: an asset is an empty object with a name, an
// Animator keeps its parameters and plays nothing but its clip events, an AudioSource plays nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
        /// <summary>Blank art: world units per side, for a SpriteRenderer's bounds.</summary>
        public Vector2 size = Vector2.one;
    }
    public class Material : Object { }
    public class Font : Object { }
    public class TextAsset : Object
    {
        public string text = "";
    }
    public class AudioClip : Object { }
    public class RuntimeAnimatorController : Object { }

    public class Renderer : Component
    {
        public Material material;
        public int sortingOrder;
        public bool enabled = true;
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public override Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                Vector2 size = sprite ? sprite.size : Vector2.zero;
                return new Bounds(transform.position, new Vector3(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y), 0));
            }
        }
    }

    public class LineRenderer : Renderer
    {
        public Vector3[] points = new Vector3[2];
        public Color startColor = Color.white, endColor = Color.white;
        public float startWidth = 1, endWidth = 1;
        public void SetPosition(int index, Vector3 position) { points[index] = position; }
        public Vector3 GetPosition(int index) { return points[index]; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1;
        /// <summary>Sound is blank, so nothing is ever playing.</summary>
        public bool isPlaying { get { return false; } }
        public void Play() { }
        public void Stop() { }
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        public float speed = 1;
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        // the clips' events: (parameter, time, method, on which objects); copied with the object as a prefab's clips are
        List<(string parameter, float time, string method, System.Func<GameObject, bool> when)> clip_events = new List<(string, float, string, System.Func<GameObject, bool>)>();
        /// <summary>Host (not Unity's API): a placeholder clip's event, called by name on this object's scripts time seconds
        /// (of game time, at speed 1) after the bool parameter turns true or the trigger is set; with when, only on the objects
        /// it holds for (one prefab whose clip differs by what a script sets later).</summary>
        public void AddClipEvent(string parameter, float time, string method, System.Func<GameObject, bool> when = null) { clip_events.Add((parameter, time, method, when)); }
        public void SetBool(string name, bool value)
        {
            bool was = GetBool(name);
            parameters[name] = value;
            if (value && !was) Play(name);
        }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public void SetTrigger(string name) { parameters[name] = true; Play(name); }
        void Play(string parameter)
        {
            foreach (var e in clip_events)
                if (e.parameter == parameter && (e.when == null || e.when(gameObject)))
                    foreach (MonoBehaviour m in GetComponents<MonoBehaviour>()) m.Invoke(e.method, e.time / speed);
        }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }
        public float GetFloat(string name) { return parameters.TryGetValue(name, out object v) && v is float f ? f : 0; }
    }

    public class Camera : Behaviour
    {
        public Color backgroundColor;
        public float orthographicSize = 5;
        /// <summary>The enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject g in GameObject.FindGameObjectsWithTag("MainCamera")) { Camera c = g.GetComponent<Camera>(); if (c) return c; }
                return null;
            }
        }
        /// <summary>An orthographic view of Screen.width x Screen.height pixels centred on the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unit = 2 * orthographicSize / Screen.height;
            Vector3 o = transform.position;
            return new Vector3(o.x + (p.x - Screen.width / 2f) * unit, o.y + (p.y - Screen.height / 2f) * unit, p.z);
        }
    }

    public static class Screen
    {
        public static int width = 1920;
        public static int height = 1080;
    }
}
