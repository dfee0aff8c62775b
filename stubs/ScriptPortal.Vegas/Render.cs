// Part of the stand-in for the Vegas Pro scripting API (ScriptPortal.Vegas), used here because Vegas Pro can't be had.
using System;
using System.Linq;

namespace ScriptPortal.Vegas
{
    public class Renderer
    {
        internal Renderer(string name, Guid classId, string fileTypeName, string extension)
        {
            Name = name; ClassID = classId; FileTypeName = fileTypeName; FileExtension = extension;
            Templates = new RenderTemplates();
        }
        public string Name { get; private set; }
        public Guid ClassID { get; private set; }
        public string FileTypeName { get; private set; }
        public string FileExtension { get; private set; }   // "*.ext"
        public RenderTemplates Templates { get; private set; }
        public RenderTemplate FindTemplateByName(string name) { return Templates.FirstOrDefault(t => t.Name == name); }

        internal Renderer Template(string name, int videoStreams, int audioStreams, int width = 0, int height = 0, double fps = 0, int channels = 2, int sampleRate = 48000)
        {
            Templates.Add(new RenderTemplate(this, name, videoStreams, audioStreams, width, height, fps, channels, sampleRate));
            return this;
        }
        public override string ToString() { return Name; }
    }

    public class RenderTemplate
    {
        internal RenderTemplate(Renderer r, string name, int v, int a, int width, int height, double fps, int channels, int sampleRate)
        {
            Renderer = r; Name = name; VideoStreamCount = v; AudioStreamCount = a;
            Width = width; Height = height; FrameRate = fps; AudioChannels = channels; AudioSampleRate = sampleRate;
        }
        public Renderer Renderer { get; private set; }
        public string Name { get; private set; }
        public int VideoStreamCount { get; private set; }
        public int AudioStreamCount { get; private set; }
        internal int Width, Height, AudioChannels, AudioSampleRate;
        internal double FrameRate;
        public bool IsValid() { return VideoStreamCount + AudioStreamCount > 0; }
        public override string ToString() { return Name; }
    }

    public class Renderers : ItemList<Renderer>
    {
        internal Renderers() { }
        internal Renderer Add(Renderer r) { items.Add(r); return r; }
        public Renderer FindByName(string name) { return items.FirstOrDefault(r => r.Name == name); }
        public Renderer FindByClassID(Guid id) { return items.FirstOrDefault(r => r.ClassID == id); }
    }

    public class RenderTemplates : ItemList<RenderTemplate>
    {
        internal RenderTemplates() { }
        internal void Add(RenderTemplate t) { items.Add(t); }
    }

    public class RenderArgs
    {
        public RenderArgs() { IncludeMarkers = true; }
        public RenderArgs(Project project) : this() { Project = project; }
        public Project Project { get; set; }
        public string OutputFile { get; set; }
        public RenderTemplate RenderTemplate { get; set; }
        public Timecode Start { get; set; }
        public Timecode Length { get; set; }
        public bool IncludeMarkers { get; set; }
        public bool StretchToFill { get; set; }
        public bool UseSelection { get; set; }
    }
}
