// Part of the stand-in for the Vegas Pro scripting API (ScriptPortal.Vegas), used here because Vegas Pro can't be had.
using System;
using System.Linq;

namespace ScriptPortal.Vegas
{
    public class VideoMotionVertex
    {
        public VideoMotionVertex(float x, float y) { X = x; Y = y; }
        public float X { get; set; }
        public float Y { get; set; }
        internal VideoMotionVertex Copy() { return new VideoMotionVertex(X, Y); }
        public override string ToString() { return "(" + X + ", " + Y + ")"; }
    }

    public class VideoMotionBounds
    {
        public VideoMotionBounds(VideoMotionVertex topLeft, VideoMotionVertex topRight, VideoMotionVertex bottomRight, VideoMotionVertex bottomLeft)
        {
            TopLeft = topLeft.Copy(); TopRight = topRight.Copy(); BottomRight = bottomRight.Copy(); BottomLeft = bottomLeft.Copy();
        }
        public VideoMotionVertex TopLeft { get; set; }
        public VideoMotionVertex TopRight { get; set; }
        public VideoMotionVertex BottomRight { get; set; }
        public VideoMotionVertex BottomLeft { get; set; }
        internal VideoMotionVertex[] All { get { return new[] { TopLeft, TopRight, BottomRight, BottomLeft }; } }
        internal VideoMotionBounds Copy() { return new VideoMotionBounds(TopLeft, TopRight, BottomRight, BottomLeft); }
    }

    // A pan/crop keyframe: the source box (four vertices), its centre and rotation, at a position within the event.
    public class VideoMotionKeyframe
    {
        Timecode position;
        VideoMotionBounds bounds;
        VideoMotionVertex center;
        double rotation;
        internal VideoMotionKeyframes owner;
        internal bool modified;

        public VideoMotionKeyframe(Timecode position)
        {
            this.position = position.Copy();
            var p = Project.Active;
            Reset(p == null ? 720 : p.Video.Width, p == null ? 480 : p.Video.Height);
            Smoothness = 0;
            Type = CurveType.Linear;
        }

        internal void Reset(float w, float h)
        {
            bounds = new VideoMotionBounds(new VideoMotionVertex(0, 0), new VideoMotionVertex(w, 0), new VideoMotionVertex(w, h), new VideoMotionVertex(0, h));
            center = new VideoMotionVertex(w / 2, h / 2);
            rotation = 0;
        }

        public Timecode Position
        {
            get { return position.Copy(); }
            set { position = value.Copy(); if (owner != null) owner.SortBy(k => k.position); }
        }
        public VideoMotionBounds Bounds { get { return bounds.Copy(); } set { bounds = value.Copy(); modified = true; } }
        public VideoMotionVertex TopLeft { get { return bounds.TopLeft.Copy(); } }
        public VideoMotionVertex TopRight { get { return bounds.TopRight.Copy(); } }
        public VideoMotionVertex BottomRight { get { return bounds.BottomRight.Copy(); } }
        public VideoMotionVertex BottomLeft { get { return bounds.BottomLeft.Copy(); } }
        public VideoMotionVertex Center { get { return center.Copy(); } set { center = value.Copy(); modified = true; } }
        public double Rotation { get { return rotation; } set { RotateBy(value - rotation); } }
        public float Smoothness { get; set; }
        public CurveType Type { get; set; }
        public int Index { get { return owner == null ? -1 : owner.IndexOf(this); } }

        public void MoveBy(VideoMotionVertex delta)
        {
            foreach (var v in bounds.All) { v.X += delta.X; v.Y += delta.Y; }
            center.X += delta.X; center.Y += delta.Y;
            modified = true;
        }

        // Scales the box about its centre.
        public void ScaleBy(VideoMotionVertex factor)
        {
            foreach (var v in bounds.All)
            {
                v.X = center.X + (v.X - center.X) * factor.X;
                v.Y = center.Y + (v.Y - center.Y) * factor.Y;
            }
            modified = true;
        }

