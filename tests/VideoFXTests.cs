/*
 * Tests for the Video FX tool, each starting its own TestHost, opening the VidEffForm, picking a
 * tool by radio button, setting named controls and clicking its button. They cover stutter layers,
 * strobe cutting, adding and removing effect presets, the preset list contents, and a new dock
 * restoring the last tool shown. Choose selects list entries by their text, and Chain renders an
 * event's effects in the same "plugin:preset" form the lists use.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ScriptPortal.Vegas;
using Excalibur.VidEff;
using Xunit;

namespace Excalibur.Tests
{
    public class VideoFXTests
    {
        /// <summary>
        /// With a shift of 4, two tracks are added above V1, each holding one unselected copy of
        /// the clip. Middle is at 60 percent composite, starting 4 frames in. Top is at 20 percent,
        /// starting 8 frames in, twice the shift. Both copies share the original's media stream and
        /// length.
        /// </summary>
        [Fact]
        public void StutterCopiesTheSelectedVideoOntoMiddleAndTopLayers()
        {
            var host = TestHost.Start();
            var a = host.Clip("V1", true, 0, 2, "stutter");
            a.Selected = true;
            var form = host.Tool<VidEffForm>("Video FX");
            form.Find<RadioButton>("rbStutter").Checked = true;
            form.Find<TextBox>("txtsvShift").Text = "4";
            form.Find<NumericUpDown>("numsvOpacMid").Value = 60;
            form.Find<NumericUpDown>("numsvOpacTop").Value = 20;
            form.Find<Button>("btnStutter").PerformClick();
            // Project track order runs top to bottom. The cast holds because every track here is
            // video.
            var tracks = host.Vegas.Project.Tracks.Cast<VideoTrack>().ToList();
            Assert.Equal(new[] { "Stutter Top", "Stutter Middle", "V1" }, tracks.Select(t => t.Name));
            Assert.Equal(new[] { 0.2f, 0.6f, 1f }, tracks.Select(t => t.CompositeLevel));
            Assert.Equal(new[] { Timecode.FromFrames(8), Timecode.FromFrames(4), new Timecode(0) }, tracks.Select(t => t.Events.Single().Start));
            foreach (var t in tracks)
            {
                Assert.Equal(a.Length, t.Events[0].Length);
                Assert.Same(a.ActiveTake.MediaStream, t.Events[0].ActiveTake.MediaStream);
            }
            Assert.False(tracks[0].Events[0].Selected || tracks[1].Events[0].Selected);
            host.Close();
        }

        /// <summary>
        /// With ON 15 and OFF 10 frames, starting on and keeping off sections, the 2-second clip is
        /// split at 0, 15, 25, 40 and 50 frames. Off sections are muted rather than removed, and
        /// the last section still ends at 2 seconds.
        /// </summary>
        [Fact]
        public void StrobeCutsTheSelectedVideoIntoOnAndOffSections()
        {
            var host = TestHost.Start();
            var a = host.Clip("V1", true, 0, 2, "strobe");
            a.Selected = true;
            var form = host.Tool<VidEffForm>("Video FX");
            form.Find<RadioButton>("rbStrobe").Checked = true;
            form.Find<TextBox>("txttimeON").Text = "00:00:00:15";
            form.Find<TextBox>("txttimeOFF").Text = "00:00:00:10";
            form.Find<CheckBox>("chkstartON").Checked = true;
            form.Find<CheckBox>("chkdelOFF").Checked = false;
            form.Find<Button>("btnStrobe").PerformClick();
            var events = a.Track.Events.ToList();
            Assert.Equal(new long[] { 0, 15, 25, 40, 50 }, events.Select(e => e.Start.FrameCount));
            Assert.Equal(new[] { false, true, false, true, false }, events.Select(e => e.Mute));
            Assert.Equal(Timecode.FromSeconds(2), events.Last().End);
            host.Close();
        }

        /// <summary>
        /// Starting off, the pattern is off 0–10, on 10–25, off 25–35, on 35–50, and off again from
        /// 50. With chkdelOFF on, only the two 15-frame on sections remain, and none of them is
        /// muted.
        /// </summary>
        [Fact]
        public void StrobeStartingOffDeletesTheOffSections()
        {
            var host = TestHost.Start();
            var a = host.Clip("V1", true, 0, 2, "strobeOff");
            a.Selected = true;
            var form = host.Tool<VidEffForm>("Video FX");
            form.Find<RadioButton>("rbStrobe").Checked = true;
            form.Find<TextBox>("txttimeON").Text = "00:00:00:15";
            form.Find<TextBox>("txttimeOFF").Text = "00:00:00:10";
            form.Find<CheckBox>("chkstartON").Checked = false;
            form.Find<CheckBox>("chkdelOFF").Checked = true;
            form.Find<Button>("btnStrobe").PerformClick();
            var events = host.Vegas.Project.Tracks[0].Events.ToList();
            Assert.Equal(new long[] { 10, 35 }, events.Select(e => e.Start.FrameCount));
            Assert.Equal(new long[] { 15, 15 }, events.Select(e => e.Length.FrameCount));
            Assert.DoesNotContain(events, e => e.Mute);
            host.Close();
        }

        /// <summary>
        /// An ON time of zero is refused with a message, and the clip is left unsplit as a single
        /// event.
        /// </summary>
        [Fact]
        public void StrobeRefusesAnOnTimeUnderOneFrame()
        {
            var host = TestHost.Start();
            var a = host.Clip("V1", true, 0, 2, "strobeZero");
            a.Selected = true;
            var form = host.Tool<VidEffForm>("Video FX");
            form.Find<RadioButton>("rbStrobe").Checked = true;
            form.Find<TextBox>("txttimeON").Text = "00:00:00:00";
            var texts = TestHost.Messages(() => form.Find<Button>("btnStrobe").PerformClick());
            Assert.Equal(new[] { "The 'ON' time is too short. It must be at least 1 frame." }, texts);
            Assert.Single(a.Track.Events);
            host.Close();
        }

        /// <summary>
        /// chkAETracks and chkAESame are off, so the effects apply only to selected events, and b
        /// gets nothing. The resulting chain is in alphabetical order, not the order in which the
        /// presets were picked. Removing Heavy Blur from cmbVidEff and applying in remove mode
        /// takes the remaining listed presets off a, leaving only Heavy Blur.
        /// </summary>
        [Fact]
        public void ApplyEffectsAddsAndRemovesEachPresetOnTheSelectedEvents()
        {
            var host = TestHost.Start();
            var a = (VideoEvent)host.Clip("V1", true, 0, 2, "fxA");
            var b = (VideoEvent)host.Clip("V1", true, 3, 2, "fxB");
            a.Selected = true;
            var form = host.Tool<VidEffForm>("Video FX");
            form.Find<RadioButton>("rbApplyEffects").Checked = true;
            form.Find<CheckBox>("chkAETracks").Checked = false;
            form.Find<CheckBox>("chkAESame").Checked = false;
            Choose(form, "cmbAEEffect", "Blur:Light Blur", "Blur:Heavy Blur", "Sepia:Old Photo");
            form.Find<Button>("btnAdd").PerformClick();
            form.Find<RadioButton>("radAdd").Checked = true;
            form.Find<Button>("btnApplyEffects").PerformClick();
            Assert.Equal(new[] { "Blur:Heavy Blur", "Blur:Light Blur", "Sepia:Old Photo" }, Chain(a));
            Assert.Empty(b.Effects);
            Choose(form, "cmbVidEff", "Blur:Heavy Blur");
            form.Find<Button>("btnRemove").PerformClick();
            Assert.Equal(new[] { "Blur:Light Blur", "Sepia:Old Photo" }, form.Find<ListBox>("cmbVidEff").Items.Cast<string>());
            form.Find<RadioButton>("radRemove").Checked = true;
            form.Find<Button>("btnApplyEffects").PerformClick();
            Assert.Equal(new[] { "Blur:Heavy Blur" }, Chain(a));
            host.Close();
        }

        /// <summary>
        /// With chkAESame on, the effect reaches c, a copy of a with the same media, but skips b,
        /// whose media differs, even though all three are selected. With chkAETracks on, the effect
        /// goes on a's selected track, and a does not gain a second event effect.
        /// </summary>
        [Fact]
        public void ApplyEffectsGoesOnSelectedTracksOrOnlyOnTheFirstEventsMedia()
        {
            var host = TestHost.Start();
            var a = (VideoEvent)host.Clip("V1", true, 0, 2, "fxSame");
            var b = (VideoEvent)host.Clip("V1", true, 3, 2, "fxOther");
            var c = (VideoEvent)a.Copy(a.Track, Timecode.FromSeconds(6));
            a.Selected = b.Selected = c.Selected = true;
            var form = host.Tool<VidEffForm>("Video FX");
            form.Find<RadioButton>("rbApplyEffects").Checked = true;
            form.Find<RadioButton>("radAdd").Checked = true;
            Choose(form, "cmbAEEffect", "Sepia:Old Photo");
            form.Find<Button>("btnAdd").PerformClick();
            form.Find<CheckBox>("chkAESame").Checked = true;
            form.Find<Button>("btnApplyEffects").PerformClick();
            Assert.Equal(new[] { 1, 0, 1 }, new[] { a, b, c }.Select(e => e.Effects.Count));
            a.Track.Selected = true;
            form.Find<CheckBox>("chkAETracks").Checked = true;
            form.Find<Button>("btnApplyEffects").PerformClick();
            Assert.Equal("Sepia:Old Photo", string.Join(",", a.Track.Effects.Select(e => e.PlugIn.Name + ":" + e.Preset)));
            Assert.Single(a.Effects);
            host.Close();
        }

        /// <summary>
        /// Applying with nothing added to the list only shows the message and leaves the event
        /// unchanged.
        /// </summary>
        [Fact]
        public void ApplyEffectsWithAnEmptyListSaysSo()
        {
            var host = TestHost.Start();
            var a = (VideoEvent)host.Clip("V1", true, 0, 2, "fxNone");
            a.Selected = true;
            var form = host.Tool<VidEffForm>("Video FX");
            form.Find<RadioButton>("rbApplyEffects").Checked = true;
            var texts = TestHost.Messages(() => form.Find<Button>("btnApplyEffects").PerformClick());
            Assert.Equal(new[] { "No video effects have been selected" }, texts);
            Assert.Empty(a.Effects);
            host.Close();
        }

        /// <summary>
        /// The preset list includes Black and White presets but has no entries for Glow or Old Film
        /// Look.
        /// </summary>
        [Fact]
        public void TheListOffersTopLevelPresetsOnly()
        {
            var host = TestHost.Start();
            var form = host.Tool<VidEffForm>("Video FX");
            var items = form.Find<ListBox>("cmbAEEffect").Items.Cast<string>().ToList();
            Assert.Contains("Black and White:50% Black and White", items);
            Assert.DoesNotContain(items, i => i.StartsWith("Glow:") || i.StartsWith("Old Film Look:"));
            host.Close();
        }

        /// <summary>
        /// After strobe is chosen, SharedVars.VideoEffects is cleared and a second dock is built
        /// from the script file. That dock's form must come up with strobe selected and stutter not
        /// selected. The using block disposes the second dock before the host closes.
        /// </summary>
        [Fact]
        public void TheNextDockShowsTheToolLastShown()
        {
            var host = TestHost.Start();
            var form = host.Tool<VidEffForm>("Video FX");
            form.Find<RadioButton>("rbStrobe").Checked = true;
            SharedVars.VideoEffects = null; // as at the next start
            using (var next = new Excal(SharedVars.ScriptFile))
            {
                next.Find<VidEffForm>("VidEffForm").TabIndex++;
                Assert.True(next.Find<RadioButton>("rbStrobe").Checked);
                Assert.False(next.Find<RadioButton>("rbStutter").Checked);
            }
            host.Close();
        }

        /// <summary>
        /// Any earlier selection is cleared first. A text not found in the list gives IndexOf -1,
        /// which makes SetSelected throw.
        /// </summary>
        static void Choose(Control form, string list, params string[] items)
        {
            ListBox box = form.Find<ListBox>(list);
            box.ClearSelected();
            foreach (string item in items) box.SetSelected(box.Items.IndexOf(item), true);
        }

        /// <summary>
        /// Effects are listed in the event's chain order, so the asserts also check the order they
        /// were added in.
        /// </summary>
        static string[] Chain(VideoEvent ev)
        {
            return ev.Effects.Select(e => e.PlugIn.Name + ":" + e.Preset).ToArray();
        }
    }
}
