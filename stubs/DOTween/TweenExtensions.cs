// Stand-in for DG.Tweening.TweenExtensions and TweenSettingsExtensions (tween control and settings; null-safe like DOTween).
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || !t.active)
            {
                return;
            }
            if (complete)
            {
                t.DoComplete();
            }
            t.DoKill();
        }

        public static void Complete(this Tween t) => t?.DoComplete();

        public static T Pause<T>(this T t) where T : Tween
        {
            if (t != null && t.active)
            {
                t.isPlaying = false;
            }
            return t;
        }

        // A complete tween stays complete (Restart plays it again).
        public static T Play<T>(this T t) where T : Tween
        {
            if (t != null && t.active && !t.isComplete)
            {
                t.isPlaying = true;
            }
            return t;
        }

        /// <summary>
        /// DOTween's Restart also takes includeDelay and changeDelayTo arguments; here the delay is
        /// always played again.
        /// </summary>
        public static void Restart(this Tween t)
        {
            if (t != null && t.active)
            {
                t.DoRewind();
                t.isPlaying = true;
            }
        }

        // Back to the start values, paused.
        public static void Rewind(this Tween t)
        {
            if (t != null && t.active)
            {
                t.DoRewind();
                t.isPlaying = false;
            }
        }

        // A coroutine on DOTween's object that ends when the tween completes or is killed.
        public static YieldInstruction WaitForCompletion(this Tween t) =>
            t == null ? null : TweenManager.Driver.StartCoroutine(TweenManager.Driver.WaitForCompletion(t));

        public static bool IsPlaying(this Tween t) => t != null && t.active && t.isPlaying;

        // Infinite loops give Infinity, as in DOTween.
        public static float Duration(this Tween t, bool includeLoops = true) =>
            t == null ? 0f : !includeLoops ? t.duration : t.loops < 0 ? float.PositiveInfinity : t.duration * t.LoopCount;
    }

    /// <summary>
    /// Unlike DOTween, whose setting methods return a null or killed tween untouched, these write
    /// the field straight away, so a null tween throws a NullReferenceException.
    /// </summary>
    public static class TweenSettingsExtensions
    {
        /// <summary>
        /// DOTween's SetEase overloads with an overshoot, or an amplitude and period, are absent.
        /// </summary>
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.easeType = ease;
            t.easeCurve = null;
            return t;
        }

        public static T SetEase<T>(this T t, AnimationCurve animCurve) where T : Tween
        {
            t.easeCurve = animCurve;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        // -1 loops forever; loops restart from the start.
        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            // DOTween's SetLoops overload taking a LoopType (Yoyo, Incremental) is absent.
            t.loops = loops == 0 ? 1 : loops;
            return t;
        }

        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween
        {
            t.autoKill = autoKillOnCompletion;
            return t;
        }

        // Tweens are never pooled here, so recycling changes nothing.
        public static T SetRecyclable<T>(this T t, bool recyclable) where T : Tween => t;

        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onStart = action;
            return t;
        }

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onUpdate = action;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }
}