        // Rotates the box about its centre (radians).
        public void RotateBy(double angle)
        {
            double c = Math.Cos(angle), s = Math.Sin(angle);
            foreach (var v in bounds.All)
            {
                double dx = v.X - center.X, dy = v.Y - center.Y;
                v.X = (float)(center.X + dx * c - dy * s);
                v.Y = (float)(center.Y + dx * s + dy * c);
            }
            rotation += angle;
            modified = true;
        }

        internal void CopyStateFrom(VideoMotionKeyframe a, VideoMotionKeyframe b, double t)
        {
            Func<VideoMotionVertex, VideoMotionVertex, VideoMotionVertex> lerp = (p, q) => new VideoMotionVertex((float)(p.X + (q.X - p.X) * t), (float)(p.Y + (q.Y - p.Y) * t));
            bounds = new VideoMotionBounds(lerp(a.bounds.TopLeft, b.bounds.TopLeft), lerp(a.bounds.TopRight, b.bounds.TopRight),
                lerp(a.bounds.BottomRight, b.bounds.BottomRight), lerp(a.bounds.BottomLeft, b.bounds.BottomLeft));
            center = lerp(a.center, b.center);
            rotation = a.rotation + (b.rotation - a.rotation) * t;
            Smoothness = a.Smoothness;
        }
    }

    // Pan/crop keyframes of a video event, sorted by position; a new event has one keyframe at 0.
    public class VideoMotionKeyframes : ItemList<VideoMotionKeyframe>
    {
        readonly VideoEvent ev;
        internal VideoMotionKeyframes(VideoEvent e) { ev = e; var k = new VideoMotionKeyframe(new Timecode(0)); items.Add(k); k.owner = this; }

        internal void FitToMedia()
        {
            foreach (var k in items.Where(k => !k.modified))
            {
                var s = ev.ActiveTake == null ? null : ev.ActiveTake.MediaStream as VideoStream;
                if (s != null) k.Reset(s.Width, s.Height);
            }
        }

        // A keyframe added as made takes the motion in effect at its position; one at the same position is replaced.
        public void Add(VideoMotionKeyframe k)
        {
            if (k == null) throw new ArgumentNullException("keyframe");
            if (k.owner == this) return;
            if (k.owner != null) throw new InvalidOperationException("The keyframe belongs to another event.");
            FitToMedia();
            if (!k.modified && items.Count > 0)
            {
                var before = items.LastOrDefault(x => x.Position <= k.Position) ?? items[0];
                var after = items.FirstOrDefault(x => x.Position > k.Position) ?? before;
                double span = (after.Position - before.Position).ToMilliseconds();
                double t = span <= 0 ? 0 : (k.Position - before.Position).ToMilliseconds() / span;
                k.CopyStateFrom(before, after, Math.Max(0, Math.Min(1, t)));
            }
            else if (!k.modified)
            {
                var s = ev.ActiveTake == null ? null : ev.ActiveTake.MediaStream as VideoStream;
                if (s != null) k.Reset(s.Width, s.Height);
            }
            foreach (var same in items.Where(x => x.Position == k.Position).ToList()) Remove(same);
            items.Add(k); k.owner = this;
            SortBy(x => x.Position);
        }

        public void Remove(VideoMotionKeyframe k) { if (k != null && items.Remove(k)) k.owner = null; }
        public void Clear() { foreach (var k in this) Remove(k); }
    }

    public class VideoMotion
    {
        internal VideoMotion(VideoEvent e) { Keyframes = new VideoMotionKeyframes(e); }
        public VideoMotionKeyframes Keyframes { get; private set; }

        internal void CopyFrom(VideoMotion o)
        {
            Keyframes.Clear();
            foreach (VideoMotionKeyframe k in o.Keyframes)
            {
                var c = new VideoMotionKeyframe(k.Position) { Smoothness = k.Smoothness, Type = k.Type };
                c.CopyStateFrom(k, k, 0);
                c.modified = true;
                Keyframes.Add(c);
            }
        }
    }
}
