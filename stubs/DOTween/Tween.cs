// Stand-in for DG.Tweening.Tween (DOTween's base of tweeners and sequences: delay, loops, ease, callbacks, timing).
using System;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public delegate void TweenCallback<in T>(T value);

    public abstract class Tween
    {
        internal object target;
        internal float duration;
        internal float delay;
        internal float elapsedDelay;
        internal float position;
        internal int loops = 1;
        internal int completedLoops;
        internal Ease easeType;
        internal AnimationCurve easeCurve;
        internal bool active = true;
        internal bool isPlaying = true;
        internal bool autoKill = true;
        internal bool started;
        internal bool isComplete;
        internal Sequence parent;
        internal TweenCallback onStart, onUpdate, onComplete;

        internal Tween(Ease ease)
        {
            easeType = ease;
            TweenManager.Add(this);
        }

        // Number of loops to run; infinite loops are int.MaxValue, a zero duration runs once.
        internal int LoopCount => duration <= 0 || loops == 0 ? 1 : loops < 0 ? int.MaxValue : loops;

        // A curve without keys (a blank placeholder for missing data) counts as no curve.
        internal float Eased(float fraction) =>
            easeCurve != null && easeCurve.length > 0 ? easeCurve.Evaluate(fraction) : EaseManager.Evaluate(easeType, fraction);

        // Reads the start values; runs once, when the tween first plays after its delay.
        internal abstract void Startup();

        // Applies the state at a position (seconds) inside one loop.
        internal abstract void Evaluate(float loopPosition);

        // Puts the state back to the start of a loop.
        internal abstract void ResetLoop();

        internal void DoUpdate(float dt)
        {
            if (elapsedDelay < delay)
            {
                elapsedDelay += dt;
                if (elapsedDelay < delay)
                {
                    return;
                }
                dt = elapsedDelay - delay;
            }
            DoGoto(position + dt);
        }

        // Moves to a position (seconds since the start, loops included), firing callbacks and completing at the end.
        internal void DoGoto(float to)
        {
            if (!started)
            {
                started = true;
                Startup();
                onStart?.Invoke();
            }
            int count = LoopCount;
            bool finite = count != int.MaxValue;
            if (finite && to >= duration * count)
            {
                to = duration * count;
            }
            int loop = duration > 0 ? (int)Math.Min(to / duration, count) : count;
            bool done = finite && loop >= count;
            while (completedLoops < loop && active)
            {
                Evaluate(duration);
                completedLoops++;
                if (completedLoops < count)
                {
                    ResetLoop();
                }
            }
            if (!active)
            {
                return;
            }
            position = to;
            if (!done)
            {
                Evaluate(to - loop * duration);
            }
            if (!active)
            {
                return;
            }
            onUpdate?.Invoke();
            if (done)
            {
                isComplete = true;
                isPlaying = false;
                onComplete?.Invoke();
                if (autoKill && parent == null)
                {
                    DoKill();
                }
            }
        }

        internal void DoComplete()
        {
            if (active && !isComplete && LoopCount != int.MaxValue)
            {
                DoGoto(duration * LoopCount);
            }
        }

        internal void DoRewind()
        {
            completedLoops = 0;
            position = 0;
            elapsedDelay = 0;
            isComplete = false;
            if (started)
            {
                ResetLoop();
            }
        }

        internal virtual void DoKill()
        {
            if (!active)
            {
                return;
            }
            active = false;
            isPlaying = false;
            TweenManager.Remove(this);
        }
    }

    // A tween of one value: Startup reads the start and returns the setter for a linear fraction of the duration.
    public class Tweener : Tween
    {
        private readonly UnityEngine.Object unityTarget;
        private readonly Func<Tweener, Action<float>> setup;
        private Action<float> apply;

        internal Tweener(object target, float duration, Func<Tweener, Action<float>> setup) : base(Ease.OutQuad)
        {
            this.target = target;
            this.duration = duration;
            this.setup = setup;
            unityTarget = target as UnityEngine.Object;
        }

        internal override void Startup() => apply = setup(this);

        internal override void Evaluate(float loopPosition)
        {
            // A destroyed target stops the tween quietly, as DOTween's safe mode does.
            if ((object)unityTarget != null && unityTarget == null)
            {
                DoKill();
                return;
            }
            apply(duration > 0 ? loopPosition / duration : 1f);
        }

        internal override void ResetLoop() => Evaluate(0);
    }
}

namespace DG.Tweening
{
    // Formats the number a counting tween shows (the game's currency labels pass one).
    public delegate string IntToString(int value);
}
