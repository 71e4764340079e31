// Stand-in for the Unity engine: scenes, the application, logging and saved preferences.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum RuntimePlatform { LinuxPlayer, WindowsPlayer, Android, IPhonePlayer }

    public static class Application
    {
        /// <summary>
        /// A settable field fixed at LinuxPlayer unless the host changes it, unlike Unity, whose
        /// read-only value reports the platform actually running.
        /// </summary>
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

        public static int loadedLevel { get { return SceneManager.GetActiveScene().buildIndex; } }

        public static void OpenURL(string url) { Engine.Print("URL: " + url); }

        public static void Quit()
        {
            Engine.Print("Application.Quit");
            Engine.QuitRequested = true;
        }

        public static void LoadLevel(int index) { SceneManager.LoadScene(index); }
        public static void LoadLevel(string name) { SceneManager.LoadScene(name); }
        public static AsyncOperation LoadLevelAsync(int index) { return SceneManager.LoadSceneAsync(index); }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }
        public static void LogError(object message) { Engine.Print("Error: " + message); }
        /// <summary>
        /// Draws nothing in this stub, unlike Unity, which shows the ray in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir) { }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Holds only ints, kept in memory and cleared by Engine.Reset; Unity's PlayerPrefs also
        /// store floats and strings and persist between runs.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }

    public class WWW
    {
        public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }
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
        static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        static int active = -1, pending = -1;
        static AsyncOperation loadingOperation;

        /// <summary>Registers the next scene of the build list with the host's builder for it.</summary>
        public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = active, name = active < 0 ? null : scenes[active].Key };
        }

        public static void LoadScene(int index) { pending = index; }
        /// <summary>
        /// An unknown name gives index -1, so nothing loads and nothing is logged, unlike Unity,
        /// which logs an error.
        /// </summary>
        public static void LoadScene(string name) { LoadScene(scenes.FindIndex(s => s.Key == name)); }

        public static AsyncOperation LoadSceneAsync(int index)
        {
            loadingOperation = new AsyncOperation { scene = index };
            return loadingOperation;
        }

        internal static void Reset()
        {
            scenes.Clear();
            active = pending = -1;
            loadingOperation = null;
        }

        /// <summary>An asynchronous load reports 0.9 for one frame, then loads; a plain load happens at once. The new scene's scripts get Awake and OnEnable, then Start.</summary>
        internal static void EndOfFrame()
        {
            AsyncOperation operation = null;
            if (loadingOperation != null && loadingOperation.progress < 0.9f) loadingOperation.progress = 0.9f;
            else if (loadingOperation != null)
            {
                operation = loadingOperation;
                pending = operation.scene;
                loadingOperation = null;
            }
            if (pending < 0) return;
            int index = pending;
            pending = -1;
            List<GameObject> unloaded = Engine.objects.FindAll(g => g.transform.parent == null && !g.keep);
            Engine.DestroyNow(unloaded.ToArray());
            active = index;
            Engine.Print("Scene " + index + " " + scenes[index].Key);
            Engine.loading = true;
            try
            {
                scenes[index].Value();
            }
            finally
            {
                Engine.loading = false;
            }
            Engine.AwakeAll();
            Engine.FlushDestroyed();
            Engine.StartPending();
            if (operation != null)
            {
                operation.progress = 1;
                operation.isDone = true;
            }
        }
    }
}
