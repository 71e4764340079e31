// Stand-in for the Unity engine's player loop: frames, messages, coroutines, invokes, destruction and scene loads.
// The host drives it: it registers scenes with SceneManager.AddScene and runs frames with Engine.Frame or Engine.Run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public const float Step = 0.02f;
        public static readonly List<string> Log = new List<string>();
        public static bool QuitRequested;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static bool loading;
        internal static double now;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public double at, repeat;
            public int frame;
        }

        public static void Print(string line)
        {
            Log.Add(line);
            Console.WriteLine(line);
        }

        /// <summary>Runs frames for that much unscaled time.</summary>
        public static void Run(float seconds)
        {
            long frames = (long)Math.Round(seconds / Step);
            for (long i = 0; i < frames; i++) Frame();
        }

        public static void Frame()
        {
            Time.frameCount++;
            // Each frame lasts exactly Step scaled by timeScale, unlike Unity, where frame times
            // vary; Run(1) thus gives 50 frames of 0.02 s each.
            Time.deltaTime = Step * Time.timeScale;
            now += 0.02 * Time.timeScale; // Step as an exact double, so long runs don't drift
            Time.time = (float)now;
            StartPending();
            foreach (MonoBehaviour mb in Behaviours())
            {
                if (mb.started && mb.isActiveAndEnabled && !mb.destroyed) Send(mb, "Update");
            }
            foreach (Animator animator in Object.FindObjectsOfType<Animator>())
            {
                // Sent with layer 0 to each enabled Animator's object every frame, unlike Unity,
                // which calls OnAnimatorIK only for layers that have IK Pass turned on.
                if (animator.enabled) SendToObject(animator.gameObject, "OnAnimatorIK", 0);
            }
            RunInvokes();
            RunCoroutines();
            Physics.Step();
            FlushDestroyed();
            SceneManager.EndOfFrame();
        }

        /// <summary>Destroys every object and clears the loop's state, as at a fresh start.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.Where(g => g.transform.parent == null).ToArray()) DestroyNow(go);
            objects.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroyQueue.Clear();
            Physics.touching.Clear();
            SceneManager.Reset();
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1;
            Time.frameCount = 0;
            Time.time = 0;
            now = 0;
            QuitRequested = false;
            AudioListener.pause = false;
            Log.Clear();
        }

        /// <summary>Start, once, for each active script that has not had it.</summary>
        internal static void StartPending()
        {
            foreach (MonoBehaviour mb in Behaviours())
            {
                if (!mb.started && mb.isActiveAndEnabled)
                {
                    mb.started = true;
                    Send(mb, "Start");
                }
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            MethodInfo m;
            if (methods.TryGetValue((type, name), out m)) return m;
            for (Type t = type; m == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
            {
                m = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            }
            return methods[(type, name)] = m;
        }

        internal static void Send(MonoBehaviour mb, string message, object arg = null)
        {
            MethodInfo m = FindMethod(mb.GetType(), message);
            if (m == null) return;
            try
            {
                m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException);
            }
        }

        internal static void SendToObject(GameObject go, string message, object arg)
        {
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (mb.isActiveAndEnabled) Send(mb, message, arg);
            }
        }

        static void LogException(Exception e)
        {
            string at = (e.StackTrace ?? "").Split('\n')[0].Trim();
            Debug.LogError(e.GetType().Name + ": " + e.Message + " " + at);
        }

        internal static void Activate(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Send(mb, "Awake");
            }
            if (mb.enabled && !mb.enableSent && mb.gameObject.activeInHierarchy)
            {
                mb.enableSent = true;
                Send(mb, "OnEnable");
            }
        }

        static void Deactivate(MonoBehaviour mb)
        {
            coroutines.RemoveAll(c => c.owner == mb);
            if (!mb.enableSent) return;
            mb.enableSent = false;
            Send(mb, "OnDisable");
        }

        /// <summary>Sends Awake/OnEnable or OnDisable through a subtree whose activity changed.</summary>
        internal static void SetActiveTree(GameObject go, bool active)
        {
            if (loading) return;
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (active && go.activeInHierarchy) Activate(mb);
                else if (!active) Deactivate(mb);
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf) SetActiveTree(child.gameObject, active);
            }
        }

        internal static void AwakeAll()
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
                {
                    if (go.activeInHierarchy) Activate(mb);
                }
            }
        }

        internal static GameObject Clone(GameObject original, Transform parent)
        {
            GameObject clone = new GameObject(original.name) { tag = original.tag, layer = original.layer };
            clone.SetActive(original.activeSelf);
            clone.transform.parent = parent;
            clone.transform.localPosition = original.transform.localPosition;
            clone.transform.localRotation = original.transform.localRotation;
            clone.transform.localScale = original.transform.localScale;
            foreach (Component c in original.components.Skip(1))
            {
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    if (t == typeof(MonoBehaviour)) continue;
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                    {
                        // A shallow field copy: a reference to the original's own children or
                        // components still points at the original, unlike Unity's Instantiate,
                        // which redirects such references to the clones.
                        f.SetValue(copy, f.GetValue(c));
                    }
                }
                clone.Attach(copy);
            }
            foreach (Transform child in original.transform.children.ToArray()) Clone(child.gameObject, clone.transform);
            return clone;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                LogException(e);
                more = false;
            }
            if (!more)
            {
                coroutines.Remove(c);
                return;
            }
            object yielded = c.routine.Current;
            c.frame = Time.frameCount + 1;
            // Only WaitForSeconds and AsyncOperation are recognised; any other yield, a nested
            // Coroutine included, resumes next frame, unlike Unity, which waits for a yielded
            // coroutine to finish.
            c.at = yielded is WaitForSeconds ? now + ((WaitForSeconds)yielded).seconds : 0;
            c.operation = yielded as AsyncOperation;
        }

        static void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (!coroutines.Contains(c)) continue;
                if (!c.owner || !c.owner.gameObject.activeInHierarchy)
                {
                    coroutines.Remove(c);
                    continue;
                }
                if (Time.frameCount < c.frame || now + 1e-6 < c.at || c.operation != null && !c.operation.isDone) continue;
                Advance(c);
            }
        }

        static void RunInvokes()
        {
            foreach (Invocation i in invokes.ToArray())
            {
                if (!invokes.Contains(i)) continue;
                if (!i.owner)
                {
                    invokes.Remove(i);
                    continue;
                }
                if (Time.frameCount < i.frame || now + 1e-6 < i.at) continue;
                if (i.repeat < 0) invokes.Remove(i);
                else i.at += i.repeat;
                Send(i.owner, i.method);
            }
        }

        internal static void FlushDestroyed()
        {
            foreach (Object o in destroyQueue.ToArray())
            {
                if (o is GameObject) DestroyNow((GameObject)o);
                else if (o)
                {
                    Component c = (Component)o;
                    if (c is MonoBehaviour) Deactivate((MonoBehaviour)c);
                    c.destroyed = true;
                    c.gameObject.components.Remove(c);
                }
            }
            destroyQueue.Clear();
        }

        /// <summary>
        /// Neither this nor FlushDestroyed sends OnDestroy, unlike Unity; scripts get only
        /// OnDisable, and only if they had been sent OnEnable.
        /// </summary>
        internal static void DestroyNow(params GameObject[] roots)
        {
            foreach (GameObject go in roots) SetActiveTree(go, false);
            foreach (GameObject go in roots) MarkDestroyed(go);
        }

        static void MarkDestroyed(GameObject go)
        {
            if (!go) return;
            foreach (Transform child in go.transform.children.ToArray()) MarkDestroyed(child.gameObject);
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            foreach (Component c in go.components)
            {
                c.destroyed = true;
                coroutines.RemoveAll(x => x.owner == c);
                invokes.RemoveAll(x => x.owner == c);
            }
            go.destroyed = true;
            objects.Remove(go);
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int frame;
        internal double at;
        internal AsyncOperation operation;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal int scene;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
        public static float time;
        public static int frameCount;
    }
}
