/*
 * How a spline handle moves: free, linear or mirrored.
 */
namespace Pelsara.Splines
{
    public enum HandleType
    {
        Free,
        Linear,
        Mirrored
    }
}
