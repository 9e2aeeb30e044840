namespace Pelsara.Framework.UserInterface
{
    /// <summary>
    /// Defines all possible states of a Window
    /// 
    /// Windows begin their life in the <see cref="Window.State.Initial"/> state.
    /// Then if shown normally it will become <see cref="Window.State.Showing"/>, <see cref="Window.State.Shown"/> and finally <see cref="Window.State.Focussed"/>.
    /// 
    /// Hiding always includes <see cref="Window.State.Hidden"/> state which signifies we are fully hidden.
    /// <see cref="Window.State.Hiding"/> is the state before it where we are in the process of hiding.
    /// </summary>
    public enum WindowStateInternal
    {
        /// <summary>
        /// Hidden states are negative and visible states count up from Initial. So a state of at
        /// least Showing is on its way in or visible, and a state below Initial is hiding or
        /// hidden. WindowState casts these numbers, so keep them unchanged.
        /// </summary>
        Hidden = -2,
        Hiding = -1,
        Initial = 0,
        Showing,
        Shown,
        Focussed
    }
}
