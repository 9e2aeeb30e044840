/*
 * How the camera moves: interpolated, by room, or instantly.
 */
namespace Pelsara.MTF.Camera
{
    public enum CameraMovementType
    {
        Interpolate,
        Room,
        Instant
    }
}
