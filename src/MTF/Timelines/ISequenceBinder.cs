/*
 * Binds a sequence: editor test, prepare for play, clear binding.
 */
namespace Pelsara.MTF.Timelines
{
    public interface ISequenceBinder
    {
        void TestInEditor();
        void PreparePlay();
        void ClearBinding();
    }
}
