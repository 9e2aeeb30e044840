// Stand-in for UnityEngine.SceneManagement (a scene is a name; loading adds an empty scene or runs a registered builder).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public struct Scene : IEquatable<Scene>
    {
        private readonly int handle;

        internal Scene(int handle)
        {
            this.handle = handle;
        }

        internal int Handle => handle;

        private SceneManager.SceneData Data => SceneManager.DataOf(handle);

        // An unloaded scene keeps its name and path: the engine's sceneUnloaded handlers read them.
        public string name => (Data ?? SceneManager.Unloaded(handle))?.name;

        public string path => (Data ?? SceneManager.Unloaded(handle))?.path;

        public bool isLoaded => Data != null && Data.loaded;

        public bool IsValid() => Data != null;

        public GameObject[] GetRootGameObjects()
        {
            int h = handle;
            return GameObject.All.Where(g => Object.Alive(g) && g.transform.parentValue == null && g.sceneHandle == h && !g.isAsset).ToArray();
        }

        public void GetRootGameObjects(List<GameObject> rootGameObjects)
        {
            rootGameObjects.Clear();
            rootGameObjects.AddRange(GetRootGameObjects());
        }

        public bool Equals(Scene other) => handle == other.handle;

        public override bool Equals(object obj) => obj is Scene s && Equals(s);

        public override int GetHashCode() => handle;

        public static bool operator ==(Scene a, Scene b) => a.handle == b.handle;

        public static bool operator !=(Scene a, Scene b) => a.handle != b.handle;
    }

    public static class SceneManager
    {
        internal class SceneData
        {
            internal int handle;
            internal string name;
            internal string path;
            internal bool loaded;
        }

        private static readonly List<SceneData> scenes = new List<SceneData>();
        private static readonly Dictionary<int, SceneData> unloaded = new Dictionary<int, SceneData>();
        private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        private static SceneData dontDestroy;
        private static int nextHandle = 1;
        private static int activeHandle;
        // Scene that objects created now belong to (the active one, or the one a builder is filling).
        private static int creatingHandle;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static event UnityAction<Scene> sceneUnloaded;

        // Code that fills a scene when it loads (the scene files are not written). Matched by name or path.
        public static void RegisterSceneBuilder(string nameOrPath, Action build) => builders[nameOrPath] = build;

        internal static SceneData Unloaded(int handle) => unloaded.TryGetValue(handle, out SceneData data) ? data : null;

        internal static SceneData DataOf(int handle) =>
            dontDestroy != null && handle == dontDestroy.handle ? dontDestroy : scenes.Find(s => s.handle == handle);

        // The first scene, "Boot", exists from the start (as the player's first scene does).
        internal static int ActiveHandle
        {
            get
            {
                if (scenes.Count == 0)
                {
                    activeHandle = Add("Boot").handle;
                }
                return creatingHandle != 0 ? creatingHandle : activeHandle;
            }
        }

        internal static int DontDestroyScene
        {
            get
            {
                if (dontDestroy == null)
                {
                    dontDestroy = new SceneData { handle = nextHandle++, name = "DontDestroyOnLoad", path = "", loaded = true };
                }
                return dontDestroy.handle;
            }
        }

        internal static void Reset()
        {
            scenes.Clear();
            unloaded.Clear();
            builders.Clear();
            dontDestroy = null;
            activeHandle = creatingHandle = 0;
        }

        private static SceneData Add(string nameOrPath)
        {
            var data = new SceneData
            {
                handle = nextHandle++,
                name = Path.GetFileNameWithoutExtension(nameOrPath),
                path = nameOrPath,
                loaded = true
            };
            scenes.Add(data);
            return data;
        }

        public static int sceneCount
        {
            get
            {
                _ = ActiveHandle;
                return scenes.Count;
            }
        }

        public static Scene GetSceneAt(int index)
        {
            _ = ActiveHandle;
            return new Scene(scenes[index].handle);
        }

        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.isLoaded || scene.Handle == DontDestroyScene)
            {
                return false;
            }
            activeHandle = scene.Handle;
            return true;
        }

        public static Scene GetSceneByPath(string scenePath) => new Scene(scenes.Find(s => s.path == scenePath)?.handle ?? 0);

        /// <summary>
        /// The whole load happens before this call returns, including the builder's objects and
        /// sceneLoaded; Unity's LoadScene finishes on the next frame instead.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => Load(sceneName, mode);

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) =>
            AsyncOperation.Queue(() => Load(sceneName, mode));

        private static void Load(string nameOrPath, LoadSceneMode mode)
        {
            _ = ActiveHandle;
            if (mode == LoadSceneMode.Single)
            {
                foreach (SceneData old in scenes.ToArray())
                {
                    Unload(old);
                }
            }
            // Any name is accepted and gives a new scene, which stays empty unless a builder
            // matches it; Unity refuses a scene that is not in the build settings.
            SceneData data = Add(nameOrPath);
            if (mode == LoadSceneMode.Single)
            {
                activeHandle = data.handle;
            }
            if (builders.TryGetValue(nameOrPath, out Action build) || builders.TryGetValue(data.name, out build))
            {
                int was = creatingHandle;
                creatingHandle = data.handle;
                try
                {
                    build();
                }
                finally
                {
                    creatingHandle = was;
                }
            }
            sceneLoaded?.Invoke(new Scene(data.handle), mode);
        }

        /// <summary>
        /// This stub unloads even the last loaded scene, which leaves handle 0 and no active scene;
        /// Unity's UnloadSceneAsync will not unload the last loaded scene.
        /// </summary>
        public static AsyncOperation UnloadSceneAsync(Scene scene) => AsyncOperation.Queue(() => Unload(DataOf(scene.Handle)));

        private static void Unload(SceneData data)
        {
            if (data == null || !scenes.Contains(data))
            {
                return;
            }
            var scene = new Scene(data.handle);
            foreach (GameObject root in scene.GetRootGameObjects())
            {
                Lifecycle.DestroyNow(root);
            }
            scenes.Remove(data);
            unloaded[data.handle] = data;
            data.loaded = false;
            if (activeHandle == data.handle)
            {
                activeHandle = scenes.Count > 0 ? scenes[0].handle : 0;
            }
            sceneUnloaded?.Invoke(scene);
        }

        public static void MoveGameObjectToScene(GameObject go, Scene scene)
        {
            // A child object or a scene that is not loaded is skipped without a word here, whereas
            // Unity reports an error for either.
            if (go.transform.parent == null && scene.isLoaded)
            {
                go.sceneHandle = scene.Handle;
            }
        }
    }
}
