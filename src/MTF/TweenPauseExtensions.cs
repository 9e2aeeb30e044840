using DG.Tweening;

namespace Pelsara.MTF
{
    public static class TweenPauseExtensions
    {
        /// <summary>
        /// Pauses or resumes; safe on a tween that was never created.
        /// </summary>
        public static void Pause(this Tween tween, bool isPaused)
        {
            if (isPaused)
            {
                tween.Pause();
            }
            else
            {
                tween.Play();
            }
        }
    }
}
