namespace Pelsara.MTF.Camera
{
    /// <summary>
    /// How the camera enters a position: at once, or panning in along the position's Forward.
    /// </summary>
    public enum CameraPanIntroType
    {
        None,
        Forward
    }
}
