// Part of the stand-in for the Vegas Pro scripting API (ScriptPortal.Vegas), used here because Vegas Pro can't be had.
namespace ScriptPortal.Vegas
{
    public enum MediaType { Unknown, Video, Audio }
    public enum CurveType { None, Linear, Fast, Slow, Sharp, Smooth, Hold }
    public enum EnvelopeType { Volume, Pan, Velocity, Composite, Mute, FadeToColor }
    public enum ChannelRemapping { None, DisableLeft, DisableRight, MuteLeft, MuteRight, Mono, Swap, Left, Right }
    public enum MarkerCommandType { Text, URL, Caption, WMT, Title, Author, Copyright, Rating, Description, Generic }
    public enum VideoAlphaType { Undefined, None, Straight, Premultiplied, PremultipliedDirty }
    public enum VideoResampleMode { Smart, Force, Disable }
    public enum VideoFieldOrder { Undefined, ProgressiveScan, UpperFieldFirst, LowerFieldFirst }
    public enum VideoDeinterlaceMethod { None, BlendFields, InterpolateFields }
    public enum VideoRenderQuality { Draft, Preview, Good, Best }
    public enum VideoPreviewSize { Auto, Full, Half, Quarter }
    public enum ImageFileFormat { JPEG, PNG }
    public enum RenderStatus { Complete, Canceled, Failed, Unknown }
    public enum CommandCategory { None, File, Edit, View, Insert, Tools, Options, Help }
}
