// Part of the stand-in for the Vegas Pro scripting API (ScriptPortal.Vegas), used here because Vegas Pro can't be had.
using System;
using System.Linq;

namespace ScriptPortal.Vegas
{
    public abstract class Track
    {
        internal int requestedIndex;
        internal Project project;
        AudioBusTrack busTrack;

        protected Track(int index, string name)
        {
            requestedIndex = index;
            Name = name;
            Events = new TrackEvents(this);
            Envelopes = new Envelopes();
            Effects = new Effects();
        }

        public string Name { get; set; }
        public bool Selected { get; set; }
        public bool Mute { get; set; }
        public bool Solo { get; set; }
        public Project Project { get { return project; } }
        public int Index { get { return project == null ? requestedIndex : project.Tracks.IndexOf(this); } }
        public TrackEvents Events { get; private set; }
        public Envelopes Envelopes { get; private set; }
        public Effects Effects { get; private set; }
        public abstract MediaType MediaType { get; }
        public bool IsAudio() { return MediaType == MediaType.Audio; }
        public bool IsVideo() { return MediaType == MediaType.Video; }

        public Timecode Length
        {
            get
            {
                Timecode end = new Timecode(0);
                foreach (TrackEvent e in Events) end = Timecode.Max(end, e.End);
                return end;
            }
        }

        // The audio bus the track is routed to (audio tracks only).
        public AudioBusTrack BusTrack
        {
            get { return busTrack; }
            set
            {
                if (!IsAudio()) throw new InvalidOperationException("Only audio tracks can be routed to a bus.");
                busTrack = value;
            }
        }

        internal abstract TrackEvent NewEvent(Timecode start, Timecode length);
    }

    public class VideoTrack : Track
    {
        public VideoTrack() : this(int.MaxValue, null) { }
        public VideoTrack(int index, string name) : base(index, name) { TrackMotion = new TrackMotion(this); CompositeLevel = 1.0f; }
        public override MediaType MediaType { get { return MediaType.Video; } }
        public TrackMotion TrackMotion { get; private set; }
        public float CompositeLevel { get; set; }
        internal override TrackEvent NewEvent(Timecode start, Timecode length) { return new VideoEvent(start, length); }
    }

    public class AudioTrack : Track
    {
        public AudioTrack() : this(int.MaxValue, null) { }
        public AudioTrack(int index, string name) : base(index, name) { Volume = 1.0f; }
        public override MediaType MediaType { get { return MediaType.Audio; } }
        public float Volume { get; set; }
        public float PanX { get; set; }
        internal override TrackEvent NewEvent(Timecode start, Timecode length) { return new AudioEvent(start, length); }
    }

    public class Tracks : ItemList<Track>
    {
        readonly Project project;
        internal Tracks(Project p) { project = p; }

        // The track goes in at the index it was made with, clamped to the list (so 99 appends).
        public void Add(Track track)
        {
            if (track == null) throw new ArgumentNullException("track");
            if (track.project != null) throw new InvalidOperationException("The track already belongs to a project.");
            int i = Math.Max(0, Math.Min(track.requestedIndex, items.Count));
            items.Insert(i, track);
            track.project = project;
        }

        public void Remove(Track track)
        {
            if (track == null || !items.Remove(track)) return;
            track.requestedIndex = int.MaxValue;
            track.project = null;
        }

        public void Clear() { foreach (Track t in this) Remove(t); }
    }

    public class AudioBusTrack
    {
        public AudioBusTrack() { Envelopes = new Envelopes(); Effects = new Effects(); }
        public string Description { get; set; }
        public bool Mute { get; set; }
        public bool Solo { get; set; }
        public Envelopes Envelopes { get; private set; }
        public Effects Effects { get; private set; }
        internal BusTracks owner;
        public int Index { get { return owner == null ? -1 : owner.IndexOf(this); } }
    }

    public class BusTracks : ItemList<AudioBusTrack>
    {
        internal BusTracks() { }
        public void Add(AudioBusTrack bus) { if (!items.Contains(bus)) { items.Add(bus); bus.owner = this; } }
        public void Remove(AudioBusTrack bus) { if (items.Remove(bus)) bus.owner = null; }
    }

    // Track motion: one keyframe at 0 always exists.
    public class TrackMotion
    {
        internal TrackMotion(VideoTrack t) { MotionKeyframes = new TrackMotionKeyframes(t); }
        public TrackMotionKeyframes MotionKeyframes { get; private set; }
        public TrackMotionKeyframe InsertMotionKeyframe(Timecode position)
        {
            var k = new TrackMotionKeyframe(position);
            MotionKeyframes.Add(k);
            return k;
        }
    }

    public class TrackMotionKeyframe
    {
        Timecode position;
        public TrackMotionKeyframe(Timecode position) { this.position = position.Copy(); Smoothness = 0; Type = CurveType.Linear; }
        public Timecode Position { get { return position.Copy(); } set { position = value.Copy(); if (owner != null) owner.SortBy(k => k.position); } }
        public double PositionX { get; set; }
        public double PositionY { get; set; }
        public double PositionZ { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public double Depth { get; set; }
        public double RotationX { get; set; }
        public double RotationY { get; set; }
        public double RotationZ { get; set; }
        public double Smoothness { get; set; }
        public CurveType Type { get; set; }
        internal TrackMotionKeyframes owner;
        internal void CopyFrom(TrackMotionKeyframe o)
        {
            PositionX = o.PositionX; PositionY = o.PositionY; PositionZ = o.PositionZ; Width = o.Width; Height = o.Height; Depth = o.Depth;
            RotationX = o.RotationX; RotationY = o.RotationY; RotationZ = o.RotationZ; Smoothness = o.Smoothness;
        }
    }

    public class TrackMotionKeyframes : ItemList<TrackMotionKeyframe>
    {
        readonly VideoTrack track;
        internal TrackMotionKeyframes(VideoTrack t)
        {
            track = t;
            var k = new TrackMotionKeyframe(new Timecode(0));
            var p = Project.Active;
            k.Width = p == null ? 720 : p.Video.Width;
            k.Height = p == null ? 480 : p.Video.Height;
            items.Add(k); k.owner = this;
        }

        // A new keyframe takes the values of the keyframe in effect at its position.
        public void Add(TrackMotionKeyframe k)
        {
            if (items.Contains(k)) return;
            var prev = items.LastOrDefault(x => x.Position <= k.Position) ?? items.FirstOrDefault();
            if (prev != null && k.Width == 0 && k.Height == 0) k.CopyFrom(prev);
            items.Add(k); k.owner = this;
            SortBy(x => x.Position);
        }
        public void Remove(TrackMotionKeyframe k)
        {
            if (items.Count <= 1 || !items.Contains(k)) return;   // the first keyframe stays
            items.Remove(k); k.owner = null;
        }
    }
}
