/*
 * Content that updates itself from its spline.
 */
namespace Pelsara.Splines
{
    public interface ISplineContent
    {
        void UpdateContent();
    }
}
