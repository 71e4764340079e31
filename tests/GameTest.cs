/*
 * Gives the test classes a common base. Its constructor clears the game's singleton and static
 * flags, hides the big banner ad and releases held input, then has the host build a new engine.
 * The helpers load scenes, run host command lines and read objects, prefs, the scene index and the
 * log. The assembly attribute runs tests one at a time, since all of this state is static and
 * shared.
 */
using System.Reflection;
using ControlFreak2;
using Example;
using Stores;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Each test starts the game afresh: a new engine, the game's static state cleared, no input held.</summary>
    public abstract class GameTest
    {
        protected GameTest()
        {
            // Clears GameManager's private static instance field by reflection, so no GameManager
            // from an earlier test stays in it.
            typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            LevelManager.isfromStart = true;
            BillingStore.AnswersPaid = false;
            AdmobBigBannerAd.Instance.hideBigBanner();
            CF2Input.SetKey(KeyCode.Escape, false);
            CF2Input.SetAxis("Joystick Move X", 0);
            Host.Setup();
        }

        protected static void Load(string scene) { Host.Start(scene); }

        protected static void Do(params string[] lines)
        {
            foreach (string line in lines) Host.Execute(line);
        }

        /// <summary>
        /// GameObject.Find gives null when no active object has the name, so this throws a
        /// NullReferenceException rather than returning null.
        /// </summary>
        protected static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

        protected static GameObject Obj(string name) { return GameObject.Find(name); }

        protected static int Scene { get { return SceneManager.GetActiveScene().buildIndex; } }

        protected static bool Printed(string line) { return Engine.Log.Contains(line); }

        protected static GameManager Game { get { return GameManager.Instance; } }

        protected static Preferences Prefs { get { return Preferences.Instance; } }
    }
}
