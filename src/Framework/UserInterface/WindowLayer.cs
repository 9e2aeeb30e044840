namespace Pelsara.Framework.UserInterface
{
    /// <summary>
    /// Where a window sits. A Default window is a full screen: opening one closes the other
    /// screens and popups and enters the history. A Popup opens over the screen without closing
    /// it. An Overlay (buttons, currency, fades, speech bubbles) opens beside everything else and
    /// never takes focus or enters the history.
    /// </summary>
    public class WindowLayer
    {
        public static readonly WindowLayer Default = new WindowLayer("Default");
        public static readonly WindowLayer Popup = new WindowLayer("Popup");
        public static readonly WindowLayer Overlay = new WindowLayer("Overlay");

        private readonly string name;

        public WindowLayer(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }
    }
}
