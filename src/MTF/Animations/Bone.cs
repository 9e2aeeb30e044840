/*
 * Animation bones that can be targeted: root, hip or a hand.
 */
namespace Pelsara.MTF.Animations
{
    public enum Bone
    {
        Root,
        Hip,
        LeftHand,
        RightHand
    }
}
