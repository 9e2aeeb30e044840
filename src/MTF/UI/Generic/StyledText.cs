using System;
using DG.Tweening;
using UnityEngine;

namespace Pelsara.MTF.UI.Generic
{
    /// <summary>
    /// A text in the game's style, kept in the Text component of its object. Its colour is the
    /// style's unless OverrideColor is set, which shows TextColor instead.
    /// </summary>
    public class StyledText : MonoBehaviour
    {
        private UnityEngine.UI.Text label;
        private Color styleColor;
        private Color textColor;
        private bool overrideColor;

        private UnityEngine.UI.Text Label
        {
            get
            {
                if (label == null)
                {
                    label = GetComponent<UnityEngine.UI.Text>();
                    if (label == null)
                    {
                        label = gameObject.AddComponent<UnityEngine.UI.Text>();
                    }
                    styleColor = label.color;
                }
                return label;
            }
        }

        public string Text
        {
            get { return Label.text; }
            set { Label.text = value; }
        }

        public float Alpha
        {
            get { return Label.color.a; }
            set
            {
                Color color = Label.color;
                color.a = value;
                Label.color = color;
            }
        }

        public Color TextColor
        {
            set
            {
                textColor = value;
                ApplyColor();
            }
        }

        public bool OverrideColor
        {
            set
            {
                overrideColor = value;
                ApplyColor();
            }
        }

        /// <summary>
        /// Fades in from transparent.
        /// </summary>
        public Tween DOFadeIn(float duration)
        {
            Alpha = 0f;
            return DOTween.To(() => Alpha, alpha => Alpha = alpha, 1f, duration);
        }

        /// <summary>
        /// Counts the shown number from one value to another, formatted by format.
        /// </summary>
        public Tweener DONumber(int from, int to, float duration, Func<int, string> format)
        {
            int number = from;
            Text = format(from);
            return DOTween.To(() => number, value =>
            {
                number = value;
                Text = format(value);
            }, to, duration);
        }

        private void ApplyColor()
        {
            Color color = overrideColor ? textColor : styleColor;
            color.a = Alpha;
            Label.color = color;
        }
    }
}
