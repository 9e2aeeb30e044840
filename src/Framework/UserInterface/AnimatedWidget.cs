using System;
using UnityEngine;

namespace Pelsara.Framework.UserInterface
{
    /// <summary>
    /// A part of a window that animates in and out; its window waits for it. It may show only
    /// while every IWidgetAnimationCondition on its object allows it.
    /// </summary>
    public abstract class AnimatedWidget : MonoBehaviour, IWindowAnimationController
    {
        public virtual bool WaitForCompletion
        {
            get { return true; }
        }

        public abstract void Show(Action onCompleteCallback);

        public abstract void Hide(bool instant, Action onCompleteCallback = null);

        /// <summary>
        /// The widgets call their callback unchecked, so these pass one that does nothing.
        /// </summary>
        public void Show()
        {
            Show(() => { });
        }

        public void Hide(bool instant)
        {
            Hide(instant, () => { });
        }

        public bool CanTrigger()
        {
            foreach (IWidgetAnimationCondition condition in GetComponents<IWidgetAnimationCondition>())
            {
                if (!condition.CanShow)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
