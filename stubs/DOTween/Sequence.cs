// Stand-in for DG.Tweening.Sequence (DOTween's timeline of nested tweens, intervals and callbacks).
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening.Core;

namespace DG.Tweening
{
    public sealed class Sequence : Tween
    {
        private class Item
        {
            public float start;
            public Tween tween;
            public TweenCallback callback;
            public bool fired;
        }

        private List<Item> items = new List<Item>();
        private float lastInsertTime;

        internal Sequence() : base(Ease.Linear)
        {
        }

        public Sequence Append(Tween t) => Insert(duration, t);

        // Starts with the tween appended or inserted last.
        public Sequence Join(Tween t) => Insert(lastInsertTime, t);

        // The nested tween's own delay becomes an offset inside the sequence; the sequence now drives it.
        public Sequence Insert(float atPosition, Tween t)
        {
            TweenManager.Remove(t);
            t.parent = this;
            atPosition += t.delay;
            t.delay = 0;
            t.autoKill = false;
            if (t.loops < 0)
            {
                t.loops = 1;
            }
            lastInsertTime = atPosition;
            items.Add(new Item { start = atPosition, tween = t });
            duration = Math.Max(duration, atPosition + t.duration * t.LoopCount);
            return this;
        }

        public Sequence AppendInterval(float interval)
        {
            duration += interval;
            return this;
        }

        public Sequence AppendCallback(TweenCallback callback)
        {
            items.Add(new Item { start = duration, callback = callback });
            return this;
        }

        internal override void Startup() => items = items.OrderBy(i => i.start).ToList();

        internal override void Evaluate(float loopPosition)
        {
            // The ease maps the whole timeline; the end of a loop is always reached, so every callback fires.
            float p = loopPosition < duration && (easeCurve != null || easeType != Ease.Linear) ? duration * Eased(loopPosition / duration) : loopPosition;
            for (int i = 0; i < items.Count && active; i++)
            {
                Item item = items[i];
                if (p < item.start)
                {
                    continue;
                }
                if (item.callback != null)
                {
                    if (!item.fired)
                    {
                        item.fired = true;
                        item.callback();
                    }
                }
                else if (item.tween.active && !item.tween.isComplete)
                {
                    // At the timeline's end each nested tween ends too, whatever a float sum of the times leaves over.
                    item.tween.DoGoto(loopPosition >= duration ? float.MaxValue : p - item.start);
                }
            }
        }

        // Nested tweens go back to their start values, last first.
        internal override void ResetLoop()
        {
            for (int i = items.Count - 1; i >= 0; i--)
            {
                items[i].fired = false;
                items[i].tween?.DoRewind();
            }
        }

        internal override void DoKill()
        {
            if (!active)
            {
                return;
            }
            base.DoKill();
            foreach (Item item in items)
            {
                item.tween?.DoKill();
            }
        }
    }
}
