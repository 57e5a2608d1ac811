// Plain stand-in for the Unity engine (shared/engine.md): what the player sees and hears is printed,
// and scenes are registered by the host as code that builds them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Component
    {
        /// <summary>
        /// Returns the first object with a Camera, active or not and without any tag check; Unity's
        /// Camera.main needs an enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => Engine.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    public class Light : Component
    {
        float shownRange;
        public float range { get => shownRange; set => Show(ref shownRange, value, "range"); }
    }

    public class ParticleSystem : Component
    {
        public void Play() => Console.WriteLine(name + ": particles play");
    }

    public class Sprite : Object { }
    public class AudioClip : Object { }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play(ulong delay = 0)
        {
            if (!AudioListener.pause) Console.WriteLine(name + ": plays " + clip);
        }
    }

    public enum FontStyle { Normal, Italic }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        string shownText = "";
        FontStyle shownStyle;
        public string text { get => shownText; set => Show(ref shownText, value, "text"); }
        public FontStyle fontStyle { get => shownStyle; set => Show(ref shownStyle, value, "fontStyle"); }
    }

    public class Image : Component
    {
        Sprite shownSprite;
        public Sprite sprite { get => shownSprite; set => Show(ref shownSprite, value, "sprite"); }
    }

    public class Slider : Component
    {
        float shownValue;
        /// <summary>
        /// The value is stored unclamped, whereas Unity's Slider clamps value to its
        /// minValue..maxValue range, 0 to 1 by default.
        /// </summary>
        public float value { get => shownValue; set => Show(ref shownValue, value, "value"); }
    }

    public class Button : Component
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        UnityAction calls;
        public void AddListener(UnityAction call) => calls += call;
        public void Invoke() => calls?.Invoke();
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    public static class SceneManager
    {
        // Registered by the host, in build index order.
        public static readonly List<(string name, Action build)> scenes = new List<(string name, Action build)>();
        internal static int active;

        public static Scene GetActiveScene() => new Scene { buildIndex = active, name = scenes[active].name };
        public static void LoadScene(int sceneBuildIndex) => Engine.sceneToLoad = sceneBuildIndex;
        public static void LoadScene(string sceneName) => LoadScene(scenes.FindIndex(s => s.name == sceneName));
    }
}
