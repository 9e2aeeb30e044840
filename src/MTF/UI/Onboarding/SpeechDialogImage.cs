/*
 * Image shown in an onboarding speech dialog.
 */
namespace Pelsara.MTF.UI.Onboarding
{
    public enum SpeechDialogImage
    {
        Smile,
        BigSmile
    }
}
