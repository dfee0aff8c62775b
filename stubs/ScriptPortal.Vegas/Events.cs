// Part of the stand-in for the Vegas Pro scripting API (ScriptPortal.Vegas), used here because Vegas Pro can't be had.
using System;
using System.Linq;

namespace ScriptPortal.Vegas
{
    public abstract class TrackEvent
    {
        Timecode start, length;
        string name;
        Take activeTake;

        protected TrackEvent(Timecode start, Timecode length)
        {
            this.start = (start ?? new Timecode(0)).Copy();
            this.length = (length ?? new Timecode(0)).Copy();
            Takes = new Takes(this);
            FadeIn = new Fade();
            FadeOut = new Fade();
            PlaybackRate = 1.0;
        }

        public Track Track { get; internal set; }
        public Project Project { get { return Track == null ? null : Track.project; } }
        public int Index { get { return Track == null ? -1 : Track.Events.IndexOf(this); } }
        public abstract MediaType MediaType { get; }
        public bool IsAudio() { return MediaType == MediaType.Audio; }
        public bool IsVideo() { return MediaType == MediaType.Video; }

        public Timecode Start
        {
            get { return start.Copy(); }
            set { start = value.Copy(); if (Track != null) Track.Events.Resort(); }
        }
        public Timecode Length
        {
            get { return length.Copy(); }
            set { length = value < new Timecode(0) ? new Timecode(0) : value.Copy(); }
        }
        public Timecode End
        {
            get { return start + length; }
            set { Length = value - start; }
        }

        public bool Selected { get; set; }
        public bool Mute { get; set; }
        public bool Locked { get; set; }
        public bool Loop { get; set; }
        public double PlaybackRate { get; set; }

        // The event's name is its active take's name.
        public string Name
        {
            get { return activeTake != null ? activeTake.Name : name; }
            set { if (activeTake != null) activeTake.Name = value; else name = value; }
        }

        public Takes Takes { get; private set; }
        public Take ActiveTake
        {
            get { return activeTake; }
            set
            {
                if (value != null && !Takes.Contains(value)) throw new ArgumentException("The take does not belong to this event.");
                SetActive(value);
            }
        }
        internal void SetActive(Take t) { activeTake = t; OnActiveTakeChanged(); }
        internal virtual void OnActiveTakeChanged() { }

        public Fade FadeIn { get; private set; }
        public Fade FadeOut { get; private set; }

        public TrackEventGroup Group { get; internal set; }
        public bool IsGrouped { get { return Group != null; } }

        public void AdjustPlaybackRate(double rate, bool adjustLength)
        {
            if (rate <= 0) throw new ArgumentOutOfRangeException("rate");
            if (adjustLength) Length = new Timecode(length.ToMilliseconds() * PlaybackRate / rate);
            PlaybackRate = rate;
        }

        // Moves the event's edges; with adjustTakes the media stays where it was on the timeline.
        public void AdjustStartLength(Timecode newStart, Timecode newLength, bool adjustTakes)
        {
            if (adjustTakes)
            {
                Timecode shift = new Timecode((newStart - start).ToMilliseconds() * PlaybackRate);
                foreach (Take t in Takes) t.Offset = t.Offset + shift;
            }
            Length = newLength;
            Start = newStart;
        }

        // Splits the event at `offset` from its start; this event keeps the left part, the right part is returned.
        public TrackEvent Split(Timecode offset)
        {
            if (Track == null) throw new InvalidOperationException("The event is not on a track.");
            if (offset <= new Timecode(0) || offset >= length) throw new ArgumentOutOfRangeException("offset", "Split offset must lie inside the event.");
            TrackEvent right = Clone(start + offset);
            right.length = length - offset;
            Timecode shift = new Timecode(offset.ToMilliseconds() * PlaybackRate);
            foreach (Take t in right.Takes) t.Offset = t.Offset + shift;
            right.FadeIn.Length = new Timecode(0);
            FadeOut.Length = new Timecode(0);
            length = offset.Copy();
            Track.Events.Add(right);
            return right;
        }

