/*
 * Which field-of-view axis is kept fixed: horizontal or vertical.
 */
namespace Pelsara.MTF.Camera
{
    public enum FixateFieldOfViewMode
    {
        Horizontal,
        Vertical
    }
}
