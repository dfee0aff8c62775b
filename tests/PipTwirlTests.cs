/*
 * Drives the PIP/Twirl tool through its form controls on a host with one selected clip, then
 * checks the motion keyframes, effects and helper tracks that each button leaves behind. Start
 * builds the clip and picks the effect's radio button. Each test then fills text boxes, combo
 * boxes or check boxes and clicks that effect's button. The helpers W, T and Fx turn keyframes,
 * tracks and effect chains into plain numbers and strings for the asserts to compare, and each
 * test closes its host at the end.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ScriptPortal.Vegas;
using VegasHost;
using Excalibur.PipTwirl;
using Xunit;

namespace Excalibur.Tests
{
    public class PipTwirlTests
    {
        // A selected 720x480 clip from 0 to 10 s on track V1, and the PIP/Twirl tab with the effect's group shown.
        static PipTwirlForm Start(out HostForm host, out VideoEvent ev, string effect)
        {
            host = TestHost.Start();
            // The clip starts at 0, so keyframe positions on the event equal project times: a
            // keyframe at the clip's end sits at 10000 ms.
            ev = (VideoEvent)host.Clip("V1", true, 0, 10, "pip");
            ev.Selected = true;
            var form = host.Tool<PipTwirlForm>("PIP/Twirl");
            form.Find<RadioButton>("rb" + effect).Checked = true;
            return form;
        }

        /// <summary>
        /// Gives the width of the keyframe's box in source pixels. The box grows as the picture
        /// shrinks, so the 720-pixel frame at full size gives 720, and at 25% it gives 720 / 0.25 =
        /// 2880.
        /// </summary>
        static float W(VideoMotionKeyframe k) { return k.TopRight.X - k.TopLeft.X; }
        /// <summary>
        /// Returns the first track with exactly this name; First throws if the tool did not make
        /// that track, which fails the test.
        /// </summary>
        static Track T(HostForm host, string name) { return host.Vegas.Project.Tracks.First(t => t.Name == name); }
        /// <summary>
        /// Gives each effect as "plug-in:preset", joined by commas in chain order, so an event with
        /// no effects gives an empty string.
        /// </summary>
        static string Fx(VideoEvent e) { return string.Join(",", e.Effects.Select(x => x.PlugIn.Name + ":" + x.Preset)); }

        [Fact]
        public void PictureInPictureSizesAndPlacesTheEventWithItsBorder()
        {
            var form = Start(out HostForm host, out VideoEvent ev, "PIP");
            form.Find<TextBox>("txtPIPSize").Text = "25";
            form.Find<ComboBox>("cmbPIPLoc").SelectedIndex = 3;
            form.Find<ComboBox>("cmbPIPBorder").SelectedIndex = 2;
            form.Find<Button>("btnPIP").PerformClick();
            var k = ev.VideoMotion.Keyframes.Single();
            // At 25% size the box is 720 / 0.25 = 2880 wide, and likewise 480 / 0.25 = 1920 high.
            Assert.Equal(2880, W(k), 1);
            // Location index 3 moves the box's centre away from the frame centre (360, 240) by
            // 0.325 of the box's width and height: 360 - 936 = -576 and 240 - 624 = -384.
            Assert.Equal(360 - 0.325f * 2880, k.Center.X, 1);
            Assert.Equal(240 - 0.325f * 1920, k.Center.Y, 1);
            // Border index 2 adds one Border effect with the Bevel preset.
            Assert.Equal("Border:Bevel", Fx(ev));
            host.Close();
        }

        [Fact]
        public void AnimatedPictureInPictureNeedsTwiceTheTimeInTheSelection()
        {
            var form = Start(out HostForm host, out VideoEvent ev, "PIP");
            form.Find<CheckBox>("chkPIPSelArea").Checked = true;
            form.Find<TextBox>("txtPIPSelTime").Text = "00:00:01:00";
            host.Vegas.Transport.LoopRegionStart = Timecode.FromSeconds(2);
            host.Vegas.Transport.LoopRegionLength = Timecode.FromSeconds(1);
            // A 1 s loop region cannot hold 1 s going in plus 1 s coming out, so the tool shows
            // one message and keeps the single starting keyframe.
            var msgs = TestHost.Messages(() => form.Find<Button>("btnPIP").PerformClick());
            Assert.Equal(new[] { "The current selection area is too small" }, msgs);
            Assert.Single(ev.VideoMotion.Keyframes);
            // Over a region from 2 s to 8 s, the widths show the picture shrinking from 2 s to 3
            // s, holding until 7 s and growing back from 7 s to 8 s, while the keyframe at 0 stays
            // at full width 720.
            host.Vegas.Transport.LoopRegionLength = Timecode.FromSeconds(6);
            form.Find<Button>("btnPIP").PerformClick();
            var keys = ev.VideoMotion.Keyframes;
            Assert.Equal(new[] { 0, 2, 3, 7, 8 }, keys.Select(k => (int)Math.Round(k.Position.ToMilliseconds() / 1000)).ToArray());
            Assert.Equal(new[] { 720, 720, 2057, 2057, 720 }, keys.Select(k => (int)Math.Round(W(k))).ToArray());
            host.Close();
        }

        [Fact]
        public void RPScalesAndTurnsTheEventOverABorderAndABackground()
        {
            var form = Start(out HostForm host, out VideoEvent ev, "RP");
            form.Find<TextBox>("txtRPSize").Text = "50";
            form.Find<TextBox>("txtRPESize").Text = "80";
            form.Find<TextBox>("txtRPBorder").Text = "5";
            form.Find<TextBox>("txtRPBAngle").Text = "0";
            form.Find<TextBox>("txtRPEAngle").Text = "90";
            form.Find<CheckBox>("chkRPBW").Checked = true;
            form.Find<CheckBox>("chkRPBlur").Checked = true;
            form.Find<Button>("btnRP").PerformClick();
            var keys = ev.VideoMotion.Keyframes;
            // The second keyframe sits at the clip's end, 10 s.
            Assert.Equal(10000, keys[1].Position.ToMilliseconds(), 0);
            // A start size of 50% gives 720 / 0.5 = 1440.
            Assert.Equal(1440, W(keys[0]), 1);
            // The end angle of 90 degrees is stored in radians, as π/2.
            Assert.Equal(Math.PI / 2, keys[1].Rotation, 3);
            // Turned 90 degrees, the box's top edge runs along Y, so its length shows the end
            // size: 720 / 0.8 = 900.
            Assert.Equal(900, keys[1].TopRight.Y - keys[1].TopLeft.Y, 1);
            // The background copy on the BG track stays full frame (width 720) and carries both
            // chosen filters in order.
            var bg = (VideoEvent)T(host, "BG").Events.Single();
            Assert.Equal("Black and White:100% Black and White,Blur:Medium Blur", Fx(bg));
            Assert.Equal(720, W(bg.VideoMotion.Keyframes.Single()), 1);
            var border = (VideoEvent)T(host, "Border").Events.Single();
            Assert.Equal("White", border.ActiveTake.Media.Generator.Preset);
            // The white border event's box is 720 / 0.55, which matches the 50% size plus 5 for
            // the border.
            Assert.Equal(720 / 0.55, W(border.VideoMotion.Keyframes[0]), 1);
            host.Close();
        }

        [Fact]
        public void RPOnTheBackgroundTrackIsRefused()
        {
            var form = Start(out HostForm host, out VideoEvent ev, "RP");
            // Only the BG clip is selected, so the refusal comes from that clip's track alone.
            ev.Selected = false;
            var bg = host.Clip("BG", true, 0, 5, "bg");
            bg.Selected = true;
            var msgs = TestHost.Messages(() => form.Find<Button>("btnRP").PerformClick());
            Assert.Equal(new[] { "You cannot apply this effect to a clip on the 'Background' or 'Border' track. Please move this clip to a higher track." }, msgs);
            // The refusal adds no event to the BG track.
            Assert.Single(bg.Track.Events);
            host.Close();
        }

        [Fact]
        public void ThreeUpPipStaggersThreeBorderedCopiesOverABlackAndWhiteBackground()
        {
            var form = Start(out HostForm host, out VideoEvent ev, "MultiPIP");
            form.Find<ComboBox>("cmbMPLayout").SelectedIndex = 0;
            form.Find<Button>("btnMultiPIP").PerformClick();
            // Lists each event on the named track as start-end in seconds, rounded to 0.1 s.
            Func<string, string> span = n => string.Join(",", T(host, n).Events.Select(e => Math.Round(e.Start.ToMilliseconds() / 1000, 1) + "-" + Math.Round((e.Start + e.Length).ToMilliseconds() / 1000, 1)));
            // The three 6 s copies stagger by 1 s: left at 1–7, the V1 event now at 2–8 and right
            // at 3–9, while the background copy keeps the full 0–10.
            Assert.Equal("1-7", span("wLeft"));
            Assert.Equal("2-8", span("V1"));
            Assert.Equal("3-9", span("wRight"));
            Assert.Equal("0-10", span("wBG"));
            var left = (VideoEvent)T(host, "wLeft").Events[0];
            Assert.Equal("Border:Solid White Border", Fx(left));
            Assert.Equal("Border:Solid White Border", Fx(ev));
            Assert.Equal("Black and White:100% Black and White", Fx((VideoEvent)T(host, "wBG").Events[0]));
            // The V1 box is 720 / 0.23 wide, and the left copy's centre sits 864 pixels past the
            // frame centre of 360.
            Assert.Equal(720 / 0.23, W(ev.VideoMotion.Keyframes[0]), 1);
            Assert.Equal(360 + 864, left.VideoMotion.Keyframes[0].Center.X, 1);
            host.Close();
        }

        [Fact]
        public void NewsTwirlSpinsInFromTheBeginSizeAndStopsForTheStillPart()
        {
            var form = Start(out HostForm host, out VideoEvent ev, "NewsTwirl");
            form.Find<TextBox>("txtNTBegSize").Text = "20";
            form.Find<TextBox>("txtNTEndSize").Text = "100";
            form.Find<TextBox>("txtNTSpins").Text = "3";
            form.Find<TextBox>("txtNTNoSpin").Text = "25";
            form.Find<Button>("btnNewsTwirl").PerformClick();
            var keys = ev.VideoMotion.Keyframes;
            // Keeping 25% of the 10 s clip still makes the spin end at 7.5 s.
            Assert.Equal(7500, keys[1].Position.ToMilliseconds(), 0);
            // Three spins are 3 × 2π = 6π radians at the first keyframe, unwinding to 0 at 7.5 s.
            // A begin size of 20% gives 720 / 0.2 = 3600.
            Assert.Equal(6 * Math.PI, keys[0].Rotation, 3);
            Assert.Equal(3600, W(keys[0]), 0);
            Assert.Equal(0, keys[1].Rotation, 3);
            Assert.Equal(720, W(keys[1]), 1);
            host.Close();
        }

        [Fact]
        public void TiltTurnsEveryKeyframeOfTheSelectedEvents()
        {
            var form = Start(out HostForm host, out VideoEvent ev, "Tilt");
            // A second keyframe at 5 s checks that the tilt reaches every keyframe and not only
            // the first.
            ev.VideoMotion.Keyframes.Add(new VideoMotionKeyframe(Timecode.FromSeconds(5)));
            // This clip is on the same track but not selected, so its rotation must stay 0.
            var other = (VideoEvent)host.Clip("V1", true, 20, 5, "other");
            form.Find<TextBox>("txtTiltAngle").Text = "-8";
            form.Find<Button>("btnTilt").PerformClick();
            // The tilt is -8 degrees in radians, -8π/180.
            Assert.All(ev.VideoMotion.Keyframes, k => Assert.Equal(-8 * Math.PI / 180, k.Rotation, 4));
            Assert.Equal(0, other.VideoMotion.Keyframes[0].Rotation);
            host.Close();
        }
    }
}
