// A plain stand-in for the Unity engine's API, written for this project; it is not the engine.
// Scenes are not files: the host builds a scene's objects when sceneLoaded is raised.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive,
    }

    public struct Scene
    {
        public string name;

        public static bool operator ==(Scene a, Scene b) => a.name == b.name;
        public static bool operator !=(Scene a, Scene b) => a.name != b.name;

        public override bool Equals(object other) => other is Scene scene && scene == this;
        public override int GetHashCode() => name?.GetHashCode() ?? 0;
    }

    public static class SceneManager
    {
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        static readonly List<Scene> scenes = new List<Scene>();
        static readonly List<(string, LoadSceneMode)> pending = new List<(string, LoadSceneMode)>();

        public static int sceneCount => scenes.Count;

        public static Scene GetSceneAt(int index) => scenes[index];

        /// <summary>Asked for during a frame, the load happens at its end; else at once.</summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            pending.Add((sceneName, mode));
            if (!Engine.inFrame)
            {
                LoadPending();
            }
        }

        internal static void LoadPending()
        {
            while (pending.Count > 0)
            {
                (string name, LoadSceneMode mode) = pending[0];
                pending.RemoveAt(0);
                if (mode == LoadSceneMode.Single)
                {
                    // Every object not kept by DontDestroyOnLoad goes with the scenes it was in.
                    Engine.objects.FindAll(o => !o.kept).ForEach(Engine.TakeOut);
                    scenes.Clear();
                }
                Scene scene = new Scene { name = name };
                scenes.Add(scene);
                sceneLoaded?.Invoke(scene, mode);
            }
        }

        internal static void Reset()
        {
            scenes.Clear();
            pending.Clear();
            sceneLoaded = null;
        }
    }
}
