// Stands in for the Unity engine's scene manager: loads and unloads take effect at the end of the frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        static readonly List<(string name, Action build)> inBuild = new List<(string, Action)>();
        static readonly List<Scene> loaded = new List<Scene>();
        static readonly List<Action> pending = new List<Action>();
        static Scene active;
        internal static Scene loading;

        // (start) Registers the next scene of the build, with the code that creates its objects.
        public static void AddScene(string name, Action build) => inBuild.Add((name, build));

        public static int sceneCount => loaded.Count;
        public static Scene GetSceneAt(int index) => loaded[index];
        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) =>
            LoadScene(inBuild.FindIndex(scene => scene.name == sceneName), mode);

        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= inBuild.Count)
                throw new ArgumentException("Scene is not in the build: " + sceneBuildIndex);
            pending.Add(() =>
            {
                var scene = new Scene { name = inBuild[sceneBuildIndex].name, buildIndex = sceneBuildIndex };
                if (mode == LoadSceneMode.Single)
                {
                    // Every object goes, unlike Unity, which keeps objects marked
                    // DontDestroyOnLoad.
                    GameObject.all.Clear();
                    loaded.Clear();
                    active = scene;
                }
                loaded.Add(scene);
                loading = scene;
                inBuild[sceneBuildIndex].build();
                loading = active;
            });
        }

        /// <summary>
        /// Returns nothing here, where Unity's UnloadSceneAsync returns an AsyncOperation.
        /// </summary>
        public static void UnloadSceneAsync(string sceneName) => pending.Add(() =>
        {
            GameObject.all.RemoveAll(o => o.scene.name == sceneName);
            loaded.RemoveAll(scene => scene.name == sceneName);
        });

        internal static void EndFrame()
        {
            var now = pending.ToList();
            pending.Clear();
            foreach (var change in now) change();
        }

        internal static void Reset()
        {
            inBuild.Clear();
            loaded.Clear();
            pending.Clear();
            active = loading = new Scene();
        }
    }
}
