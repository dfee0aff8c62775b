/*
 * Exercises Quick Label, which places text generator events on the first track of the project, one
 * per region or per count step. The text is written as RTF, and the colours and position go into
 * OFX parameters. The tests set the font and colours through the form's private dialogs by
 * reflection. They save defaults and reopen the tool or the whole host to see what comes back, and
 * they call QckL directly to check the text escaping. The helpers Text and Labels read the
 * generated events back as strings. Positions are typed in pixels from the top-left and checked as
 * fractions, with Y counted from the bottom.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ScriptPortal.Vegas;
using Excalibur.QL;
using Excalibur.Timeline;
using Xunit;

namespace Excalibur.Tests
{
    public class QuickLabelTests
    {
        [Fact]
        public void LabelsForEachRegionMadeFromTheEventsKeepSavedFontColoursAndPlace()
        {
            var host = TestHost.Start();
            host.Clip("V1", true, 0, 2, "alpha");
            host.Clip("V1", true, 3, 1.5, "beta");
            // With this track selected, the labels come out with the two clips' starts and
            // lengths.
            host.Vegas.Project.Tracks[0].Selected = true;
            var form = host.Tool<QLForm>("Quick Label");
            Dialog<FontDialog>(form, "QLFont").Font = new Font("DejaVu Serif", 36, FontStyle.Italic);
            Dialog<ColorDialog>(form, "QLColor").Color = Color.Yellow;
            Dialog<ColorDialog>(form, "QLBGColor").Color = Color.Blue;
            form.Find<CheckBox>("chkChromaKey").Checked = true;
            form.Find<TextBox>("txtXPos").Text = "180";
            form.Find<TextBox>("txtYPos").Text = "120";
            // Saving here stores the serif font, both colours, chroma key and the place 180, 120.
            // The font and X changed next are never saved.
            form.Find<Button>("btnSaveDefaults").PerformClick();
            Dialog<FontDialog>(form, "QLFont").Font = new Font("DejaVu Sans", 10);
            form.Find<TextBox>("txtXPos").Text = "10";
            // Switching to Timeline and back reopens Quick Label, which loads the saved defaults
            // and drops the unsaved font and X.
            host.Tool<TimelineForm>("Timeline");
            host.Tool<QLForm>("Quick Label").Find<Button>("btnQuickLabel").PerformClick();

            Track labels = host.Vegas.Project.Tracks[0];
            Assert.Equal("Quick Labels", labels.Name);
            Assert.Equal(2, labels.Events.Count);
            string[] names = { "alpha.png", "beta.png" };
            double[] starts = { 0, 3 }, lengths = { 2, 1.5 };
            for (int i = 0; i < 2; i++)
            {
                TrackEvent ev = labels.Events[i];
                Assert.Equal(Timecode.FromSeconds(starts[i]), ev.Start);
                Assert.Equal(Timecode.FromSeconds(lengths[i]), ev.Length);
                OFXEffect ofx = ev.ActiveTake.Media.Generator.OFXEffect;
                // RTF sizes are in half points, so 36 pt becomes \fs72, and italic adds \i.
                Assert.Equal(@"{\rtf1\ansi\deff0{\fonttbl{\f0\fnil\fcharset0 DejaVu Serif;}}\f0\fs72\i " + names[i] + "}", Text(ofx));
                // Colours are floats from 0 to 1, and the saved blue background comes back with
                // alpha 0.
                Assert.Equal(new OFXColor(1, 1, 0, 1), ((OFXRGBAParameter)ofx.FindParameterByName("TextColor")).Value);
                Assert.Equal(new OFXColor(0, 0, 1, 0), ((OFXRGBAParameter)ofx.FindParameterByName("Background")).Value);
                OFXDouble2D loc = ((OFXDouble2DParameter)ofx.FindParameterByName("Location")).Value;
                // Location is a fraction of the 720x480 frame, with Y counted from the bottom: 180
                // / 720 = 0.25 and 1 - 120 / 480 = 0.75.
                Assert.Equal(0.25, loc.X, 6);
                Assert.Equal(0.75, loc.Y, 6);
            }
            host.Close();
        }

        [Fact]
        public void SavedPlaceComesBackOnAProjectLargerThanTheDefaultFrame()
        {
            var host = TestHost.Start();
            host.Vegas.Project.Video.Width = 1920;
            host.Vegas.Project.Video.Height = 1080;
            var form = host.Tool<QLForm>("Quick Label");
            form.Find<TextBox>("txtXPos").Text = "200";
            form.Find<TextBox>("txtYPos").Text = "100";
            form.Find<Button>("btnSaveDefaults").PerformClick();
            host.Close();

            // A new host on a new Vegas object, so the 200 and 100 read below must come from the
            // saved defaults and not from the closed form.
            host = new VegasHost.HostForm(new Vegas(), new string[0]);
            host.Show();
            host.Vegas.Project.Video.Width = 1920;
            host.Vegas.Project.Video.Height = 1080;
            host.Vegas.Project.Regions.Add(new ScriptPortal.Vegas.Region(new Timecode(0), Timecode.FromSeconds(1), "here"));
            form = host.Tool<QLForm>("Quick Label");
            Assert.Equal("200", form.Find<TextBox>("txtXPos").Text);
            Assert.Equal("100", form.Find<TextBox>("txtYPos").Text);
            // With auto regions off, the tool labels the one region added above.
            form.Find<CheckBox>("chkAutoRegion").Checked = false;
            form.Find<Button>("btnQuickLabel").PerformClick();
            OFXDouble2D loc = ((OFXDouble2DParameter)host.Vegas.Project.Tracks[0].Events[0].ActiveTake.Media.Generator.OFXEffect.FindParameterByName("Location")).Value;
            // 200 / 1920 and 1 - 100 / 1080 show that the saved pixel values are used as pixels on
            // the 1920x1080 frame.
            Assert.Equal(200.0 / 1920, loc.X, 6);
            Assert.Equal(1 - 100.0 / 1080, loc.Y, 6);

            // On a frame 90 pixels high, reopening the tool shows Y as 90, so the saved Y of 100
            // is held inside the frame.
            host.Vegas.Project.Video.Height = 90;
            host.Tool<TimelineForm>("Timeline");
            form = host.Tool<QLForm>("Quick Label");
            Assert.Equal("90", form.Find<TextBox>("txtYPos").Text);
            // An empty X is saved and comes back on the next host as "0".
            form.Find<TextBox>("txtXPos").Text = "";
            form.Find<Button>("btnSaveDefaults").PerformClick();
            host.Close();

            host = new VegasHost.HostForm(new Vegas(), new string[0]);
            host.Show();
            form = host.Tool<QLForm>("Quick Label");
            Assert.Equal("0", form.Find<TextBox>("txtXPos").Text);
            host.Close();
        }

        [Fact]
        public void CountingLabelsFromTheCursorAndDownOverTheLoopRegion()
        {
            var host = TestHost.Start();
            // The first run labels from the cursor at 20 s, and the loop region at 40 s is ignored
            // until chkQLRegion is checked.
            host.Vegas.Transport.CursorPosition = new Timecode("00:00:20:00");
            host.Vegas.Transport.LoopRegionStart = new Timecode("00:00:40:00");
            host.Vegas.Transport.LoopRegionLength = new Timecode("00:00:04:00");
            var form = host.Tool<QLForm>("Quick Label");
            form.Find<CheckBox>("chkCount").Checked = true;
            form.Find<TextBox>("txtCStart").Text = "00:00:00:00";
            form.Find<TextBox>("txtCEnd").Text = "00:00:06:00";
            form.Find<TextBox>("txtCInc").Text = "00:00:02:00";
            form.Find<ComboBox>("cmbSepChar").Text = "|";
            // Counting 0 to 6 by 2 gives four labels back to back, each as long as the change: 0
            // at 20 s, 2 at 22 s, 4 at 24 s and 6 at 26 s.
            form.Find<Button>("btnQuickLabel").PerformClick();
            Assert.Equal(new[] { "00:00:00:00@00:00:20:00+00:00:02:00", "00:00:02:00@00:00:22:00+00:00:02:00", "00:00:04:00@00:00:24:00+00:00:02:00",
                "00:00:06:00@00:00:26:00+00:00:02:00" }, Labels(host.Vegas.Project.Tracks[0]));

            // Over the loop region and counting down from 5 by 1, the labels start at 40 s and
            // step by 1 s, reading 5, 4, 3, 2 and 1.
            form.Find<CheckBox>("chkQLRegion").Checked = true;
            form.Find<CheckBox>("chkQLRegDown").Checked = true;
            form.Find<TextBox>("txtCStart").Text = "00:00:05:00";
            form.Find<TextBox>("txtCInc").Text = "00:00:01:00";
            form.Find<Button>("btnQuickLabel").PerformClick();
            Assert.Equal(new[] { "00:00:05:00@00:00:40:00+00:00:01:00", "00:00:04:00@00:00:41:00+00:00:01:00",
                "00:00:03:00@00:00:42:00+00:00:01:00", "00:00:02:00@00:00:43:00+00:00:01:00", "00:00:01:00@00:00:44:00+00:00:01:00" }, Labels(host.Vegas.Project.Tracks[0]));

            form.Find<CheckBox>("chkQLRegion").Checked = false;
            form.Find<TextBox>("txtCStart").Text = "00:00:00:00";
            form.Find<TextBox>("txtCEnd").Text = "00:00:04:00";
            // The sign of the change does not matter: +2 s and -2 s both count up from 0 to 4,
            // giving three labels.
            foreach (string change in new[] { "00:00:02:00", "-00:00:02:00" })
            {
                form.Find<TextBox>("txtCInc").Text = change;
                form.Find<Button>("btnQuickLabel").PerformClick();
                Assert.Equal(new[] { "00:00:00:00@00:00:20:00+00:00:02:00", "00:00:02:00@00:00:22:00+00:00:02:00", "00:00:04:00@00:00:24:00+00:00:02:00" },
                    Labels(host.Vegas.Project.Tracks[0]));
            }
            host.Close();
        }

        [Fact]
        public void NoRegionsAndAZeroChangeAreRefused()
        {
            var host = TestHost.Start();
            var form = host.Tool<QLForm>("Quick Label");
            // With auto regions off and no regions on the timeline, plain labelling has nothing to
            // place, so it shows a message.
            form.Find<CheckBox>("chkAutoRegion").Checked = false;
            Assert.Equal(new[] { "There are no regions on the timeline." }, TestHost.Messages(() => form.Find<Button>("btnQuickLabel").PerformClick()));
            form.Find<CheckBox>("chkCount").Checked = true;
            // In count mode a zero change is refused with a message of its own.
            form.Find<TextBox>("txtCInc").Text = "00:00:00:00";
            Assert.Equal(new[] { "The change value cannot be zero" }, TestHost.Messages(() => form.Find<Button>("btnQuickLabel").PerformClick()));
            host.Close();
        }

        [Fact]
        public void LabelTextSplitsIntoLinesAndEscapesRtf()
        {
            var host = TestHost.Start();
            host.Vegas.Project.Video.Width = 1920;
            host.Vegas.Project.Video.Height = 1080;
            // Calls the labeller directly, on a region whose name holds an accented letter, the
            // separator and RTF control characters.
            var ql = new QL.QL(host.Vegas);
            host.Vegas.Project.Regions.Add(new ScriptPortal.Vegas.Region(new Timecode(0), Timecode.FromSeconds(1), @"Caf" + '\u00e9' + @"|{a}\b"));
            ql.QckL(960, 270, true, "", new Font("DejaVu Sans", 12, FontStyle.Bold | FontStyle.Underline), Color.Red, Color.Black, false,
                false, "", "", "", false, false, "|");
            OFXEffect ofx = host.Vegas.Project.Tracks[0].Events[0].ActiveTake.Media.Generator.OFXEffect;
            Assert.Equal(@"{\rtf1\ansi\deff0{\fonttbl{\f0\fnil\fcharset0 DejaVu Sans;}}\f0\fs24\b\ul Caf\u233?\par \{a\}\\b}", Text(ofx));
            Assert.Equal(new OFXColor(0, 0, 0, 1), ((OFXRGBAParameter)ofx.FindParameterByName("Background")).Value);
            OFXDouble2D loc = ((OFXDouble2DParameter)ofx.FindParameterByName("Location")).Value;
            // 960 / 1920 = 0.5 and 1 - 270 / 1080 = 0.75.
            Assert.Equal(0.5, loc.X, 6);
            Assert.Equal(0.75, loc.Y, 6);
            host.Close();
        }

        static T Dialog<T>(QLForm form, string name)
        {
            // Reads a private instance field of the form by name. A wrong name makes GetField
            // return null, and the GetValue call then throws.
            return (T)typeof(QLForm).GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
        }

        static string Text(OFXEffect ofx)
        {
            // The label's RTF is held in the generator's "Text" string parameter.
            return ((OFXStringParameter)ofx.FindParameterByName("Text")).Value;
        }

        // Each label as "plain text@start+length".
        static List<string> Labels(Track track)
        {
            var list = new List<string>();
            foreach (TrackEvent ev in track.Events)
            {
                string rtf = Text(ev.ActiveTake.Media.Generator.OFXEffect);
                // Takes the plain text as the RTF after its last space, with closing braces
                // trimmed, so "\i alpha.png}" gives "alpha.png". Start and length print as
                // timecodes such as 00:00:20:00.
                list.Add(rtf.Substring(rtf.LastIndexOf(' ') + 1).TrimEnd('}') + "@" + ev.Start + "+" + ev.Length);
            }
            return list;
        }
    }
}
