/*
 * Which transform property is affected: position, rotation or scale.
 */
namespace Pelsara.MTF.Animations
{
    public enum TransformProperty
    {
        Position,
        Rotation,
        Scale
    }
}
