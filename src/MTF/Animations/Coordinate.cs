/*
 * Axis selector for one coordinate: X, Y or Z.
 */
namespace Pelsara.MTF.Animations
{
    public enum Coordinate
    {
        X,
        Y,
        Z
    }
}
