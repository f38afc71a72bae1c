// Stand-in for UnityEngine's static services (Time, Input, GUI, Application, PlayerPrefs, Screen,
// AudioListener, Resources) and SceneManagement: each keeps its state for Host and the scripts.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;

        public static float time { get; internal set; }

        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        public static bool GetKey(KeyCode key)
        {
            return Host.pressed.ContainsKey(key.ToString());
        }

        public static bool GetKeyDown(KeyCode key)
        {
            int frame;
            return Host.pressed.TryGetValue(key.ToString(), out frame) && frame == Host.frame;
        }

        public static bool GetKeyUp(KeyCode key)
        {
            int frame;
            return Host.released.TryGetValue(key.ToString(), out frame) && frame == Host.frame;
        }

        public static bool GetButton(string buttonName)
        {
            return Host.pressed.ContainsKey(buttonName);
        }
    }

    public static class GUI
    {
        public static GUISkin skin;

        public static void Label(Rect position, string text, string style)
        {
            Host.labels.Add(text);
        }

        /// <summary>
        /// Position and style are ignored and nothing is drawn, and the result is true once for
        /// each queued click with this text, unlike Unity, which tests the mouse against the
        /// rectangle.
        /// </summary>
        public static bool Button(Rect position, string text, string style)
        {
            Host.buttons.Add(text);
            return Host.clicks.Remove(text);
        }
    }

    public static class Application
    {
        public static void LoadLevel(string name)
        {
            Host.load = name;
        }

        public static void Quit()
        {
            Host.quit = true;
        }

        public static void OpenURL(string url)
        {
            Host.url = url;
        }
    }

    public static class PlayerPrefs
    {
        internal static Dictionary<string, object> store = new Dictionary<string, object>();

        public static int GetInt(string key)
        {
            object value;
            return store.TryGetValue(key, out value) && value is int ? (int)value : 0;
        }

        public static void SetInt(string key, int value)
        {
            store[key] = value;
        }

        public static string GetString(string key)
        {
            object value;
            return store.TryGetValue(key, out value) && value is string ? (string)value : "";
        }

        public static void SetString(string key, string value)
        {
            store[key] = value;
        }

        /// <summary>
        /// Does nothing in this stub, where the store lives only in memory, unlike Unity, which
        /// writes the prefs to disk.
        /// </summary>
        public static void Save()
        {
        }
    }

    public enum ScreenOrientation
    {
        Landscape,
        LandscapeRight
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
        public static ScreenOrientation orientation;
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public static class Resources
    {
        /// <summary>
        /// An asset named path when a file of that name lies in Resources beside the build, else null.
        /// </summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            if (!Directory.Exists(folder) || Directory.GetFiles(folder, path + ".*").Length == 0)
            {
                return null;
            }
            T asset = new T();
            asset.name = path;
            return asset;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Application.LoadLevel(sceneName);
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = Host.scene };
        }
    }
}
