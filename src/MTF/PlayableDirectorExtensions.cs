using System.Collections;
using UnityEngine.Playables;

namespace Pelsara.MTF
{
    public static class PlayableDirectorExtensions
    {
        /// <summary>
        /// Ends once the director has played to its end (or was stopped or paused); stop rewinds
        /// it then. A looping director never ends.
        /// </summary>
        public static IEnumerator WaitFor(this PlayableDirector director, bool stop)
        {
            while (director != null && director.state == PlayState.Playing && director.time < director.duration)
            {
                yield return null;
            }
            if (stop && director != null)
            {
                director.Stop();
            }
        }

        public static IEnumerator PlayAndWaitFor(this PlayableDirector director, bool stop = true)
        {
            director.Play();
            return director.WaitFor(stop);
        }
    }
}
