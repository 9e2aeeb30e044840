// Stand-in for UnityEngine.Timeline (timeline, track and clip assets as data; nothing is evaluated).
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Playables;

namespace UnityEngine.Timeline
{
    public class TimelineClip
    {
        public double start { get; set; }
        public double duration { get; set; }
        public string displayName { get; set; }
        public Object asset { get; set; }

        public double end => start + duration;
    }

    public class TrackAsset : PlayableAsset
    {
        internal readonly List<TimelineClip> clips = new List<TimelineClip>();

        public bool muted { get; set; }

        public IEnumerable<TimelineClip> GetClips() => clips;

        public override double duration => clips.Count == 0 ? 0.0 : clips.Max(c => c.end);

        public override IEnumerable<PlayableBinding> outputs
        {
            get { yield return new PlayableBinding { sourceObject = this, streamName = name }; }
        }
    }

    // Lasts to the end of its last clip; without clips, the 1 second of any empty asset.
    public class TimelineAsset : PlayableAsset
    {
        internal readonly List<TrackAsset> tracks = new List<TrackAsset>();

        public override double duration => tracks.Any(t => t.clips.Count > 0) ? tracks.Max(t => t.duration) : base.duration;

        public int outputTrackCount => tracks.Count;

        public IEnumerable<TrackAsset> GetOutputTracks() => tracks;

        /// <summary>
        /// The same flat list as GetOutputTracks. In Unity, root tracks are only the top-level
        /// ones, while output tracks include nested ones and leave out group tracks.
        /// </summary>
        public IEnumerable<TrackAsset> GetRootTracks() => tracks;

        public TrackAsset GetOutputTrack(int index) => tracks[index];

        public override IEnumerable<PlayableBinding> outputs => tracks.SelectMany(t => t.outputs);
    }
}
