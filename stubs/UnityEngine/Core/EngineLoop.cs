// Stand-in for the engine's player loop, driven by the host: one Step is one frame.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineLoop
    {
        private static readonly List<(Object obj, float time)> destroyQueue = new List<(Object, float)>();

        public static int FrameCount => Time.frameCount;

        // Called each frame after the behaviours' Update (for stand-ins that run per frame, e.g. tweens).
        public static event Action Updated;

        // Called by Reset after the objects are gone, so other stand-ins can drop their state.
        public static event Action Resetting;

        // One frame: time, finished async operations, Start, Update, coroutines, LateUpdate,
        // end-of-frame coroutines, then the objects destroyed this frame.
        public static void Step(float deltaTime)
        {
            Time.Advance(deltaTime);
            AsyncOperation.RunPending();
            MonoBehaviour[] behaviours = Lifecycle.Behaviours.ToArray();
            foreach (MonoBehaviour mb in behaviours)
            {
                StartIfNeeded(mb);
            }
            foreach (MonoBehaviour mb in behaviours)
            {
                if (Object.Alive(mb) && mb.isActiveAndEnabled)
                {
                    StartIfNeeded(mb);
                    Messages.Call(mb, "Update");
                }
            }
            Updated?.Invoke();
            Coroutines.Tick(false);
            foreach (MonoBehaviour mb in Lifecycle.Behaviours.ToArray())
            {
                if (Object.Alive(mb) && mb.started && mb.isActiveAndEnabled)
                {
                    Messages.Call(mb, "LateUpdate");
                }
            }
            Coroutines.Tick(true);
            foreach ((Object obj, float time) entry in destroyQueue.ToArray())
            {
                if (entry.time <= Time.time)
                {
                    destroyQueue.Remove(entry);
                    Lifecycle.DestroyNow(entry.obj);
                }
            }
        }

        private static void StartIfNeeded(MonoBehaviour mb)
        {
            if (!mb.started && Object.Alive(mb) && mb.isActiveAndEnabled)
            {
                mb.started = true;
                if (Messages.Call(mb, "Start") is System.Collections.IEnumerator routine)
                {
                    mb.StartCoroutine(routine);
                }
            }
        }

        public static void Run(float seconds, float dt = 1f / 30f)
        {
            for (float t = 0f; t < seconds - dt * 0.001f; t += dt)
            {
                Step(dt);
            }
        }

        internal static void QueueDestroy(Object obj, float delay) => destroyQueue.Add((obj, Time.time + delay));

        // Sends a message (e.g. "OnApplicationPause", true) to every active behaviour.
        public static void Broadcast(string message, params object[] args)
        {
            foreach (MonoBehaviour mb in Lifecycle.Behaviours.ToArray())
            {
                if (Object.Alive(mb) && mb.isActiveAndEnabled)
                {
                    Messages.Call(mb, message, args);
                }
            }
        }

        // Live root objects of the loaded scenes, DontDestroyOnLoad last.
        public static GameObject[] AllRootObjects()
        {
            var roots = new List<GameObject>();
            for (int i = 0; i < SceneManager.sceneCount; i++)
            {
                roots.AddRange(SceneManager.GetSceneAt(i).GetRootGameObjects());
            }
            roots.AddRange(new Scene(SceneManager.DontDestroyScene).GetRootGameObjects());
            return roots.ToArray();
        }

        // Destroys every scene object and clears scenes, time, the PlayerPrefs cache and registered prefabs. Data assets
        // and built prefabs stay, as assets do for the process's life: the game's data keeps pictures shot from them.
        public static void Reset()
        {
            foreach (GameObject go in GameObject.All.ToArray())
            {
                if (Object.Alive(go) && go.transform.parentValue == null && !go.isAsset)
                {
                    Lifecycle.DestroyNow(go);
                }
            }
            GameObject.All.Clear();
            Lifecycle.Behaviours.Clear();
            Coroutines.Clear();
            AsyncOperation.Clear();
            destroyQueue.Clear();
            SceneManager.Reset();
            Resources.Clear();
            PlayerPrefs.ClearCache();
            Application.Reset();
            Time.Reset();
            Resetting?.Invoke();
        }
    }
}
