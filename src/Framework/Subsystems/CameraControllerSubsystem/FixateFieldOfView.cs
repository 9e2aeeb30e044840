namespace Pelsara.Framework.Subsystems.CameraControllerSubsystem
{
    /// <summary>
    /// Which field of view a camera keeps when the screen aspect changes.
    /// </summary>
    public enum FixateFieldOfView
    {
        FixateHorizontal,
        FixateVertical
    }
}
