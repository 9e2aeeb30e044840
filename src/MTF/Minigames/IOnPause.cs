/*
 * Callback told whether a minigame is now paused.
 */
namespace Pelsara.MTF.Minigames
{
    public interface IOnPause
    {
        void OnPause (bool isPaused);
    }
}
