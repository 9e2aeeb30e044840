// Stand-in for DG.Tweening.DOTween / DOVirtual (tween factories and global control) and DOTween's update driver.
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        public static Sequence Sequence() => new Sequence();

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) =>
            TweenManager.Lerp(null, duration, getter, setter, endValue, Mathf.LerpUnclamped);

        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration) =>
            TweenManager.Lerp(null, duration, getter, setter, endValue, (a, b, t) => (int)Math.Round(a + (b - a) * (double)t));

        // A virtual float going from startValue to endValue, reported to the setter.
        public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration) =>
            TweenManager.Lerp(null, duration, () => startValue, setter, endValue, Mathf.LerpUnclamped);

        // Kills the tweens whose target is targetOrId (completing them first if asked); returns how many.
        public static int Kill(object targetOrId, bool complete = false)
        {
            int count = 0;
            foreach (Tween t in TweenManager.Snapshot())
            {
                if (t.active && ReferenceEquals(t.target, targetOrId))
                {
                    if (complete)
                    {
                        t.DoComplete();
                    }
                    t.DoKill();
                    count++;
                }
            }
            return count;
        }
    }

    public static class DOVirtual
    {
        public static Tweener Float(float from, float to, float duration, TweenCallback<float> onVirtualUpdate) =>
            DOTween.To(x => onVirtualUpdate(x), from, to, duration);
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);

    // Keeps the playing top-level tweens and advances them every frame from a hidden object.
    internal static class TweenManager
    {
        private static readonly List<Tween> tweens = new List<Tween>();
        private static DOTweenComponent driver;

        internal static DOTweenComponent Driver
        {
            get
            {
                if (driver == null)
                {
                    var go = new GameObject("[DOTween]");
                    UnityEngine.Object.DontDestroyOnLoad(go);
                    driver = go.AddComponent<DOTweenComponent>();
                }
                return driver;
            }
        }

        internal static void Add(Tween t)
        {
            _ = Driver;
            tweens.Add(t);
        }

        internal static void Remove(Tween t) => tweens.Remove(t);

        internal static Tween[] Snapshot() => tweens.ToArray();

        // The driver went away with everything else (engine reset): its tweens go too, without callbacks.
        internal static void Clear()
        {
            foreach (Tween t in tweens)
            {
                t.active = t.isPlaying = false;
            }
            tweens.Clear();
        }

        internal static void Update(float dt)
        {
            foreach (Tween t in Snapshot())
            {
                if (!t.active || !t.isPlaying)
                {
                    continue;
                }
                try
                {
                    t.DoUpdate(dt);
                }
                catch (Exception e)
                {
                    // DOTween's safe mode: a failing tween or callback is killed and reported, the others go on.
                    Debug.LogWarning("DOTween: a tween was killed after an error: " + e);
                    t.DoKill();
                }
            }
        }

        internal static Tweener Lerp<T>(object target, float duration, DOGetter<T> getter, DOSetter<T> setter, T endValue, Func<T, T, float, T> lerp) =>
            new Tweener(target, duration, tw =>
            {
                T start = getter();
                return f => setter(lerp(start, endValue, tw.Eased(f)));
            });
    }

    internal sealed class DOTweenComponent : MonoBehaviour
    {
        private void Update() => TweenManager.Update(Time.deltaTime);

        private void OnDestroy() => TweenManager.Clear();

        internal IEnumerator WaitForCompletion(Tween t)
        {
            while (t.active && !t.isComplete)
            {
                yield return null;
            }
        }
    }
}
