/*
 * Tests for the Velocity tool, each starting its own TestHost and closing it at the end. Most
 * tests lay clips on tracks, select some, open the VelDurForm, fill named controls and click its
 * buttons. They then check event lengths, velocity envelope points, playback and undersample
 * rates, and marker positions. One test runs the tool from the menu using defaults saved earlier.
 * Another calls Common and Velocity directly instead of the form. Points turns an envelope into
 * "x=y" strings so a whole envelope can be compared in one assert.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ScriptPortal.Vegas;
using Excalibur.Velocity;
using Xunit;

namespace Excalibur.Tests
{
    public class VelocityTests
    {
        /// <summary>
        /// With chkPDur on, the signed box value is added to each selected length. Adding -2:15 to
        /// a's 2 seconds leaves 0 frames or less, so a is refused with a message naming its start.
        /// b's 3 seconds still become 3 s minus 2:15. Absolute mode then sets both selected events
        /// to 4 seconds, and unselected c keeps 2.
        /// </summary>
        [Fact]
        public void SetDurationProportionalRefusesAZeroLengthThenAbsolute()
        {
            var host = TestHost.Start();
            var a = host.Clip("V1", true, 0, 2);
            var b = host.Clip("V1", true, 5, 3);
            var c = host.Clip("V1", true, 10, 2);
            a.Selected = b.Selected = true;
            var form = host.Tool<VelDurForm>("Velocity");
            form.Find<CheckBox>("chkPDur").Checked = true;
            form.Find<TextBox>("DurLenBox").Text = "-00:00:02:15";
            // Messages runs the click and returns the texts of the message boxes shown during it,
            // so the refusal is captured rather than blocking the test.
            var texts = TestHost.Messages(() => form.Find<Button>("btnDurWiz").PerformClick());
            Assert.Equal(new[] { "This value will result in an event length of 0 frames or less for the event at 00:00:00:00 and cannot be applied" }, texts);
            // a keeps its length, so the refused event is left as it was while the later selected
            // event b is still changed.
            Assert.Equal(Timecode.FromSeconds(2), a.Length);
            Assert.Equal(Timecode.FromSeconds(3) - new Timecode("00:00:02:15"), b.Length);
            form.Find<CheckBox>("chkPDur").Checked = false;
            form.Find<TextBox>("DurLenBox").Text = "00:00:04:00";
            form.Find<Button>("btnDurWiz").PerformClick();
            Assert.Equal(new Timecode("00:00:04:00"), a.Length);
            Assert.Equal(new Timecode("00:00:04:00"), b.Length);
            Assert.Equal(Timecode.FromSeconds(2), c.Length);
            host.Close();
        }

        /// <summary>
        /// At 50 percent, one 0.5 point is written at the start of the selected event. The 4-second
        /// event is stretched to 8 seconds to cover the same media, and unselected b gets no
        /// envelope at all.
        /// </summary>
        [Fact]
        public void SetVelocityOnTheEventsFreezeAndAtTheCursor()
        {
            var host = TestHost.Start();
            var a = (VideoEvent)host.Clip("V1", true, 0, 4);
            var b = (VideoEvent)host.Clip("V1", true, 6, 4);
            a.Selected = true;
            var form = host.Tool<VelDurForm>("Velocity");
            form.Find<TextBox>("VSpeedBox").Text = "50";
            form.Find<Button>("btnVelWiz").PerformClick();
            Assert.Equal(new[] { "00:00:00:00=0.5" }, Points(a));
            Assert.Equal(Timecode.FromSeconds(8), a.Length);
            Assert.Empty(b.Envelopes);

            form.Find<CheckBox>("chkFreeze").Checked = true;
            form.Find<Button>("btnVelWiz").PerformClick();
            // Freeze writes a speed of 0 but leaves the length at the 8 seconds set by the
            // previous run.
            Assert.Equal(new[] { "00:00:00:00=0" }, Points(a));
            Assert.Equal(Timecode.FromSeconds(8), a.Length);

            form.Find<CheckBox>("chkFreeze").Checked = false;
            // In cursor mode at 200, the envelope gets three points. The one just before the
            // 2-second cursor holds 1.0 and the one at the cursor holds 2.0, so the speed steps up
            // exactly there.
            form.Find<CheckBox>("chkVCursor").Checked = true;
            form.Find<TextBox>("VSpeedBox").Text = "200";
            host.Vegas.Transport.CursorPosition = new Timecode("00:00:02:00");
            form.Find<Button>("btnVelWiz").PerformClick();
            var points = a.Envelopes.FindByType(EnvelopeType.Velocity).Points;
            Assert.Equal(3, points.Count);
            // The Timecode built from a millisecond count places this point one millisecond before
            // the cursor.
            Assert.Equal(new Timecode(new Timecode("00:00:02:00").ToMilliseconds() - 1), points[1].X);
            Assert.Equal(1.0, points[1].Y);
            Assert.Equal(new Timecode("00:00:02:00"), points[2].X);
            Assert.Equal(2.0, points[2].Y);
            host.Close();
        }

        /// <summary>
        /// Markers at 1, 3, 5 and 8 s carry labels 200, 50, 100 and Intro. Marker mode is saved as
        /// a default and then unchecked, so the menu run must read the saved setting, not the live
        /// checkbox. Trace: 0–1 s at speed 1 stays 1 s, so the first marker stays at 1. 1–3 s at
        /// speed 2 takes 1 s, moving that marker to 2. 3–5 s at 0.5 takes 4 s, moving it to 6. 5–8
        /// s at speed 1 takes 3 s, moving it to 9. The non-numeric Intro label adds no point, but
        /// that marker still moves.
        /// </summary>
        [Fact]
        public void VelMenuSetsSpeedsFromSavedMarkerModeAndMovesTheMarkers()
        {
            var host = TestHost.Start();
            var a = (VideoEvent)host.Clip("V1", true, 0, 10);
            a.Selected = true;
            foreach (var m in new[] { "1:200", "3:50", "5:100", "8:Intro" })
            {
                // The text before the colon is the marker's position in seconds, and the text
                // after it becomes the label.
                var marker = new Marker(Timecode.FromSeconds(Convert.ToDouble(m.Split(':')[0])));
                host.Vegas.Project.Markers.Add(marker);
                marker.Label = m.Split(':')[1];
            }
            var form = host.Tool<VelDurForm>("Velocity");
            form.Find<RadioButton>("rbVelWiz").Checked = true;
            form.Find<CheckBox>("chkVMark").Checked = true;
            form.Find<Button>("btnSaveDefaults").PerformClick();
            form.Find<CheckBox>("chkVMark").Checked = false;
            host.Menu("Excalibur 6", "Individual Tools", "Vel-Velocity");
            Assert.Equal(new[] { "00:00:00:00=1", "00:00:01:00=2", "00:00:02:00=0.5", "00:00:06:00=1" }, Points(a));
            var at = new List<Timecode>();
            foreach (Marker m in host.Vegas.Project.Markers) at.Add(m.Position);
            Assert.Equal(new[] { Timecode.FromSeconds(1), Timecode.FromSeconds(2), Timecode.FromSeconds(6), Timecode.FromSeconds(9) }, at);
            host.Close();
        }

        /// <summary>
        /// Rate 2 halves the selected video's 4 seconds to 2 and the selected audio's 3 seconds to
        /// 1.5, so each still spans the same media. Unselected c keeps rate 1.
        /// </summary>
        [Fact]
        public void PlaybackRateSetsTheRateAndKeepsTheMedia()
        {
            var host = TestHost.Start();
            var a = host.Clip("V1", true, 0, 4);
            var b = host.Clip("A1", false, 0, 3);
            var c = host.Clip("V1", true, 5, 4);
            a.Selected = b.Selected = true;
            var form = host.Tool<VelDurForm>("Velocity");
            form.Find<NumericUpDown>("numPBpbRate").Value = 2;
            form.Find<Button>("btnPlayBack").PerformClick();
            Assert.Equal(2.0, a.PlaybackRate);
            Assert.Equal(Timecode.FromSeconds(2), a.Length);
            Assert.Equal(Timecode.FromSeconds(1.5), b.Length);
            Assert.Equal(1.0, c.PlaybackRate);
            host.Close();
        }

        /// <summary>
        /// A selected audio event sits beside the selected video event, but only the video event's
        /// undersample rate is checked. The 0.5m decimal is compared to six places, and unselected
        /// c stays at 1.
        /// </summary>
        [Fact]
        public void UndersampleRateOnSelectedVideoEvents()
        {
            var host = TestHost.Start();
            var a = (VideoEvent)host.Clip("V1", true, 0, 4);
            var c = (VideoEvent)host.Clip("V1", true, 5, 4);
            host.Clip("A1", false, 0, 3).Selected = true;
            a.Selected = true;
            var form = host.Tool<VelDurForm>("Velocity");
            form.Find<NumericUpDown>("numUnderSample").Value = 0.5m;
            form.Find<Button>("btnUnderSample").PerformClick();
            Assert.Equal(0.5, a.UnderSampleRate, 6);
            Assert.Equal(1.0, c.UnderSampleRate);
            host.Close();
        }

        /// <summary>
        /// DeSquiggle scales length and offset by the old rate and resets the rate to 1. At rate 2,
        /// the 2-second length becomes 4 and the 1-second offset becomes 2.
        /// </summary>
        [Fact]
        public void DeSquiggleScalesLengthAndOffsetByTheRate()
        {
            var host = TestHost.Start();
            var a = host.Clip("V1", true, 0, 2);
            a.PlaybackRate = 2;
            a.ActiveTake.Offset = Timecode.FromSeconds(1);
            a.Selected = true;
            host.Tool<VelDurForm>("Velocity").Find<Button>("btnDeSquiggle").PerformClick();
            Assert.Equal(1.0, a.PlaybackRate);
            Assert.Equal(Timecode.FromSeconds(4), a.Length);
            Assert.Equal(Timecode.FromSeconds(2), a.ActiveTake.Offset);
            host.Close();
        }

        /// <summary>
        /// b is selected but starts at 5 s, so the 1-second point falls outside it and b gets no
        /// envelope. c is on V2 and unselected. An empty speed text puts the point back at 1. Rate
        /// 0.5 doubles a to 8 seconds, DeSquiggle returns it to 4, and b, never given a rate, stays
        /// at 4.
        /// </summary>
        [Fact]
        public void VelocityPointsGoOnSelectedVideoEventsThereAndDeSquiggleUndoesARate()
        {
            var host = TestHost.Start();
            var a = (VideoEvent)host.Clip("V1", true, 0, 4);
            var b = (VideoEvent)host.Clip("V1", true, 5, 4);
            var c = (VideoEvent)host.Clip("V2", true, 0, 4);
            a.Selected = b.Selected = true;
            var common = new Common(host.Vegas);
            common.SetVelocityPoint(Timecode.FromSeconds(1), "150");
            Assert.Equal(new[] { "00:00:00:00=1", "00:00:01:00=1.5" }, Points(a));
            Assert.Empty(b.Envelopes);
            Assert.Empty(c.Envelopes);
            common.SetVelocityPoint(Timecode.FromSeconds(1), "");
            Assert.Equal(new[] { "00:00:00:00=1", "00:00:01:00=1" }, Points(a));
            common.SetPBRate(a, 0.5f);
            Assert.Equal(Timecode.FromSeconds(8), a.Length);
            new Velocity.Velocity(host.Vegas).DeSquiggle();
            Assert.Equal(Timecode.FromSeconds(4), a.Length);
            Assert.Equal(Timecode.FromSeconds(4), b.Length);
            host.Close();
        }

        // The velocity envelope's points as "x=y".
        static List<string> Points(VideoEvent ev)
        {
            // Timecode and double are formatted with their default strings, so 1.0 reads "1" and
            // 0.5 reads "0.5", matching the expected arrays.
            var list = new List<string>();
            foreach (EnvelopePoint p in ev.Envelopes.FindByType(EnvelopeType.Velocity).Points) list.Add(p.X + "=" + p.Y);
            return list;
        }
    }
}
