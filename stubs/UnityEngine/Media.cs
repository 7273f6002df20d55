// Stand-in for the Unity engine (no rendering, no audio decoding): the animator, renderers, audio,
// the camera, resources, scene loading, the UI package and its events. Each keeps the state the
// game sets; sounds, texts and scene loads are printed as lines on standard output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
        public void SetTrigger(string name) { }
        public void Play(string stateName) { }
    }

    public class Material : Object { }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
    }

    public class TrailRenderer : Renderer
    {
        public float time = 5;
    }

    public class Camera : Behaviour
    {
        /// <summary>The camera on the active object tagged MainCamera.</summary>
        public static Camera main => Engine.liveObjects()
            .Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    public class AudioClip : Object { }

    public class TextAsset : Object
    {
        public string text { get; }
        public TextAsset(string text) { this.text = text; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public void Play() => Console.WriteLine("sound " + clip?.name);
        public void PlayOneShot(AudioClip clip, float volumeScale = 1) => Console.WriteLine("sound " + clip?.name);
    }

    public static class Resources
    {
        /// <summary>A registered prefab (or that component on it), a TextAsset from Resources/PATH.json or an
        /// AudioClip from Resources/PATH.wav in the build output; null when nothing is there.</summary>
        public static T Load<T>(string path) where T : Object
        {
            if (path is null) return null;
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (typeof(T) == typeof(TextAsset))
                return File.Exists(file + ".json") ? (T)(Object)new TextAsset(File.ReadAllText(file + ".json")) { name = path } : null;
            if (typeof(T) == typeof(AudioClip))
                return File.Exists(file + ".wav") ? (T)(Object)new AudioClip { name = path } : null;
            return of<T>(Engine.resources.Where(r => r.path == path)).FirstOrDefault();
        }

        /// <summary>The prefabs registered under the folder, in the order registered.</summary>
        public static T[] LoadAll<T>(string path) where T : Object =>
            of<T>(Engine.resources.Where(r => r.path.StartsWith(path + "/"))).ToArray();

        static IEnumerable<T> of<T>(IEnumerable<(string path, GameObject prefab)> found) where T : Object =>
            found.Select(r => typeof(T) == typeof(GameObject) ? r.prefab as T : r.prefab.GetComponent<T>()).Where(o => !(o is null));
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Takes effect at the start of the next frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => Engine.load(sceneBuildIndex);

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            Engine.load(sceneBuildIndex);
            return new AsyncOperation();
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke() => listeners.ToList().ForEach(l => l());
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public class EventTrigger : MonoBehaviour
    {
        public virtual void OnPointerDown(PointerEventData eventData) { }
        public virtual void OnPointerUp(PointerEventData eventData) { }
        public virtual void OnPointerClick(PointerEventData eventData) { }
    }
}

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public class ButtonClickedEvent : Events.UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Image : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Toggle : MonoBehaviour
    {
        public bool isOn;
    }

    public class Text : MonoBehaviour
    {
        string value = "";
        public string text
        {
            get => value;
            set { this.value = value; Console.WriteLine("text " + name + ": " + value); }
        }
    }
}
