// Stand-in for the Unity engine's player loop and scene loading (UnityEngine.SceneManagement). The
// host and the tests drive it: Engine.Start registers the scenes in build order with the builder
// that makes each scene's objects, and Engine.Frame runs one frame.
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
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
        internal static bool building;
        internal static string[] scenes;
        internal static int activeScene = -1, pendingScene = -1;
        static Action<string> builder;

        /// <summary>While set, new objects are assets (prefabs): outside every scene.</summary>
        public static bool makingAssets;

        /// <summary>Seconds of real time run so far (audio plays in it).</summary>
        public static float realTime;

        /// <summary>Registers the build settings and loads build index 0 at once.</summary>
        public static void Start(string[] sceneNames, Action<string> sceneBuilder)
        {
            objects.Clear();
            destroyQueue.Clear();
            invokes.Clear();
            coroutines.Clear();
            UnityEngine.SocialPlatforms.Reports.Clear();
            Debug.logged.Clear();
            Time.timeScale = 1f;
            scenes = sceneNames;
            builder = sceneBuilder;
            LoadNow(0);
        }

        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            realTime += seconds;
            for (List<MonoBehaviour> fresh; (fresh = Scripts().Where(s => !s.started).ToList()).Count > 0;)
            {
                foreach (MonoBehaviour s in fresh)
                {
                    s.started = true;
                    Send(s, "Start", null);
                }
            }
            foreach (MonoBehaviour s in Scripts().Where(s => s.started)) Send(s, "Update", null);
            for (int i = 0; i < invokes.Count; i++)
            {
                var call = invokes[i];
                call.time -= Time.deltaTime;
                invokes[i] = call;
                if (call.time > 0) continue;
                invokes.RemoveAt(i--);
                if (call.target) Send(call.target, call.method, null);
            }
            foreach (var step in coroutines.ToList())
            {
                // A yielded WWW is waited for before the next step. Any other yielded value
                // resumes on the next Frame regardless, unlike Unity, where WaitForSeconds waits
                // that much game time.
                if (step.owner && step.routine.Current is WWW request) request.Wait();
                if (!step.owner || !Run(() => step.routine.MoveNext())) coroutines.Remove(step);
            }
            Input.mouseButtonDown = false;
            EndOfFrame();
            if (pendingScene >= 0) LoadNow(pendingScene);
            EndOfFrame();
        }

        static void EndOfFrame()
        {
            foreach (Object o in destroyQueue.ToList()) Remove(o);
            destroyQueue.Clear();
        }

        static List<MonoBehaviour> Scripts() => objects.Where(g => !g.destroyed && g.activeInHierarchy)
            .SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        internal static void Add(GameObject go)
        {
            var tree = new List<GameObject>();
            Collect(go, tree);
            objects.AddRange(tree);
            if (!building) Awaken(new[] { go });
        }

        static void Collect(GameObject go, List<GameObject> tree)
        {
            tree.Add(go);
            foreach (Transform child in go.transform) Collect(child.gameObject, tree);
        }

        internal static void Awaken(IEnumerable<GameObject> list)
        {
            foreach (GameObject go in list.ToList().Where(g => g.activeInHierarchy))
            {
                foreach (MonoBehaviour s in go.components.OfType<MonoBehaviour>().Where(s => !s.awoken).ToList())
                {
                    s.awoken = true;
                    Send(s, "Awake", null);
                }
                foreach (Transform child in go.transform) Awaken(new[] { child.gameObject });
            }
        }

        static void Remove(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                var tree = new List<GameObject>();
                Collect(go, tree);
                go.transform.SetParentRaw(null);
                foreach (GameObject g in tree)
                {
                    g.destroyed = true;
                    g.components.ForEach(c => c.destroyed = true);
                    objects.Remove(g);
                }
            }
            else
            {
                o.destroyed = true;
                ((Component)o).gameObject.components.Remove((Component)o);
            }
        }

        static void LoadNow(int index)
        {
            pendingScene = -1;
            if (index < 0 || index >= scenes.Length)
            {
                Debug.LogError("Scene " + index + " couldn't be loaded: it is not in the build settings");
                return;
            }
            foreach (GameObject g in objects.Where(g => ReferenceEquals(g.transform.parent, null) && !g.kept).ToList()) Remove(g);
            activeScene = index;
            int first = objects.Count;
            building = true;
            try
            {
                builder(scenes[index]);
            }
            finally
            {
                building = false;
            }
            Awaken(objects.Skip(first).Where(g => ReferenceEquals(g.transform.parent, null)));
        }

        /// <summary>Sends a message to one script: its method of that name, public or private.</summary>
        public static bool Send(MonoBehaviour script, string methodName, object value)
        {
            for (Type t = script.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
                if (method == null) continue;
                object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
                Run(() => method.Invoke(script, args));
                return true;
            }
            return false;
        }

        // An exception thrown by a script is logged and the frame goes on, as in Unity.
        static bool Run(Func<bool> step)
        {
            try
            {
                return step();
            }
            catch (Exception e)
            {
                Debug.LogError((e is TargetInvocationException ? e.InnerException : e).ToString());
                return false;
            }
        }

        static void Run(Action call) => Run(() => { call(); return true; });
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static int sceneCountInBuildSettings => Engine.scenes.Length;

        public static Scene GetActiveScene() => new Scene { name = Engine.scenes[Engine.activeScene], buildIndex = Engine.activeScene };

        /// <summary>
        /// A name not in the build list gives -1. That silently drops the call and cancels any load
        /// already pending, unlike Unity, which logs an error for a scene missing from the build
        /// settings.
        /// </summary>
        public static void LoadScene(string sceneName) => LoadScene(Array.IndexOf(Engine.scenes, sceneName));

        // Loads at the end of the frame.
        public static void LoadScene(int sceneBuildIndex) => Engine.pendingScene = sceneBuildIndex;
    }
}
