/*
 * Spline point kind: handle or point.
 */
namespace Pelsara.Splines
{
    public enum PointType
    {
        Handle,
        Point
    }
}
