// The example host's scene builders: each builds the objects, inspector values and Canvas paths that a scene's scripts read.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>The build settings' scene list, in the order the scripts load them.</summary>
        public static void Register()
        {
            SceneManager.AddScene("Splash", Splash);
            SceneManager.AddScene("MainMenu", MainMenu);
            SceneManager.AddScene("LevelSelection", LevelSelection);
            SceneManager.AddScene("VehicleSelection", () => Shop(false, "Gun"));
            SceneManager.AddScene("Gameplay", Gameplay);
            SceneManager.AddScene("CharacterSelection", () => Shop(true, "Character"));
            SceneManager.AddScene("GameplayMode2", Gameplay);
            SceneManager.AddScene("Tutorial", TutorialScene);
        }

        /// <summary>A new object, under the parent when one is given.</summary>
        public static GameObject Obj(string name, GameObject parent = null, bool active = true)
        {
            GameObject go = new GameObject(name);
            if (parent != null) go.transform.parent = parent.transform;
            go.SetActive(active);
            return go;
        }

        public static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component
        {
            return Obj(name, parent, active).AddComponent<T>();
        }

        /// <summary>The object at the path under root, made where missing.</summary>
        public static GameObject Path(GameObject root, string path)
        {
            GameObject go = root;
            foreach (string part in path.Split('/'))
            {
                Transform child = go.transform.Find(part);
                go = child != null ? child.gameObject : Obj(part, go);
            }
            return go;
        }

        /// <summary>A Text at the path under root.</summary>
        public static Text Label(GameObject root, string path)
        {
            GameObject go = Path(root, path);
            return go.GetComponent<Text>() ?? go.AddComponent<Text>();
        }

        public static Sprite Art(string name) { return new Sprite { name = name }; }
    }
}
