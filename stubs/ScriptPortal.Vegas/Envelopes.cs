// Part of the stand-in for the Vegas Pro scripting API (ScriptPortal.Vegas), used here because Vegas Pro can't be had.
using System;
using System.Linq;

namespace ScriptPortal.Vegas
{
    public class Envelope
    {
        // A new envelope holds one point at 0 with the type's default value.
        public Envelope(EnvelopeType type)
        {
            Type = type;
            Points = new EnvelopePoints();
            Points.Add(new EnvelopePoint(new Timecode(0), DefaultValue(type)));
        }

        public EnvelopeType Type { get; private set; }
        public EnvelopePoints Points { get; private set; }

        internal static double DefaultValue(EnvelopeType t)
        {
            switch (t)
            {
                case EnvelopeType.Pan: return 0.0;
                default: return 1.0;   // Volume, Velocity (playback rate), Composite (opacity), Mute (unmuted)...
            }
        }

        // The value at a time, interpolating between points by the left point's curve.
        public double ValueAt(Timecode x)
        {
            var pts = Points.items;
            if (pts.Count == 0) return DefaultValue(Type);
            if (x <= pts[0].X) return pts[0].Y;
            for (int i = 0; i < pts.Count - 1; i++)
            {
                EnvelopePoint a = pts[i], b = pts[i + 1];
                if (x < b.X)
                {
                    double span = (b.X - a.X).ToMilliseconds();
                    double t = span <= 0 ? 1 : (x - a.X).ToMilliseconds() / span;
                    return a.Y + (b.Y - a.Y) * Shape(a.Curve, t);
                }
            }
            return pts[pts.Count - 1].Y;
        }

        static double Shape(CurveType c, double t)
        {
            switch (c)
            {
                case CurveType.Hold: case CurveType.None: return 0;
                case CurveType.Fast: return 1 - (1 - t) * (1 - t);
                case CurveType.Slow: return t * t;
                case CurveType.Smooth: return t * t * (3 - 2 * t);
                case CurveType.Sharp: return t < 0.5 ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
                default: return t;
            }
        }

        internal Envelope Clone()
        {
            var e = new Envelope(Type);
            e.Points.Clear();
            foreach (EnvelopePoint p in Points) e.Points.Add(new EnvelopePoint(p.X, p.Y, p.Curve));
            return e;
        }
    }

    public class EnvelopePoint
    {
        Timecode x;
        internal EnvelopePoints owner;
        public EnvelopePoint(Timecode x, double y) : this(x, y, CurveType.Linear) { }
        public EnvelopePoint(Timecode x, double y, CurveType curve) { this.x = x.Copy(); Y = y; Curve = curve; }
        public Timecode X { get { return x.Copy(); } set { x = value.Copy(); if (owner != null) owner.SortBy(p => p.x); } }
        public double Y { get; set; }
        public CurveType Curve { get; set; }
        public int Index { get { return owner == null ? -1 : owner.IndexOf(this); } }
    }

    // Points stay sorted by X.
    public class EnvelopePoints : ItemList<EnvelopePoint>
    {
        internal EnvelopePoints() { }
        public void Add(EnvelopePoint p)
        {
            if (p == null) throw new ArgumentNullException("point");
            if (p.owner != null) throw new InvalidOperationException("The point already belongs to an envelope.");
            if (items.Any(q => q.X == p.X)) throw new ArgumentException("There is already a point at " + p.X + ".");
            items.Add(p); p.owner = this;
            SortBy(q => q.X);
        }
        public void Remove(EnvelopePoint p) { if (p != null && items.Remove(p)) p.owner = null; }
        public void Clear() { foreach (EnvelopePoint p in this) Remove(p); }
        public EnvelopePoint GetPointAtX(Timecode x) { return items.FirstOrDefault(p => p.X == x); }
    }

    public class Envelopes : ItemList<Envelope>
    {
        internal Envelopes() { }
        public void Add(Envelope e)
        {
            if (e == null) throw new ArgumentNullException("envelope");
            if (items.Contains(e)) return;
            if (items.Any(x => x.Type == e.Type)) throw new ArgumentException("An envelope of type " + e.Type + " already exists.");
            items.Add(e);
        }
        public void Remove(Envelope e) { items.Remove(e); }
        public void Clear() { items.Clear(); }
        public Envelope FindByType(EnvelopeType t) { return items.FirstOrDefault(e => e.Type == t); }
        public bool HasEnvelope(EnvelopeType t) { return FindByType(t) != null; }
    }
}
