/*
 * Places a text label on a video track: it creates a Titles & Text generated media and adds it as
 * a named take on a new event covering start to start plus length. It then fills the generator's
 * OFX parameters with rich text built from the text and font, the text and background colours, and
 * a position. The pixel position is converted to the fraction of the project frame that the
 * generator's Location parameter expects.
 */
using System;
using System.Text;
using System.Drawing;
using ScriptPortal.Vegas;


namespace Excalibur.QL
{
    public partial class QL
    {
        public void AddLabel(float xPos, float yPos, VideoTrack track, string text, Timecode start, Timecode length, string QLDir, string QLPrefix, int index, Font font, Color fontColor, Color bgColor, bool transparentBG)
        {
            Common CC = new Common(Vegas);
            string textGeneratorID = "{Svfx:com.sonycreativesoftware:titlesandtext}";

            // The label is a Titles & Text generated media on its own event
            Media myMedia = CC.CreateGeneratedMedia(textGeneratorID, "Default");
            MediaStream myMediaStream = myMedia.Streams[0];
            VideoEvent newEvent = new VideoEvent(start, length);
            track.Events.Add(newEvent);
            Take take = new Take(myMediaStream);
            // The take is named by plain concatenation, so prefix "QL" and index 3 give "QL3".
            take.Name = QLPrefix + index;
            newEvent.Takes.Add(take);

            OFXEffect ofx = myMedia.Generator.OFXEffect;

            // Text: rich text carrying the font, one paragraph per line (the separator splits the lines)
            string[] lines = new string[] { text };
            if (!String.IsNullOrEmpty(sepchar))
            {
                // StringSplitOptions.None keeps empty pieces, so two separators in a row produce a
                // blank paragraph.
                lines = text.Split(new string[] { sepchar }, StringSplitOptions.None);
            }
            StringBuilder rtf = new StringBuilder();
            // RTF \fs counts half-points, so the point size is doubled and rounded: a 10.5 pt font
            // gives \fs21.
            rtf.Append(@"{\rtf1\ansi\deff0{\fonttbl{\f0\fnil\fcharset0 " + font.Name + @";}}\f0\fs" + (int)Math.Round(font.SizeInPoints * 2));
            if (font.Bold) { rtf.Append(@"\b"); }
            if (font.Italic) { rtf.Append(@"\i"); }
            if (font.Underline) { rtf.Append(@"\ul"); }
            if (font.Strikeout) { rtf.Append(@"\strike"); }
            rtf.Append(" ");
            for (int i = 0; i < lines.Length; i++)
            {
                if (i > 0) { rtf.Append(@"\par "); }
                foreach (char c in lines[i])
                {
                    if (c == '\\' || c == '{' || c == '}') { rtf.Append('\\').Append(c); }
                    else if (c > 127) { rtf.Append(@"\u").Append((int)(short)c).Append('?'); }
                    else { rtf.Append(c); }
                }
            }
            rtf.Append("}");
            OFXStringParameter textParm = (OFXStringParameter)ofx.FindParameterByName("Text");
            textParm.Value = rtf.ToString();

            // Colours - no background when transparent
            SetColor((OFXRGBAParameter)ofx.FindParameterByName("TextColor"), fontColor);
            if (transparentBG)
            {
                // Alpha 0 keeps bgColor's RGB but makes the background fully transparent. The
                // other branch forces alpha 255, so it is opaque whatever alpha bgColor carried.
                SetColor((OFXRGBAParameter)ofx.FindParameterByName("Background"), Color.FromArgb(0, bgColor));
            }
            else
            {
                SetColor((OFXRGBAParameter)ofx.FindParameterByName("Background"), Color.FromArgb(255, bgColor));
            }

            // Location: a fraction of the frame, measured from the bottom left
            OFXDouble2DParameter locParm = (OFXDouble2DParameter)ofx.FindParameterByName("Location");
            OFXDouble2D loc = new OFXDouble2D();
            loc.X = (double)xPos / Vegas.Project.Video.Width;
            // Y is flipped because yPos counts from the top. On a 1920x1080 project, (480, 270)
            // gives X 0.25 and Y 0.75.
            loc.Y = 1 - ((double)yPos / Vegas.Project.Video.Height);
            locParm.Value = loc;
        }
    }
}
