// Part of the stand-in for the Vegas Pro scripting API (ScriptPortal.Vegas), used here because Vegas Pro can't be had.
using System;
using System.Globalization;

namespace ScriptPortal.Vegas
{
    public class Timecode : IComparable<Timecode>, IComparable
    {
        // The current project's frame rate (set by Project) and ruler start (set by Ruler.StartTime), in ms.
        internal static double FrameRate = 29.97;
        internal static double RulerOffsetMs;
        const double Eps = 1e-4;

        double ms;

        public Timecode() { }
        public Timecode(double milliseconds) { ms = Snap(milliseconds); }
        public Timecode(string text) { ms = Snap(Parse(text) - RulerOffsetMs); }

        // Values within a hair of a frame boundary become that frame's canonical value, so frame-aligned
        // values compare exactly and print back as parsed.
        static double Snap(double m)
        {
            double f = m * FrameRate / 1000.0, r = Math.Round(f);
            return Math.Abs(f - r) < 1e-6 ? r * 1000.0 / FrameRate : m;
        }

        static int NominalFps { get { return (int)Math.Round(FrameRate); } }

        static double Parse(string text)
        {
            if (text == null) throw new ArgumentNullException("text");
            string s = text.Trim();
            bool neg = s.StartsWith("-");
            if (neg) s = s.Substring(1);
            string[] parts = s.Split(':', ';');
            if (parts.Length < 1 || parts.Length > 4) throw new FormatException("Invalid timecode: " + text);
            long[] v = new long[4];
            int o = 4 - parts.Length;
            for (int i = 0; i < parts.Length; i++)
            {
                long n;
                if (!long.TryParse(parts[i].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out n) || n < 0)
                    throw new FormatException("Invalid timecode: " + text);
                v[o + i] = n;
            }
            long frames = ((v[0] * 60 + v[1]) * 60 + v[2]) * NominalFps + v[3];
            double r = frames * 1000.0 / FrameRate;
            return neg ? -r : r;
        }

        public static Timecode FromMilliseconds(double milliseconds) { return new Timecode(milliseconds); }
        public static Timecode FromSeconds(double seconds) { return new Timecode(seconds * 1000.0); }
        public static Timecode FromFrames(long frames) { return new Timecode(frames * 1000.0 / FrameRate); }
        public static Timecode FromString(string text) { return new Timecode(text); }

        public double ToMilliseconds() { return ms; }

        public long FrameCount
        {
            get { return (long)Math.Round(ms * FrameRate / 1000.0); }
            set { ms = value * 1000.0 / FrameRate; }
        }

        public override string ToString()
        {
            long frames = (long)Math.Round((ms + RulerOffsetMs) * FrameRate / 1000.0);
            string sign = frames < 0 ? "-" : "";
            frames = Math.Abs(frames);
            int fps = NominalFps;
            long ff = frames % fps, secs = frames / fps;
            return string.Format(CultureInfo.InvariantCulture, "{0}{1:00}:{2:00}:{3:00}:{4:00}", sign, secs / 3600, (secs / 60) % 60, secs % 60, ff);
        }

        public int CompareTo(Timecode other)
        {
            if ((object)other == null) return 1;
            if (Math.Abs(ms - other.ms) < Eps) return 0;
            return ms < other.ms ? -1 : 1;
        }
        int IComparable.CompareTo(object obj) { return CompareTo(obj as Timecode); }
        public override bool Equals(object obj) { var t = obj as Timecode; return (object)t != null && CompareTo(t) == 0; }
        public override int GetHashCode() { return Math.Round(ms * 1000).GetHashCode(); }

        public static bool operator ==(Timecode a, Timecode b)
        {
            if ((object)a == null) return (object)b == null;
            return a.Equals(b);
        }
        public static bool operator !=(Timecode a, Timecode b) { return !(a == b); }
        public static bool operator <(Timecode a, Timecode b) { return a.CompareTo(b) < 0; }
        public static bool operator >(Timecode a, Timecode b) { return a.CompareTo(b) > 0; }
        public static bool operator <=(Timecode a, Timecode b) { return a.CompareTo(b) <= 0; }
        public static bool operator >=(Timecode a, Timecode b) { return a.CompareTo(b) >= 0; }
        public static Timecode operator +(Timecode a, Timecode b) { return new Timecode(a.ms + b.ms); }
        public static Timecode operator -(Timecode a, Timecode b) { return new Timecode(a.ms - b.ms); }
        public static Timecode operator -(Timecode a) { return new Timecode(-a.ms); }
        public static Timecode operator *(Timecode a, double f) { return new Timecode(a.ms * f); }
        public static Timecode operator /(Timecode a, double f) { return new Timecode(a.ms / f); }

        internal static Timecode Max(Timecode a, Timecode b) { return a >= b ? a : b; }
        internal Timecode Copy() { return new Timecode(ms); }
        internal static Timecode Min(Timecode a, Timecode b) { return a <= b ? a : b; }
    }
}
