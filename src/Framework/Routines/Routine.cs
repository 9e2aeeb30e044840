using System;
using System.Collections;
using UnityEngine;

namespace Pelsara.Framework.Routines
{
    /// <summary>
    /// A coroutine that can be started from anywhere and stopped or watched from outside. It runs on
    /// its owner, and so ends with it, or, without an owner, on a hidden object that lives across
    /// scenes.
    /// </summary>
    public class Routine : IRoutineYield
    {
        private static RoutineRunner runner;

        private MonoBehaviour owner;
        private Coroutine coroutine;
        private bool isFinished;
        private Action onFinished;

        public bool Running { get; private set; }

        public bool Stopped { get; private set; }

        /// <summary>
        /// Raised when the enumerator has run to its end (not when stopped). A handler added after
        /// that runs at once.
        /// </summary>
        public event Action OnFinishedEvent
        {
            add
            {
                if (isFinished)
                {
                    value?.Invoke();
                }
                else
                {
                    onFinished += value;
                }
            }
            remove { onFinished -= value; }
        }

        /// <summary>
        /// Starts enumerator at once, running until its first yield like a coroutine.
        /// </summary>
        public static Routine Start(IEnumerator enumerator, MonoBehaviour owner = null)
        {
            if (owner == null)
            {
                if (runner == null)
                {
                    var runnerObject = new GameObject("Routines");
                    UnityEngine.Object.DontDestroyOnLoad(runnerObject);
                    runner = runnerObject.AddComponent<RoutineRunner>();
                }

                owner = runner;
            }

            var routine = new Routine();
            routine.owner = owner;
            routine.Running = true;
            routine.coroutine = owner.StartCoroutine(routine.RunEnumerator(enumerator));
            return routine;
        }

        public static void WaitForSeconds(float seconds, Action callback)
        {
            Start(WaitForSecondsEnumerator(seconds, callback));
        }

        public static void WaitForNumberOfFrames(int frames, Action callback)
        {
            Start(WaitForNumberOfFramesEnumerator(frames, callback));
        }

        public void Stop()
        {
            if (!Running)
            {
                return;
            }

            Running = false;
            Stopped = true;

            if (owner != null && coroutine != null)
            {
                owner.StopCoroutine(coroutine);
            }
        }

        private IEnumerator RunEnumerator(IEnumerator enumerator)
        {
            yield return enumerator;

            Running = false;
            isFinished = true;
            onFinished?.Invoke();
        }

        private static IEnumerator WaitForSecondsEnumerator(float seconds, Action callback)
        {
            yield return new WaitForSeconds(seconds);

            callback();
        }

        private static IEnumerator WaitForNumberOfFramesEnumerator(int frames, Action callback)
        {
            for (int i = 0; i < frames; ++i)
            {
                yield return null;
            }

            callback();
        }
    }
}
