namespace Pelsara.MTF.UI.Generic
{
    /// <summary>
    /// Tells window listeners whether the window being opened was asked for by the player's
    /// navigation (a location or menu button) rather than by the game: the navigation buttons set
    /// IsProcessingNavigationEvent while they open their window.
    /// </summary>
    public static class NavigationGUI
    {
        public static bool IsProcessingNavigationEvent { get; set; }
    }
}
