/*
 * Onboarding hand animations, starting with None.
 */
namespace Pelsara.MTF.UI.Onboarding
{
    public enum HandAnimation
    {
        None,
        Click,
        Rub,
        DragUp,
        ScrollRight,
        DragRight
    }
}
