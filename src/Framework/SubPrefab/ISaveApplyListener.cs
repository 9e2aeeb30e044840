/*
 * Listener notified before and after a save-apply, when it opts in.
 */
namespace Pelsara.Framework.SubPrefab
{
    public interface ISaveApplyListener
    {
        bool ReceiveSaveApplyCallbacks { get; }

        void OnBeforeSaveApply();
        void OnAfterSaveApply();
    }
}
