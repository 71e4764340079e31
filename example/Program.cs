// The example host: plays the part of the Unity player for the game's scripts on the engine stand-in.
// It builds each scene's objects, runs the frames and takes typed commands, one a line.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using ControlFreak2;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example
{
    public static class Host
    {
        /// <summary>A fresh engine with the scene list, the Android platform and the Purchaser kept across scenes.</summary>
        public static void Setup()
        {
            Engine.Reset();
            Application.platform = RuntimePlatform.Android;
            LayerMask.layerNames[8] = "Interactive Objs";
            Scenes.Register();
            Purchaser purchaser = new GameObject("Purchaser").AddComponent<Purchaser>();
            purchaser.products = Enumerable.Range(0, 11).Select(i => new InappsIds { Id = "inapp" + i, isConsumable = false }).ToArray();
        }

        /// <summary>Loads the scene given by index or name and runs its first frame.</summary>
        public static void Start(string scene)
        {
            int index;
            if (int.TryParse(scene, out index)) SceneManager.LoadScene(index);
            else SceneManager.LoadScene(scene);
            Engine.Frame();
        }

        /// <summary>Carries out one typed command and runs a frame after it; false for quit.</summary>
        public static bool Execute(string line)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return true;
            switch (words[0])
            {
                case "quit":
                    return false;
                case "wait":
                    Engine.Run(Number(words[1]));
                    return true;
                case "show":
                    Show();
                    return true;
                case "move":
                    Find(words[1]).transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
                    break;
                case "look":
                    Find(words[1]).transform.LookAt(new Vector3(Number(words[2]), Number(words[3]), Number(words[4])));
                    break;
                case "button":
                    CF2Input.PressButton(string.Join(" ", words.Skip(1)));
                    break;
                case "axis":
                    CF2Input.SetAxis(string.Join(" ", words.Skip(1).Take(words.Length - 2)), Number(words[words.Length - 1]));
                    break;
                case "click":
                    Click(Find(words[1]));
                    break;
                case "key":
                    CF2Input.SetKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]), words.Length < 3 || bool.Parse(words[2]));
                    break;
                default:
                    Call(words);
                    break;
            }
            Engine.Frame();
            return true;
        }

        static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

        static GameObject Find(string name)
        {
            GameObject go = GameObject.Find(name);
            if (go == null) throw new ArgumentException("No active object " + name);
            return go;
        }

        /// <summary>Presses the object's UI button as a touch would: its listeners run only while it is interactable.</summary>
        static void Click(GameObject go)
        {
            Button button = go.GetComponent<Button>();
            if (button == null) throw new ArgumentException("No button on " + go.name);
            if (button.interactable) button.onClick.Invoke();
        }

        /// <summary>Calls a public method of a script on the named object, as a wired button would.</summary>
        static void Call(string[] words)
        {
            if (words.Length < 2) throw new ArgumentException("Unknown command " + words[0]);
            string[] args = words.Skip(2).ToArray();
            foreach (MonoBehaviour script in Find(words[0]).GetComponents<MonoBehaviour>())
            {
                MethodInfo method = script.GetType().GetMethods().FirstOrDefault(m => m.Name == words[1] && m.GetParameters().Length == args.Length);
                if (method == null) continue;
                object[] values = method.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
                try
                {
                    method.Invoke(method.IsStatic ? null : script, values);
                }
                catch (TargetInvocationException e)
                {
                    Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
                }
                return;
            }
            throw new ArgumentException("No method " + words[1] + " on " + words[0]);
        }

        static void Show()
        {
            Scene scene = SceneManager.GetActiveScene();
            Engine.Print("Scene " + scene.buildIndex + " " + scene.name);
            foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.enabled))
            {
                Engine.Print("  " + text.name + ": " + text.text.Replace("\n", " "));
            }
        }

        static void Main(string[] args)
        {
            Setup();
            Start(args.Length > 0 ? args[0] : "0");
            string line;
            while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
            {
                try
                {
                    if (!Execute(line)) break;
                }
                catch (Exception e)
                {
                    Engine.Print(e.Message);
                }
            }
        }
    }
}
