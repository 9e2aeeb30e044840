// Stand-in for DOTween's shortcut extensions on engine components (ShortcutExtensions and the UI/Sprite modules).
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        /// <summary>
        /// DOTween's DOMove, DOMoveY, DOLocalMove and DOAnchorPos take an optional snapping flag
        /// that rounds values to whole numbers; these take none, so a call passing it does not
        /// compile.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration) =>
            TweenManager.Lerp(target, duration, () => target.position, x => target.position = x, endValue, Vector3.LerpUnclamped);

        public static Tweener DOMoveY(this Transform target, float endValue, float duration) =>
            TweenManager.Lerp(target, duration, () => target.position.y, y =>
            {
                Vector3 p = target.position;
                p.y = y;
                target.position = p;
            }, endValue, Mathf.LerpUnclamped);

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration) =>
            TweenManager.Lerp(target, duration, () => target.localPosition, x => target.localPosition = x, endValue, Vector3.LerpUnclamped);

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            TweenManager.Lerp(target, duration, () => target.localScale, x => target.localScale = x, endValue, Vector3.LerpUnclamped);

        public static Tweener DOScale(this Transform target, float endValue, float duration) =>
            target.DOScale(new Vector3(endValue, endValue, endValue), duration);

        public static Tweener DOScaleY(this Transform target, float endValue, float duration) =>
            TweenManager.Lerp(target, duration, () => target.localScale.y, y =>
            {
                Vector3 s = target.localScale;
                s.y = y;
                target.localScale = s;
            }, endValue, Mathf.LerpUnclamped);

        // Tweens the euler angles; Fast takes the shortest way round on each axis.
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            new Tweener(target, duration, tw =>
            {
                Vector3 start = target.eulerAngles;
                Vector3 end = mode == RotateMode.Fast
                    ? start + new Vector3(DeltaAngle(start.x, endValue.x), DeltaAngle(start.y, endValue.y), DeltaAngle(start.z, endValue.z))
                    : endValue;
                return f => target.rotation = Quaternion.Euler(Vector3.LerpUnclamped(start, end, tw.Eased(f)));
            });

        public static Tweener DORotateQuaternion(this Transform target, Quaternion endValue, float duration) =>
            TweenManager.Lerp(target, duration, () => target.rotation, x => target.rotation = x, endValue, Quaternion.SlerpUnclamped);

        // Moves through the waypoints from the current position, at an even speed along the path.
        public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear,
            PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null) =>
            new Tweener(target, duration, tw =>
            {
                var points = new List<Vector3> { target.position };
                points.AddRange(path);
                // The pathMode, resolution and gizmoColor arguments are ignored. DOTween
                // subdivides curved segments by resolution to measure their length for an even
                // speed, and can orient or draw the path. Here distances are straight chords
                // between waypoints, so the speed varies along a CatmullRom curve.
                var lengths = new float[points.Count];
                for (int i = 1; i < points.Count; i++)
                {
                    lengths[i] = lengths[i - 1] + (points[i] - points[i - 1]).magnitude;
                }
                return f => target.position = PathPoint(points, lengths, pathType, tw.Eased(f));
            });

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration) =>
            TweenManager.Lerp(target, duration, () => target.anchoredPosition, x => target.anchoredPosition = x, endValue, Vector2.LerpUnclamped);

        // Bounces the scale by punch and back, each swing smaller (elasticity scales the swings back past the start).
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
        {
            int count = Math.Max((int)(vibrato * duration), 2);
            float magnitude = punch.magnitude;
            float decay = magnitude / count;
            var offsets = new Vector3[count];
            for (int i = 0; i < count - 1; i++)
            {
                Vector3 dir = magnitude > 0 ? punch.normalized : Vector3.zero;
                offsets[i] = i == 0 ? punch : i % 2 == 1 ? -dir * Math.Min(magnitude * elasticity, magnitude) : dir * magnitude;
                magnitude -= decay;
            }
            return Steps(target, duration, () => target.localScale, x => target.localScale = x, offsets, StepDurations(duration, count, true));
        }

        // Shakes the local rotation by random offsets within strength, fading out, and ends on the start rotation.
        public static Tweener DOShakeRotation(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90f, bool fadeOut = true)
        {
            // DOTween also has a DOShakeRotation overload taking one float strength (default 90)
            // for all axes; only this Vector3 form exists here.
            int count = Math.Max((int)(vibrato * duration), 2);
            float magnitude = strength.magnitude;
            float decay = magnitude / count;
            var offsets = new Vector3[count];
            float angle = UnityEngine.Random.Range(0f, 360f);
            for (int i = 0; i < count - 1; i++)
            {
                if (i > 0)
                {
                    angle = angle - 180f + UnityEngine.Random.Range(-randomness, randomness);
                }
                Quaternion tilt = Quaternion.AngleAxis(UnityEngine.Random.Range(-randomness, randomness), Vector3.up);
                float rad = angle * Mathf.Deg2Rad;
                Vector3 to = tilt * new Vector3(magnitude * (float)Math.Cos(rad), magnitude * (float)Math.Sin(rad), 0f);
                offsets[i] = new Vector3(Mathf.Clamp(to.x, -strength.x, strength.x), Mathf.Clamp(to.y, -strength.y, strength.y), Mathf.Clamp(to.z, -strength.z, strength.z));
                if (fadeOut)
                {
                    magnitude -= decay;
                    strength *= count > 1 ? Math.Max(magnitude, 0f) / Math.Max(magnitude + decay, 1e-6f) : 1f;
                }
            }
            return Steps(target, duration, () => target.localEulerAngles, x => target.localRotation = Quaternion.Euler(x), offsets, StepDurations(duration, count, fadeOut));
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration) =>
            TweenManager.Lerp(target, duration, () => target.alpha, x => target.alpha = x, endValue, Mathf.LerpUnclamped);

        public static Tweener DOFade(this Graphic target, float endValue, float duration) =>
            FadeColor(target, () => target.color, c => target.color = c, endValue, duration);

        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration) =>
            FadeColor(target, () => target.color, c => target.color = c, endValue, duration);

        // Tweens the alpha of a colour property, keeping its other channels.
        private static Tweener FadeColor(Component target, Func<Color> get, Action<Color> set, float endValue, float duration) =>
            TweenManager.Lerp(target, duration, () => get().a, a =>
            {
                Color c = get();
                c.a = a;
                set(c);
            }, endValue, Mathf.LerpUnclamped);

        public static Tweener DOColor(this Graphic target, Color endValue, float duration) =>
            TweenManager.Lerp(target, duration, () => target.color, x => target.color = x, endValue, Color.LerpUnclamped);

        public static Tweener DOColor(this Camera target, Color endValue, float duration) =>
            TweenManager.Lerp(target, duration, () => target.backgroundColor, x => target.backgroundColor = x, endValue, Color.LerpUnclamped);

        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);

        private static float DeltaAngle(float from, float to)
        {
            float d = (to - from) % 360f;
            return d > 180f ? d - 360f : d < -180f ? d + 360f : d;
        }

        private static Vector3 PathPoint(List<Vector3> p, float[] lengths, PathType type, float t)
        {
            float total = lengths[lengths.Length - 1];
            if (p.Count < 2 || total <= 0f)
            {
                return p[p.Count - 1];
            }
            float d = Mathf.Clamp01(t) * total;
            int i = 0;
            while (i < p.Count - 2 && lengths[i + 1] < d)
            {
                i++;
            }
            float seg = lengths[i + 1] - lengths[i];
            float u = seg > 0f ? (d - lengths[i]) / seg : 1f;
            if (type == PathType.Linear)
            {
                return Vector3.LerpUnclamped(p[i], p[i + 1], u);
            }
            // Catmull-Rom through the points, the end points repeated as their own neighbours.
            Vector3 p0 = p[Math.Max(i - 1, 0)], p1 = p[i], p2 = p[i + 1], p3 = p[Math.Min(i + 2, p.Count - 1)];
            return 0.5f * (2f * p1 + (p2 - p0) * u + (2f * p0 - 5f * p1 + 4f * p2 - p3) * (u * u) + (3f * p1 - p0 - 3f * p2 + p3) * (u * u * u));
        }

        // Step lengths summing to duration; growing ones (DOTween's punch and fading shake) or even ones.
        private static float[] StepDurations(float duration, int count, bool growing)
        {
            var result = new float[count];
            float sum = 0f;
            for (int i = 0; i < count; i++)
            {
                result[i] = growing ? (i + 1) / (float)count : 1f;
                sum += result[i];
            }
            for (int i = 0; i < count; i++)
            {
                result[i] *= duration / sum;
            }
            return result;
        }

        // Goes from the start value through start + each offset in turn, each step eased on its own.
        private static Tweener Steps(Transform target, float duration, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3[] offsets, float[] durations) =>
            new Tweener(target, duration, tw =>
            {
                Vector3 start = getter();
                return f =>
                {
                    float time = f * duration, from = 0f;
                    int i = 0;
                    while (i < durations.Length - 1 && time > from + durations[i])
                    {
                        from += durations[i];
                        i++;
                    }
                    float u = durations[i] > 0f ? Mathf.Clamp01((time - from) / durations[i]) : 1f;
                    setter(start + Vector3.LerpUnclamped(i == 0 ? Vector3.zero : offsets[i - 1], offsets[i], tw.Eased(u)));
                };
            });
    }
}
