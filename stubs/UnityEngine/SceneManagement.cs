// Stand-in for Unity's UnityEngine.SceneManagement: scenes are builders that the host registers.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        private static Scene activeScene;
        private static string pendingScene;

        public static event UnityAction<Scene, Scene> activeSceneChanged;

        /// <summary>
        /// The host registers what each scene holds, as a builder that creates its objects.
        /// </summary>
        public static void RegisterScene(string sceneName, Action builder)
        {
            builders[sceneName] = builder;
        }

        public static bool HasScene(string sceneName) => builders.ContainsKey(sceneName);

        public static Scene GetActiveScene() => activeScene;

        /// <summary>
        /// The load happens at the start of the next frame, as in Unity.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            if (!builders.ContainsKey(sceneName))
            {
                Debug.LogError($"No scene named {sceneName} is registered");
                return;
            }
            pendingScene = sceneName;
        }

        internal static void LoadPendingScene()
        {
            if (pendingScene == null)
            {
                return;
            }
            string sceneName = pendingScene;
            pendingScene = null;
            var previous = activeScene;
            activeScene = new Scene { name = sceneName };
            Engine.BuildScene(builders[sceneName]);
            activeSceneChanged?.Invoke(previous, activeScene);
        }
    }
}
