/*
 * Where an onboarding speech dialog is placed on screen.
 */
namespace Pelsara.MTF.UI.Onboarding
{
    public enum SpeechDialogLocation
    {
        Top,
        Middle,
        Bottom
    }
}