        // Copies the event (takes, fades, effects, envelopes, motion) onto a track at a position.
        public TrackEvent Copy(Track destination, Timecode newStart)
        {
            if (destination == null) throw new ArgumentNullException("destination");
            if (destination.MediaType != MediaType) throw new ArgumentException("The destination track holds another media type.");
            TrackEvent copy = Clone(newStart);
            destination.Events.Add(copy);
            return copy;
        }

        internal TrackEvent Clone(Timecode newStart)
        {
            TrackEvent c = Track != null ? Track.NewEvent(newStart, length) : (IsVideo() ? (TrackEvent)new VideoEvent(newStart, length) : new AudioEvent(newStart, length));
            c.name = name; c.Selected = Selected; c.Mute = Mute; c.Locked = Locked; c.Loop = Loop; c.PlaybackRate = PlaybackRate;
            foreach (Take t in Takes)
            {
                var nt = new Take(t.MediaStream, false, t.Name) { Offset = t.Offset };
                c.Takes.Add(nt);
                if (t == activeTake) c.activeTake = nt;
            }
            c.FadeIn.CopyFrom(FadeIn); c.FadeOut.CopyFrom(FadeOut);
            CopyExtras(c);
            return c;
        }
        internal virtual void CopyExtras(TrackEvent c) { }
    }

    public class VideoEvent : TrackEvent
    {
        public VideoEvent() : this(new Timecode(0), new Timecode(0)) { }
        public VideoEvent(Timecode start, Timecode length) : base(start, length)
        {
            Effects = new Effects();
            Envelopes = new Envelopes();
            VideoMotion = new VideoMotion(this);
            MaintainAspectRatio = true;
            ReduceInterlace = true;
            UnderSampleRate = 1.0;
            ResampleMode = VideoResampleMode.Smart;
        }
        public override MediaType MediaType { get { return MediaType.Video; } }
        internal override void OnActiveTakeChanged() { if (VideoMotion != null) VideoMotion.Keyframes.FitToMedia(); }
        public Effects Effects { get; private set; }
        public Envelopes Envelopes { get; private set; }
        public VideoMotion VideoMotion { get; private set; }
        public bool MaintainAspectRatio { get; set; }
        public bool ReduceInterlace { get; set; }
        public double UnderSampleRate { get; set; }
        public VideoResampleMode ResampleMode { get; set; }

        internal override void CopyExtras(TrackEvent c)
        {
            var v = (VideoEvent)c;
            v.MaintainAspectRatio = MaintainAspectRatio; v.ReduceInterlace = ReduceInterlace; v.UnderSampleRate = UnderSampleRate; v.ResampleMode = ResampleMode;
            foreach (Effect e in Effects) v.Effects.Add(e.Clone());
            foreach (Envelope e in Envelopes) v.Envelopes.Add(e.Clone());
            v.VideoMotion.CopyFrom(VideoMotion);
        }
    }

    public class AudioEvent : TrackEvent
    {
        public AudioEvent() : this(new Timecode(0), new Timecode(0)) { }
        public AudioEvent(Timecode start, Timecode length) : base(start, length) { Channels = ChannelRemapping.None; Envelopes = new Envelopes(); }
        public override MediaType MediaType { get { return MediaType.Audio; } }
        public ChannelRemapping Channels { get; set; }
        public bool InvertPhase { get; set; }
        public bool Normalize { get; set; }
        public double NormalizeGain { get; set; }
        public Envelopes Envelopes { get; private set; }

        internal override void CopyExtras(TrackEvent c)
        {
            var a = (AudioEvent)c;
            a.Channels = Channels; a.InvertPhase = InvertPhase; a.Normalize = Normalize; a.NormalizeGain = NormalizeGain;
            foreach (Envelope e in Envelopes) a.Envelopes.Add(e.Clone());
        }
    }

    // The events of a track, kept sorted by Start.
    public class TrackEvents : ItemList<TrackEvent>
    {
        readonly Track track;
        internal TrackEvents(Track t) { track = t; }

        public void Add(TrackEvent e)
        {
            if (e == null) throw new ArgumentNullException("trackEvent");
            if (e.MediaType != track.MediaType) throw new ArgumentException("The event's media type does not match the track.");
            if (e.Track != null && e.Track != track) throw new InvalidOperationException("The event is already on another track.");
            if (items.Contains(e)) return;
            items.Add(e);
            e.Track = track;
            Resort();
        }

