// Stand-in for DOTween's ease functions (Penner equations, DOTween's default overshoot 1.70158 and period).
using System;

namespace DG.Tweening.Core
{
    internal static class EaseManager
    {
        /// <summary>
        /// DOTween passes each tween's own overshoot or amplitude and period into its ease
        /// functions (set through SetEase overloads), whereas here every Back and Elastic ease uses
        /// this fixed value and the fixed periods below.
        /// </summary>
        private const float Overshoot = 1.70158f;
        private const double TwoPi = Math.PI * 2;

        // t is the fraction of the duration (0..1); the result is the fraction of the change.
        internal static float Evaluate(Ease ease, float t)
        {
            double x = t;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return (float)(1 - Math.Cos(x * Math.PI / 2));
                case Ease.OutSine: return (float)Math.Sin(x * Math.PI / 2);
                case Ease.InOutSine: return (float)(-0.5 * (Math.Cos(Math.PI * x) - 1));
                case Ease.InQuad: return In(x, 2);
                case Ease.OutQuad: case Ease.Unset: return Out(x, 2);
                case Ease.InOutQuad: return InOut(x, 2);
                case Ease.InCubic: return In(x, 3);
                case Ease.OutCubic: return Out(x, 3);
                case Ease.InOutCubic: return InOut(x, 3);
                case Ease.InQuart: return In(x, 4);
                case Ease.OutQuart: return Out(x, 4);
                case Ease.InOutQuart: return InOut(x, 4);
                case Ease.InQuint: return In(x, 5);
                case Ease.OutQuint: return Out(x, 5);
                case Ease.InOutQuint: return InOut(x, 5);
                case Ease.InExpo: return x <= 0 ? 0 : (float)Math.Pow(2, 10 * (x - 1));
                case Ease.OutExpo: return x >= 1 ? 1 : (float)(1 - Math.Pow(2, -10 * x));
                case Ease.InOutExpo:
                    if (x <= 0 || x >= 1) return t;
                    return x < 0.5 ? (float)(Math.Pow(2, 20 * x - 10) / 2) : (float)((2 - Math.Pow(2, -20 * x + 10)) / 2);
                case Ease.InCirc: return (float)(1 - Math.Sqrt(1 - x * x));
                case Ease.OutCirc: return (float)Math.Sqrt(1 - (x - 1) * (x - 1));
                case Ease.InOutCirc:
                    return x < 0.5 ? (float)((1 - Math.Sqrt(1 - 4 * x * x)) / 2) : (float)((Math.Sqrt(1 - (2 * x - 2) * (2 * x - 2)) + 1) / 2);
                case Ease.InElastic: return x <= 0 || x >= 1 ? t : (float)(-Math.Pow(2, 10 * (x - 1)) * Wave(x - 1, 0.3));
                case Ease.OutElastic: return x <= 0 || x >= 1 ? t : (float)(Math.Pow(2, -10 * x) * Wave(x, 0.3) + 1);
                case Ease.InOutElastic:
                    if (x <= 0 || x >= 1) return t;
                    x = 2 * x - 1;
                    return x < 0 ? (float)(-0.5 * Math.Pow(2, 10 * x) * Wave(x, 0.45)) : (float)(0.5 * Math.Pow(2, -10 * x) * Wave(x, 0.45) + 1);
                case Ease.InBack: return (float)(x * x * ((Overshoot + 1) * x - Overshoot));
                case Ease.OutBack: x -= 1; return (float)(x * x * ((Overshoot + 1) * x + Overshoot) + 1);
                case Ease.InOutBack:
                    double s = Overshoot * 1.525;
                    x *= 2;
                    if (x < 1) return (float)(0.5 * (x * x * ((s + 1) * x - s)));
                    x -= 2;
                    return (float)(0.5 * (x * x * ((s + 1) * x + s) + 2));
                case Ease.InBounce: return 1 - OutBounce(1 - x);
                case Ease.OutBounce: return OutBounce(x);
                case Ease.InOutBounce: return x < 0.5 ? (1 - OutBounce(1 - 2 * x)) / 2 : (1 + OutBounce(2 * x - 1)) / 2;
                // An Ease value outside the listed members gives linear here, whereas DOTween's
                // ease switch falls back to OutQuad.
                default: return t;
            }
        }

        private static float In(double x, int n) => (float)Math.Pow(x, n);

        private static float Out(double x, int n) => (float)(1 - Math.Pow(1 - x, n));

        private static float InOut(double x, int n) => x < 0.5 ? (float)(Math.Pow(2, n - 1) * Math.Pow(x, n)) : (float)(1 - Math.Pow(2 - 2 * x, n) / 2);

        // Elastic oscillation with DOTween's amplitude (the overshoot value) and the given period.
        private static double Wave(double x, double period) =>
            Overshoot * Math.Sin((x - period / TwoPi * Math.Asin(1 / Overshoot)) * TwoPi / period);

        private static float OutBounce(double x)
        {
            if (x < 1 / 2.75) return (float)(7.5625 * x * x);
            if (x < 2 / 2.75) { x -= 1.5 / 2.75; return (float)(7.5625 * x * x + 0.75); }
            if (x < 2.5 / 2.75) { x -= 2.25 / 2.75; return (float)(7.5625 * x * x + 0.9375); }
            x -= 2.625 / 2.75;
            return (float)(7.5625 * x * x + 0.984375);
        }
    }
}
