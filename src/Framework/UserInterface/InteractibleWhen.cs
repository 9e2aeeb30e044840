namespace Pelsara.Framework.UserInterface
{
    /// <summary>
    /// The interactability state of a window affects the <see cref="UnityEngine.UI.GraphicRaycaster"/> and <see cref="UnityEngine.CanvasGroup"/> components if a window.
    /// It enables or disables interaction and visibility of the window based on the window's state.
    /// 
    /// <see cref="Focussed"/> states can only be true if <see cref="window"/> allows it by overriding <see cref="Window.CanOpen"/>.
    /// </summary>
    public enum InteractibleWhen
    {
        /// <summary>
        /// Everything for this <see cref="Window"/> is enabled when the window is in front.
        /// You want this when allowing for user interactivity in your <see cref="Window"/>.
        /// </summary>
        Focussed,

        /// <summary>
        /// Makes the <see cref="UnityEngine.UI.GraphicRaycaster"/> layer for any interaction blocking as long as your <see cref="Window.State"/> equals shown or higher.
        /// </summary>
        Shown,

        /// <summary>
        /// The <see cref="UnityEngine.UI.GraphicRaycaster"/> layer for any interaction blocking is ignored. Other Windows can be interacted with.
        /// </summary>
        Always
    }
}