        public void Remove(TrackEvent e)
        {
            if (e == null || !items.Remove(e)) return;
            e.Track = null;
            if (e.Group != null) e.Group.Remove(e);
        }

        public void Clear() { foreach (TrackEvent e in this) Remove(e); }

        internal void Resort() { SortBy(e => e.Start); }
    }

    public class Take
    {
        Timecode offset = new Timecode(0);
        readonly bool activate;

        public Take(MediaStream stream) : this(stream, true, null) { }
        public Take(MediaStream stream, bool active, string name)
        {
            if (stream == null) throw new ArgumentNullException("stream");
            MediaStream = stream;
            activate = active;
            Name = name ?? System.IO.Path.GetFileName(stream.Media.FilePath ?? "");
        }

        public MediaStream MediaStream { get; private set; }
        public Media Media { get { return MediaStream.Media; } }
        public string MediaPath { get { return Media.FilePath; } }
        public string Name { get; set; }
        public TrackEvent Event { get; internal set; }
        public Timecode Offset { get { return offset.Copy(); } set { offset = value.Copy(); } }
        public Timecode Length { get { return Event != null ? Event.Length : MediaStream.Length; } }
        public Timecode AvailableLength { get { return MediaStream.Length - offset; } }
        public bool IsActive
        {
            get { return Event != null && Event.ActiveTake == this; }
            set { if (value && Event != null) Event.SetActive(this); }
        }
        internal bool ActivateOnAdd { get { return activate; } }
    }

    public class Takes : ItemList<Take>
    {
        readonly TrackEvent owner;
        internal Takes(TrackEvent e) { owner = e; }

        public void Add(Take t)
        {
            if (t == null) throw new ArgumentNullException("take");
            if (t.MediaStream.MediaType != owner.MediaType) throw new ArgumentException("The take's stream does not match the event's media type.");
            if (items.Contains(t)) return;
            if (t.Event != null) throw new InvalidOperationException("The take already belongs to an event.");
            items.Add(t);
            t.Event = owner;
            if (t.ActivateOnAdd || owner.ActiveTake == null) owner.SetActive(t);
        }

        public Take AddTake(MediaStream stream) { var t = new Take(stream); Add(t); return t; }

        public void Remove(Take t)
        {
            if (t == null || !items.Remove(t)) return;
            t.Event = null;
            if (owner.ActiveTake == t) owner.SetActive(items.Count > 0 ? items[items.Count - 1] : null);
        }

        public void Clear() { foreach (Take t in this) Remove(t); }
    }

    public class Fade
    {
        Timecode length = new Timecode(0);
        public Fade() { Curve = CurveType.Smooth; ReciprocalCurve = CurveType.Smooth; Gain = 1.0f; }
        public Timecode Length { get { return length.Copy(); } set { length = value < new Timecode(0) ? new Timecode(0) : value.Copy(); } }
        public CurveType Curve { get; set; }
        public CurveType ReciprocalCurve { get; set; }
        public float Gain { get; set; }
        public Effect Transition { get; set; }
        public void RemoveTransition() { Transition = null; }
        internal void CopyFrom(Fade f) { length = f.length.Copy(); Curve = f.Curve; ReciprocalCurve = f.ReciprocalCurve; Gain = f.Gain; Transition = f.Transition == null ? null : f.Transition.Clone(); }
    }

    public class TrackEventGroup : ItemList<TrackEvent>
    {
        public TrackEventGroup() { }
        public void Add(TrackEvent e)
        {
            if (e == null || items.Contains(e)) return;
            if (e.Group != null) e.Group.Remove(e);
            items.Add(e);
            e.Group = this;
        }
        public void Remove(TrackEvent e) { if (e != null && items.Remove(e)) e.Group = null; }
    }

    public class TrackEventGroups : ItemList<TrackEventGroup>
    {
        internal TrackEventGroups() { }
        public void Add(TrackEventGroup g) { if (g != null && !items.Contains(g)) items.Add(g); }
        public void Remove(TrackEventGroup g)
        {
            if (g == null || !items.Remove(g)) return;
            foreach (TrackEvent e in g) g.Remove(e);
        }
    }
}
