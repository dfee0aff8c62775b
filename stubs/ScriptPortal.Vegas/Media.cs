// Part of the stand-in for the Vegas Pro scripting API (ScriptPortal.Vegas), used here because Vegas Pro can't be had.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace ScriptPortal.Vegas
{
    public interface IMediaBinNode { }

    public class Media : IMediaBinNode
    {
        internal static readonly Timecode StillLength = Timecode.FromSeconds(5);
        internal static readonly Timecode GeneratedLength = Timecode.FromSeconds(10);

        // Opens a media file and reads its streams from the file (WAV, AVI, still images, the stand-in's own renders).
        public Media(string path)
        {
            Streams = new MediaStreams();
            if (string.IsNullOrEmpty(path)) throw new ArgumentException("No media file named.");
            path = Path.GetFullPath(path);
            if (!File.Exists(path)) throw new FileNotFoundException("Media file not found: " + path, path);
            FilePath = path;
            MediaFileReader.Read(this, path);
            if (Streams.Count == 0) throw new ArgumentException("Unsupported or unreadable media file: " + path);
            AddToPool(Project.Active);
        }

        // Generated media (a generator plug-in with one of its presets): one video stream of the project's size.
        public Media(PlugInNode generator, string presetName) : this(Project.Active, generator, presetName) { }

        Media(Project project, PlugInNode generator, string presetName)
        {
            if (generator == null) throw new ArgumentNullException("generator");
            if (!generator.IsGenerator) throw new ArgumentException("Not a generator: " + generator.Name);
            Streams = new MediaStreams();
            Generator = new Effect(generator);
            if (!string.IsNullOrEmpty(presetName)) Generator.Preset = presetName;
            int w = project == null ? 720 : project.Video.Width, h = project == null ? 480 : project.Video.Height;
            double fps = project == null ? 29.97 : project.Video.FrameRate, par = project == null ? 0.9091 : project.Video.PixelAspectRatio;
            Streams.Add(new VideoStream(this, GeneratedLength, w, h, fps, par));
            AddToPool(project);
        }

        protected Media(string sourcePath, bool subclip)
        {
            Streams = new MediaStreams();
            FilePath = sourcePath;
        }

        public static Media CreateInstance(Project project, PlugInNode generator, string presetName)
        {
            return new Media(project, generator, presetName);
        }

        internal void AddToPool(Project p) { if (p != null) p.MediaPool.AddMedia(this); }

        public string FilePath { get; protected set; }
        public string KeyName { get { return FilePath ?? (Generator == null ? "" : Generator.PlugIn.Name); } }
        public string Comment { get; set; }
        public MediaStreams Streams { get; private set; }
        public Effect Generator { get; private set; }
        public bool IsGenerated() { return Generator != null; }
        public bool IsSubclip() { return this is Subclip; }
        public bool HasVideo() { return Streams.Any(s => s.MediaType == MediaType.Video); }
        public bool HasAudio() { return Streams.Any(s => s.MediaType == MediaType.Audio); }

        public Timecode Length
        {
            get
            {
                Timecode l = new Timecode(0);
                foreach (MediaStream s in Streams) l = Timecode.Max(l, s.Length);
                return l;
            }
        }

        // How many takes in the active project use this media.
        public int UseCount
        {
            get
            {
                var p = Project.Active;
                if (p == null) return 0;
                int n = 0;
                foreach (Track t in p.Tracks)
                    foreach (TrackEvent e in t.Events)
                        foreach (Take k in e.Takes)
                            if (k.Media == this || (FilePath != null && !(this is Subclip) && !(k.Media is Subclip) && string.Equals(k.Media.FilePath, FilePath, StringComparison.OrdinalIgnoreCase))) n++;
                return n;
            }
        }
    }

    // A piece of a media file (start, length, maybe reversed) that stands as media of its own.
    public class Subclip : Media
    {
        public Subclip(string path, Timecode start, Timecode length, bool reverse, string name) : base(Path.GetFullPath(path), true)
        {
            Media source = Project.Active == null ? null : Project.Active.MediaPool.Find(FilePath);
            if (source == null) source = new Media(FilePath);
            Parent = source;
            Start = start.Copy();
            Reverse = reverse;
            Name = name;
            Timecode avail = source.Length - start;
            Timecode len = length > avail ? avail : length.Copy();
            foreach (MediaStream s in source.Streams) Streams.Add(s.CloneFor(this, len));
            AddToPool(Project.Active);
        }
        public Media Parent { get; private set; }
        public Timecode Start { get; private set; }
        public bool Reverse { get; private set; }
        public string Name { get; set; }
    }

    public abstract class MediaStream
    {
        Timecode length;
        protected MediaStream(Media media, Timecode length) { Media = media; this.length = length.Copy(); }
        public Media Media { get; private set; }
        public abstract MediaType MediaType { get; }
        public Timecode Length { get { return length.Copy(); } }
        public int Index { get { return Media.Streams.IndexOf(this); } }
        internal abstract MediaStream CloneFor(Media m, Timecode len);
    }

    public class VideoStream : MediaStream
    {
        internal VideoStream(Media m, Timecode length, int width, int height, double frameRate, double par) : base(m, length)
        {
            Width = width; Height = height; FrameRate = frameRate; PixelAspectRatio = par;
            AlphaChannel = VideoAlphaType.Undefined; FieldOrder = VideoFieldOrder.ProgressiveScan;
        }
        public override MediaType MediaType { get { return MediaType.Video; } }
        public int Width { get; private set; }
        public int Height { get; private set; }
        public double FrameRate { get; private set; }
        public double PixelAspectRatio { get; set; }
        public VideoAlphaType AlphaChannel { get; set; }
        public VideoFieldOrder FieldOrder { get; set; }
        internal override MediaStream CloneFor(Media m, Timecode len)
        {
            return new VideoStream(m, len, Width, Height, FrameRate, PixelAspectRatio) { AlphaChannel = AlphaChannel, FieldOrder = FieldOrder };
        }
    }

    public class AudioStream : MediaStream
    {
        internal AudioStream(Media m, Timecode length, int channels, int sampleRate) : base(m, length) { Channels = channels; SampleRate = sampleRate; }
        public override MediaType MediaType { get { return MediaType.Audio; } }
        public int Channels { get; private set; }
        public int SampleRate { get; private set; }
        internal override MediaStream CloneFor(Media m, Timecode len) { return new AudioStream(m, len, Channels, SampleRate); }
    }

    public class MediaStreams : ItemList<MediaStream>
    {
        internal MediaStreams() { }
        internal void Add(MediaStream s) { items.Add(s); }

        // The index-th stream of that type, or null.
        public MediaStream GetItemByMediaType(MediaType type, int index)
        {
            return items.Where(s => s.MediaType == type).Skip(index).FirstOrDefault();
        }
    }

    public class MediaPool : IEnumerable<Media>
    {
        readonly List<Media> media = new List<Media>();
        internal MediaPool(Project p) { RootMediaBin = new MediaBin("Root"); }
        public MediaBin RootMediaBin { get; private set; }
        public int Count { get { return media.Count; } }
        internal void AddMedia(Media m) { if (!media.Contains(m)) media.Add(m); }
        internal Media Find(string path)
        {
            return media.FirstOrDefault(m => !(m is Subclip) && !m.IsGenerated() && string.Equals(m.FilePath, path, StringComparison.OrdinalIgnoreCase));
        }
        public void Remove(Media m) { media.Remove(m); RootMediaBin.RemoveDeep(m); }
        public IEnumerator<Media> GetEnumerator() { return ((IEnumerable<Media>)media.ToArray()).GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    // A media bin holds media and other bins.
    public class MediaBin : IMediaBinNode, IEnumerable<IMediaBinNode>
    {
        readonly List<IMediaBinNode> nodes = new List<IMediaBinNode>();
        public MediaBin(string name) { Name = name; }
        public string Name { get; set; }
        public int Count { get { return nodes.Count; } }
        public void Add(IMediaBinNode node)
        {
            if (node == null) throw new ArgumentNullException("node");
            if (!nodes.Contains(node)) nodes.Add(node);
        }
        public void Remove(IMediaBinNode node) { nodes.Remove(node); }
        internal void RemoveDeep(IMediaBinNode node)
        {
            nodes.Remove(node);
            foreach (var b in nodes.OfType<MediaBin>()) b.RemoveDeep(node);
        }
        public IEnumerator<IMediaBinNode> GetEnumerator() { return ((IEnumerable<IMediaBinNode>)nodes.ToArray()).GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    // Reads stream facts from media files.
    static class MediaFileReader
    {
        internal const string RenderMagic = "ScriptPortal.Vegas stand-in render";
        static readonly string[] ImageExt = { ".png", ".jpg", ".jpeg", ".bmp", ".gif", ".tif", ".tiff" };

        internal static void Read(Media m, string path)
        {
            byte[] head = new byte[12];
            int got;
            using (var f = File.OpenRead(path)) got = f.Read(head, 0, 12);
            string riff = got >= 12 ? Encoding.ASCII.GetString(head, 0, 4) : "";
            string form = got >= 12 ? Encoding.ASCII.GetString(head, 8, 4) : "";
            if (riff == "RIFF" && form == "WAVE") { ReadWav(m, File.ReadAllBytes(path)); return; }
            if (riff == "RIFF" && form == "AVI ") { ReadAvi(m, File.ReadAllBytes(path)); return; }
            if (ImageExt.Contains(Path.GetExtension(path).ToLowerInvariant())) { ReadImage(m, path); return; }
            ReadRenderFile(m, path);
        }

        static uint U32(byte[] b, int o) { return BitConverter.ToUInt32(b, o); }
        static ushort U16(byte[] b, int o) { return BitConverter.ToUInt16(b, o); }
        static string Id(byte[] b, int o) { return Encoding.ASCII.GetString(b, o, 4); }

        static void ReadWav(Media m, byte[] b)
        {
            int channels = 0, rate = 0, align = 0; long dataSize = -1;
            for (int o = 12; o + 8 <= b.Length;)
            {
                string id = Id(b, o); long size = U32(b, o + 4);
                if (id == "fmt " && o + 24 <= b.Length) { channels = U16(b, o + 10); rate = (int)U32(b, o + 12); align = U16(b, o + 20); }
                else if (id == "data") { dataSize = Math.Min(size, b.Length - o - 8); break; }
                o += 8 + (int)size + (int)(size & 1);
            }
            if (channels <= 0 || rate <= 0 || align <= 0 || dataSize < 0) return;
            m.Streams.Add(new AudioStream(m, new Timecode(dataSize / align * 1000.0 / rate), channels, rate));
        }

        static void ReadAvi(Media m, byte[] b)
        {
            int width = 0, height = 0; long totalFrames = 0; double usPerFrame = 0;
            var strl = new List<Tuple<string, double, long, byte[]>>();   // type, rate, length, strf
            Walk(b, 12, b.Length, (id, o, size) =>
            {
                if (id == "avih" && size >= 40) { usPerFrame = U32(b, o); totalFrames = U32(b, o + 16); width = (int)U32(b, o + 32); height = (int)U32(b, o + 36); }
                else if (id == "strh" && size >= 36)
                {
                    uint scale = U32(b, o + 20), rate = U32(b, o + 24);
                    strl.Add(Tuple.Create(Id(b, o), scale == 0 ? 0 : (double)rate / scale, (long)U32(b, o + 32), (byte[])null));
                }
                else if (id == "strf" && strl.Count > 0)
                {
                    var last = strl[strl.Count - 1];
                    byte[] f = new byte[Math.Min(size, b.Length - o)]; Array.Copy(b, o, f, 0, f.Length);
                    strl[strl.Count - 1] = Tuple.Create(last.Item1, last.Item2, last.Item3, f);
                }
            });
            foreach (var s in strl)
            {
                if (s.Item1 == "vids")
                {
                    double fps = s.Item2 > 0 ? s.Item2 : (usPerFrame > 0 ? 1e6 / usPerFrame : 29.97);
                    long frames = s.Item3 > 0 ? s.Item3 : totalFrames;
                    int w = width, h = height;
                    if (s.Item4 != null && s.Item4.Length >= 12) { w = (int)U32(s.Item4, 4); h = Math.Abs(BitConverter.ToInt32(s.Item4, 8)); }
                    // AVI video always gets a pixel aspect ratio of 1.0 here, whatever the file
                    // holds; Vegas takes the ratio from the media, so a DV AVI, for one, shows a
                    // non-square ratio there.
                    m.Streams.Add(new VideoStream(m, new Timecode(frames * 1000.0 / fps), w, h, fps, 1.0));
                }
                else if (s.Item1 == "auds" && s.Item4 != null && s.Item4.Length >= 16)
                {
                    int ch = U16(s.Item4, 2), rate = (int)U32(s.Item4, 4), align = U16(s.Item4, 12);
                    // strh length counts blocks (scale/rate in blocks per second)
                    double ms = s.Item2 > 0 ? s.Item3 * 1000.0 / s.Item2 : 0;
                    m.Streams.Add(new AudioStream(m, new Timecode(ms), ch, rate));
                }
            }
            if (m.Streams.Count == 0 && width > 0)
            {
                double fps = usPerFrame > 0 ? 1e6 / usPerFrame : 29.97;
                m.Streams.Add(new VideoStream(m, new Timecode(totalFrames * 1000.0 / fps), width, height, fps, 1.0));
            }
        }

        // Walks RIFF chunks, descending into LIST chunks.
        static void Walk(byte[] b, int start, int end, Action<string, int, int> chunk)
        {
            for (int o = start; o + 8 <= end;)
            {
                string id = Id(b, o); int size = (int)U32(b, o + 4);
                if (size < 0 || o + 8 + size > b.Length) size = Math.Max(0, Math.Min(size, b.Length - o - 8));
                if (id == "LIST" && size >= 4)
                {
                    string type = Id(b, o + 8);
                    if (type != "movi") Walk(b, o + 12, o + 8 + size, chunk);
                }
                else chunk(id, o + 8, size);
                o += 8 + size + (size & 1);
            }
        }

        static void ReadImage(Media m, string path)
        {
            int w, h;
            try
            {
                using (var img = Image.FromFile(path)) { w = img.Width; h = img.Height; }
            }
            catch (Exception) { return; }
            m.Streams.Add(new VideoStream(m, Media.StillLength, w, h, 29.97, 1.0));
        }

        // Files written by Vegas.Render: a text file naming the render, with its video and audio facts.
        static void ReadRenderFile(Media m, string path)
        {
            string[] lines;
            try { lines = File.ReadAllLines(path); } catch (Exception) { return; }
            if (lines.Length == 0 || lines[0] != RenderMagic) return;
            double ms = 0; int w = 0, h = 0, ch = 0, rate = 0; double fps = 29.97;
            foreach (string l in lines)
            {
                int c = l.IndexOf(':'); if (c < 0) continue;
                string k = l.Substring(0, c).Trim(), v = l.Substring(c + 1).Trim();
                var inv = CultureInfo.InvariantCulture;
                if (k == "LengthMs") ms = double.Parse(v, inv);
                else if (k == "VideoSize") { var p = v.Split('x'); w = int.Parse(p[0], inv); h = int.Parse(p[1], inv); }
                else if (k == "FrameRate") fps = double.Parse(v, inv);
                else if (k == "AudioChannels") ch = int.Parse(v, inv);
                else if (k == "SampleRate") rate = int.Parse(v, inv);
            }
            if (w > 0) m.Streams.Add(new VideoStream(m, new Timecode(ms), w, h, fps, 1.0));
            if (ch > 0) m.Streams.Add(new AudioStream(m, new Timecode(ms), ch, rate));
        }
    }
}
