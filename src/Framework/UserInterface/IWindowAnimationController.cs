using UnityEngine;
using UnityWindow = Pelsara.Framework.UserInterface.Window;

namespace Pelsara.Framework.UserInterface
{
    /// <summary>
    /// Contract for driving window show and hide animations with completion callbacks.
    /// </summary>
    public interface IWindowAnimationController
    {
        bool WaitForCompletion { get; }
        void Show(System.Action onCompleteCallback);
        /// <summary>
        /// Hide can finish instantly, and its callback defaults to null.
        /// </summary>
        void Hide(bool instantly, System.Action onCompleteCallback = null);
        bool CanTrigger();
    }
}
