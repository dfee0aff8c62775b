// Part of the stand-in for the Vegas Pro scripting API (ScriptPortal.Vegas), used here because Vegas Pro can't be had.
using System;
using System.Linq;

namespace ScriptPortal.Vegas
{
    public class Project
    {
        // The project that `new Media(...)` and friends attach to (the last one created or opened).
        internal static Project Active;

        public Project()
        {
            Video = new ProjectVideoProperties(this);
            Preview = new PreviewSettings();
            Ruler = new Ruler();
            Tracks = new Tracks(this);
            BusTracks = new BusTracks();
            Markers = new MarkerList();
            Regions = new RegionList();
            CommandMarkers = new CommandMarkerList();
            CDTracks = new CDRegionList();
            Groups = new TrackEventGroups();
            MediaPool = new MediaPool(this);
            Activate();
        }

        internal void Activate()
        {
            Active = this;
            Timecode.FrameRate = Video.FrameRate;
            Timecode.RulerOffsetMs = Ruler.StartTime.ToMilliseconds();
        }

        public ProjectVideoProperties Video { get; private set; }
        public PreviewSettings Preview { get; private set; }
        public Ruler Ruler { get; private set; }
        public Tracks Tracks { get; private set; }
        public BusTracks BusTracks { get; private set; }
        public MarkerList Markers { get; private set; }
        public RegionList Regions { get; private set; }
        public CommandMarkerList CommandMarkers { get; private set; }
        public CDRegionList CDTracks { get; private set; }
        public TrackEventGroups Groups { get; private set; }
        public MediaPool MediaPool { get; private set; }

        public string FilePath { get; internal set; }
        public bool IsUntitled { get { return string.IsNullOrEmpty(FilePath); } }

        public Timecode Length
        {
            get
            {
                Timecode end = new Timecode(0);
                foreach (Track t in Tracks) end = Timecode.Max(end, t.Length);
                return end;
            }
        }
    }

    public class ProjectVideoProperties
    {
        readonly Project project;
        double frameRate = 29.97;
        internal ProjectVideoProperties(Project p) { project = p; Width = 720; Height = 480; PixelAspectRatio = 0.9091; FieldOrder = VideoFieldOrder.LowerFieldFirst; DeinterlaceMethod = VideoDeinterlaceMethod.BlendFields; }
        public int Width { get; set; }
        public int Height { get; set; }
        public double PixelAspectRatio { get; set; }
        public VideoFieldOrder FieldOrder { get; set; }
        public VideoDeinterlaceMethod DeinterlaceMethod { get; set; }
        public double FrameRate
        {
            get { return frameRate; }
            set { frameRate = value; if (Project.Active == project) Timecode.FrameRate = value; }
        }
    }

    public class PreviewSettings
    {
        internal PreviewSettings() { RenderQuality = VideoRenderQuality.Preview; PreviewSize = VideoPreviewSize.Auto; }
        public VideoRenderQuality RenderQuality { get; set; }
        public bool FullSize { get; set; }
        public VideoPreviewSize PreviewSize { get; set; }
    }

    public class Ruler
    {
        Timecode start = new Timecode(0);
        public Timecode StartTime
        {
            get { return start.Copy(); }
            set { start = value.Copy(); Timecode.RulerOffsetMs = start.ToMilliseconds(); }
        }
    }

    public class TransportControl
    {
        Timecode cursor = new Timecode(0), loopStart = new Timecode(0), loopLength = new Timecode(0);
        public Timecode CursorPosition { get { return cursor.Copy(); } set { cursor = value.Copy(); } }
        /// <summary>
        /// This is always the edit cursor here; in Vegas it follows the playhead and differs from
        /// CursorPosition while playback runs.
        /// </summary>
        public Timecode PlayCursorPosition { get { return cursor.Copy(); } }
        public Timecode LoopRegionStart { get { return loopStart.Copy(); } set { loopStart = value.Copy(); } }
        public Timecode LoopRegionLength { get { return loopLength.Copy(); } set { loopLength = value.Copy(); } }
    }

    public class UndoBlock : IDisposable
    {
        public UndoBlock(string label) { Label = label; }
        public string Label { get; private set; }
        /// <summary>
        /// Disposing records nothing here; in Vegas, disposing the block closes it, so the edits
        /// made inside it undo as one step under the label.
        /// </summary>
        public void Dispose() { }
    }
}
