/*
 * Checks the Properties tool, which writes settings from its Video or Audio group onto the
 * selected events and their media streams. Each test builds clips on a fresh host and selects some
 * of them. It then ticks boxes and picks combo items on the form, clicks the group's button, and
 * compares the selected events with the untouched ones. The last test checks that the group shown
 * is remembered for the next dock.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ScriptPortal.Vegas;
using Excalibur.Properties;
using Xunit;

namespace Excalibur.Tests
{
    public class PropertiesTests
    {
        [Fact]
        public void SetVideoPropertiesSetsTheSelectedVideoEventsOnly()
        {
            var host = TestHost.Start();
            // Two clips share one track. Only a is selected, so b shows which values stay at the
            // host's defaults.
            var a = (VideoEvent)host.Clip("V1", true, 0, 2, "propsA");
            var b = (VideoEvent)host.Clip("V1", true, 3, 2, "propsB");
            a.Selected = true;
            var form = host.Tool<PropertiesForm>("Properties");
            form.Find<RadioButton>("rbVideo").Checked = true;
            // These eight boxes are checked and the three below are cleared, so a comes out muted
            // and locked, with Loop, MaintainAspectRatio and ReduceInterlace false.
            foreach (string name in new[] { "chkVMute", "chkVLock", "chkPBRate", "chkUSRate", "chkAlpha", "chkVResample", "chkFieldOrder", "chkPA" })
                form.Find<CheckBox>(name).Checked = true;
            foreach (string name in new[] { "chkVLoop", "chkVAspect", "chkVInterlace" }) form.Find<CheckBox>(name).Checked = false;
            // The playback rate of 2 and undersample rate of 0.5 are read from the NumericUpDown
            // values.
            form.Find<NumericUpDown>("numVpbRate").Value = 2m;
            form.Find<NumericUpDown>("numVUnderSample").Value = 0.5m;
            form.Find<ComboBox>("cmbAlpha").SelectedItem = "Premultiplied";
            form.Find<ComboBox>("cmbResample").SelectedItem = "Disable Resample";
            form.Find<ComboBox>("cmbFieldOrder").SelectedItem = "Upper Field First";
            form.Find<ComboBox>("cmbPixelAspect").SelectedItem = "1.2121";
            form.Find<Button>("btnVideo").PerformClick();
            // Alpha, field order and pixel aspect are written to the active take's media stream,
            // not to the event.
            var stream = (VideoStream)a.ActiveTake.MediaStream;
            Assert.True(a.Mute && a.Locked && !a.Loop && !a.MaintainAspectRatio && !a.ReduceInterlace);
            Assert.Equal(2.0, a.PlaybackRate);
            Assert.Equal(0.5, a.UnderSampleRate, 3);
            Assert.Equal(VideoResampleMode.Disable, a.ResampleMode);
            Assert.Equal(VideoAlphaType.Premultiplied, stream.AlphaChannel);
            Assert.Equal(VideoFieldOrder.UpperFieldFirst, stream.FieldOrder);
            Assert.Equal(1.2121, stream.PixelAspectRatio, 4);
            // b keeps rate 1.0, Smart resampling, Undefined alpha and progressive scan, so neither
            // the unselected event nor its stream is touched.
            var other = (VideoStream)b.ActiveTake.MediaStream;
            Assert.True(!b.Mute && !b.Locked && b.MaintainAspectRatio && b.PlaybackRate == 1.0 && b.ResampleMode == VideoResampleMode.Smart);
            Assert.Equal(VideoAlphaType.Undefined, other.AlphaChannel);
            Assert.Equal(VideoFieldOrder.ProgressiveScan, other.FieldOrder);
            host.Close();
        }

        [Fact]
        public void EachAlphaAndFieldOrderChoiceSetsTheValueItNames()
        {
            var host = TestHost.Start();
            var a = host.Clip("V1", true, 0, 2, "propsMap");
            a.Selected = true;
            var form = host.Tool<PropertiesForm>("Properties");
            form.Find<RadioButton>("rbVideo").Checked = true;
            form.Find<CheckBox>("chkAlpha").Checked = true;
            form.Find<CheckBox>("chkFieldOrder").Checked = true;
            // The expected values line up with the combo items by index, so item i must map to
            // alphas[i] and orders[i]. For example, field order index 3, shown as "Unknown", gives
            // Undefined.
            var alphas = new[] { VideoAlphaType.None, VideoAlphaType.Straight, VideoAlphaType.Premultiplied, VideoAlphaType.PremultipliedDirty };
            var orders = new[] { VideoFieldOrder.LowerFieldFirst, VideoFieldOrder.UpperFieldFirst, VideoFieldOrder.ProgressiveScan, VideoFieldOrder.Undefined };
            var stream = (VideoStream)a.ActiveTake.MediaStream;
            // Each pass sets both combos to the same index and rewrites the same stream.
            for (int i = 0; i < 4; i++)
            {
                form.Find<ComboBox>("cmbAlpha").SelectedIndex = i;
                form.Find<ComboBox>("cmbFieldOrder").SelectedIndex = i;
                form.Find<Button>("btnVideo").PerformClick();
                Assert.Equal(alphas[i], stream.AlphaChannel);
                Assert.Equal(orders[i], stream.FieldOrder);
            }
            // The item texts are checked as well, which pins the order that the index mapping
            // relies on.
            Assert.Equal(new object[] { "None", "Straight", "Premultiplied", "Premultiplied Dirty" }, form.Find<ComboBox>("cmbAlpha").Items.Cast<object>());
            Assert.Equal(new object[] { "Lower Field First", "Upper Field First", "Progressive Scan", "Unknown" }, form.Find<ComboBox>("cmbFieldOrder").Items.Cast<object>());
            host.Close();
        }

        [Fact]
        public void SetAudioPropertiesSetsTheSelectedAudioEventsOnly()
        {
            var host = TestHost.Start();
            var a = (AudioEvent)host.Clip("A1", false, 0, 2, "propsAudA");
            var b = (AudioEvent)host.Clip("A1", false, 3, 2, "propsAudB");
            // A video clip is selected too, and the audio button must leave it alone.
            var v = host.Clip("V1", true, 0, 2, "propsAudV");
            a.Selected = true;
            v.Selected = true;
            var form = host.Tool<PropertiesForm>("Properties");
            form.Find<RadioButton>("rbAudio").Checked = true;
            foreach (string name in new[] { "chkAMute", "chkALock", "chkAInvert", "chkANormal" }) form.Find<CheckBox>(name).Checked = true;
            form.Find<CheckBox>("chkALoop").Checked = false;
            form.Find<Button>("btnAudio").PerformClick();
            Assert.True(a.Mute && a.Locked && !a.Loop && a.InvertPhase && a.Normalize);
            Assert.True(!b.Mute && !b.Locked && !b.InvertPhase && !b.Normalize);
            // v was selected but is a video event, so the audio settings skip it.
            Assert.False(v.Mute || v.Locked);
            host.Close();
        }

        [Fact]
        public void TheNextDockShowsTheGroupLastShown()
        {
            var host = TestHost.Start();
            var form = host.Tool<PropertiesForm>("Properties");
            form.Find<RadioButton>("rbAudio").Checked = true;
            SharedVars.Properties = null; // as at the next start
            // A fresh dock built from the script file must read back the audio group chosen on the
            // earlier form.
            using (var next = new Excal(SharedVars.ScriptFile))
            {
                Assert.True(next.Find<RadioButton>("rbAudio").Checked);
                Assert.False(next.Find<RadioButton>("rbVideo").Checked);
            }
            host.Close();
        }
    }
}
