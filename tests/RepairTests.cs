/*
 * Tests the Repair tab of the Excalibur dock end to end. Each test starts a fresh host with
 * TestHost.Start, lays clips on named tracks, and sets the selection, the cursor or form controls.
 * It then triggers a tool through a button or the Excalibur 6 menu and asserts the resulting
 * events, takes, keyframes, effects, tracks or message texts. Click reopens the dock and presses a
 * named Repair button, S turns seconds into Timecode, and AV builds events whose take comes from
 * one shared audio-and-video file. Each test closes its host at the end.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ScriptPortal.Vegas;
using VegasHost;
using Excalibur.RepairMaint;
using Xunit;

namespace Excalibur.Tests
{
    public class RepairTests
    {
        /// <summary>
        /// Shorthand so that expected times compare as Timecode values, for example S(2) against an
        /// event's Start.
        /// </summary>
        static Timecode S(double s) { return Timecode.FromSeconds(s); }

        /// <summary>
        /// Goes through TestHost.Tool, which clicks the Excalibur menu item and selects the Repair
        /// tab on every call. It then finds the button by name anywhere under that tab and clicks
        /// it synchronously, so the tool has finished when Click returns.
        /// </summary>
        static void Click(HostForm host, string button)
        {
            host.Tool<RepairMaintForm>("Repair").Find<Button>(button).PerformClick();
        }

        // An event of a media file with both video and audio (a file the stand-in reads as a render of 10 s).
        static TrackEvent AV(HostForm host, bool video, string trackName, double start, double length, double offset)
        {
            // Every AV call uses this same path, so a video event and an audio event built by two
            // calls share one media file, which AlignAudioVideo and RestoreMissingAV depend on.
            string file = Path.Combine(Path.GetTempPath(), "excalibur-tests", "av.avi");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // The file is written before the Media below is built on the path. Its 10 s length
            // covers every offset plus length the tests use, for example offset 1 with length 4
            // ends at 5 s.
            File.WriteAllLines(file, new[] { "ScriptPortal.Vegas stand-in render", "LengthMs: 10000", "VideoSize: 720x480", "FrameRate: 29.97", "AudioChannels: 2", "SampleRate: 48000" });
            // host.Clip is used only to get an event already placed on the named track, creating
            // the track if needed. Its own one-second take is thrown away on the next lines.
            TrackEvent ev = host.Clip(trackName, video, 0, 1);
            // Clearing first leaves the av.avi take as the event's only take, which is the one
            // ActiveTake returns below.
            ev.Takes.Clear();
            ev.Takes.Add(new Take(new Media(file).Streams.GetItemByMediaType(video ? MediaType.Video : MediaType.Audio, 0)));
            // Start and length are set after the take is swapped, so the event takes its final
            // place on the new media.
            ev.AdjustStartLength(S(start), S(length), false);
            // Offset is applied last. For example, AV(host, true, "V1", 2, 3, 1) gives an event
            // from 2 s to 5 s that shows media from 1 s to 4 s.
            ev.ActiveTake.Offset = S(offset);
            return ev;
        }

        /// <summary>
        /// A 2 s clip is selected and the cursor sits on frame 30. Fixing the bad frame must cut
        /// the clip into pieces starting at frames 0, 29, 30 and 31.
        /// </summary>
        [Fact]
        public void HideBadFrameCoversTheFrameAtTheCursorWithThePreviousFrame()
        {
            var host = TestHost.Start();
            host.Clip("V1", true, 0, 2).Selected = true;
            host.Vegas.Transport.CursorPosition = Timecode.FromFrames(30);
            Click(host, "btnFrameFix");
            var evs = host.Vegas.Project.Tracks[0].Events;
            // The cuts fall at 29, 30 and 31, one frame on each side of the cursor plus the cursor
            // frame itself.
            Assert.Equal(new[] { 0L, 29, 30, 31 }, evs.Select(e => e.Start.FrameCount));
            // The piece at frame 30 gets offset 29, so media frame 29 plays twice and media frame
            // 30 never shows. The pieces at 0, 29 and 31 keep offsets equal to their starts.
            Assert.Equal(new[] { 0L, 29, 29, 31 }, evs.Select(e => e.ActiveTake.Offset.FrameCount));
            // Only the cursor frame is replaced: the covering piece is exactly one frame long.
            Assert.Equal(1, evs[2].Length.FrameCount);
            // A cursor on the end of the selected piece has no frame of it to hide: nothing changes.
            host.Vegas.Transport.CursorPosition = Timecode.FromFrames(29);
            Click(host, "btnFrameFix");
            // Only starts are compared: the second click on the boundary at frame 29 must add no
            // cut.
            Assert.Equal(new[] { 0L, 29, 30, 31 }, evs.Select(e => e.Start.FrameCount));
            host.Close();
        }

        /// <summary>
        /// The used clip sits on V1. A PNG is added to the root bin and a 3 s WAV exists only as
        /// Media, and both must be laid out on new tracks and gathered into a Find Unused bin.
        /// </summary>
        [Fact]
        public void FindUnusedMediaLaysItOnNewTracksAndIntoABin()
        {
            var host = TestHost.Start();
            host.Clip("V1", true, 0, 2, "used");
            string dir = Path.Combine(Path.GetTempPath(), "excalibur-tests");
            // The Bitmap goes into the excalibur-tests directory, which exists only because the
            // Clip call above created it.
            using (var bmp = new System.Drawing.Bitmap(64, 48)) bmp.Save(Path.Combine(dir, "unused.png"));
            // Three seconds, so the audio event's length of 3 s asserted below comes straight from
            // the file.
            TestHost.WriteWav(Path.Combine(dir, "unused.wav"), 3);
            // Only the PNG is added to the root bin explicitly; the WAV is just wrapped as Media.
            Media png = new Media(Path.Combine(dir, "unused.png")), wav = new Media(Path.Combine(dir, "unused.wav"));
            host.Vegas.Project.MediaPool.RootMediaBin.Add(png);
            var form = host.Tool<RepairMaintForm>("Repair");
            form.Find<RadioButton>("rbUnused").Checked = true;
            // With chkFBin on, the tool also files the media into a bin, which is checked at the
            // end.
            form.Find<CheckBox>("chkFBin").Checked = true;
            form.Find<Button>("btnUnused").PerformClick();
            var common = new Common(host.Vegas);
            // Single fails on zero or several events, so each unused file must get exactly one
            // event and the used clip must not be repeated.
            TrackEvent v = common.FindTrack("Unused Video").Events.Single(), a = common.FindTrack("Unused Audio").Events.Single();
            Assert.Same(png, v.ActiveTake.Media);
            Assert.Equal(S(0), v.Start);
            Assert.Same(wav, a.ActiveTake.Media);
            // The audio event must start at 6 s rather than at 0, while the PNG starts at 0.
            Assert.Equal(S(6), a.Start);
            Assert.Equal(S(3), a.Length);
            var bin = host.Vegas.Project.MediaPool.RootMediaBin.OfType<MediaBin>().Single(b => b.Name == "Find Unused");
            // Order matters here: the PNG must come before the WAV in the bin.
            Assert.Equal(new IMediaBinNode[] { png, wav }, bin.ToArray());
            host.Close();
        }

        /// <summary>
        /// Two clips exist but only the first is selected. The smoothness from txtSmooth must reach
        /// every keyframe of that clip and none of the other's.
        /// </summary>
        [Fact]
        public void KeyframeSmoothnessSetsEveryKeyframeOfTheSelectedEvents()
        {
            var host = TestHost.Start();
            var ev = (VideoEvent)host.Clip("V1", true, 0, 2);
            var other = (VideoEvent)host.Clip("V1", true, 3, 2);
            ev.Selected = true;
            // The clip starts with one keyframe, so adding one at 1 s gives the two values
            // expected below.
            ev.VideoMotion.Keyframes.Add(new VideoMotionKeyframe(S(1)));
            var form = host.Tool<RepairMaintForm>("Repair");
            form.Find<RadioButton>("rbSmooth").Checked = true;
            // NumericUpDown holds a decimal; 0.5m must come out as the float 0.5f on each
            // keyframe.
            form.Find<NumericUpDown>("txtSmooth").Value = 0.5m;
            form.Find<Button>("btnSmooth").PerformClick();
            Assert.Equal(new[] { 0.5f, 0.5f }, ev.VideoMotion.Keyframes.Select(k => k.Smoothness));
            // The unselected clip keeps its default smoothness of 0.
            Assert.Equal(0f, other.VideoMotion.Keyframes[0].Smoothness);
            host.Close();
        }

        /// <summary>
        /// A V0 clip makes track 0 and the AV video event lands on track 1, so the new audio track
        /// must be appended at index 2.
        /// </summary>
        [Fact]
        public void RestoreMissingAVFromTheMenuAddsTheAudioGroupedWithTheVideo()
        {
            var host = TestHost.Start();
            host.Clip("V0", true, 0, 1);
            var ve = AV(host, true, "V1", 2, 3, 1);
            ve.Selected = true;
            host.Menu("Excalibur 6", "Individual Tools", "Rep-Restore Missing A/V");
            Track orphan = host.Vegas.Project.Tracks[2];
            Assert.Equal("OrphanAudio", orphan.Name);
            TrackEvent ae = orphan.Events.Single();
            Assert.True(ae.IsAudio());
            Assert.Equal(S(2), ae.Start);
            Assert.Equal(S(3), ae.Length);
            // Start, length and offset copy the video event's 2, 3 and 1 s.
            Assert.Equal(S(1), ae.ActiveTake.Offset);
            Assert.Equal(ve.ActiveTake.MediaPath, ae.ActiveTake.MediaPath);
            Assert.Same(ve.Group, ae.Group);
            // Assert.Same would also pass with two null groups, so this line checks that a group
            // was actually made.
            Assert.NotNull(ae.Group);
            host.Close();
        }

        /// <summary>
        /// With no event selected, the tool must only show a message and add no track.
        /// </summary>
        [Fact]
        public void RestoreMissingAVWithNothingSelectedSaysSo()
        {
            var host = TestHost.Start();
            host.Clip("V1", true, 0, 2);
            Assert.Equal(new[] { "No event was selected" }, TestHost.Messages(() => Click(host, "btnOrphan")));
            // Only the V1 track exists, so no OrphanAudio track was added.
            Assert.Single(host.Vegas.Project.Tracks);
            host.Close();
        }

        /// <summary>
        /// Keyframe 0 is shrunk to half and a second keyframe is added. The reset must leave one
        /// keyframe at 0 covering the whole frame.
        /// </summary>
        [Fact]
        public void ResetPanCropLeavesOneFullFrameKeyframe()
        {
            var host = TestHost.Start();
            var ev = (VideoEvent)host.Clip("V1", true, 0, 2);
            ev.Selected = true;
            ev.VideoMotion.Keyframes[0].ScaleBy(new VideoMotionVertex(0.5f, 0.5f));
            ev.VideoMotion.Keyframes.Add(new VideoMotionKeyframe(S(1)));
            Click(host, "btnRPC");
            var k = ev.VideoMotion.Keyframes.Single();
            Assert.Equal(S(0), k.Position);
            // 720 by 480 is the size of the PNG that TestHost.Clip writes, so the corners span the
            // full source frame.
            Assert.Equal("(0, 0)(720, 480)", k.TopLeft.ToString() + k.BottomRight);
            host.Close();
        }

        /// <summary>
        /// The selected clip carries Blur and Sepia and the other carries Blur. Only the selected
        /// clip must lose its effects.
        /// </summary>
        [Fact]
        public void RemoveAllEffectsClearsOnlyTheSelectedEvents()
        {
            var host = TestHost.Start();
            var ev = (VideoEvent)host.Clip("V1", true, 0, 2);
            var other = (VideoEvent)host.Clip("V1", true, 3, 2);
            ev.Selected = true;
            foreach (string fx in new[] { "Blur", "Sepia" }) ev.Effects.Add(new Effect(host.Vegas.VideoFX.GetChildByName(fx)));
            other.Effects.Add(new Effect(host.Vegas.VideoFX.GetChildByName("Blur")));
            Click(host, "btnRAE");
            Assert.Empty(ev.Effects);
            Assert.Single(other.Effects);
            host.Close();
        }

        /// <summary>
        /// Dissolve is set on both fades of the selected clip and on the fade-in of the other. Only
        /// the selected clip's transitions must be removed.
        /// </summary>
        [Fact]
        public void RemoveTransitionsTakesThemOffBothEndsOfTheSelectedEvents()
        {
            var host = TestHost.Start();
            var ev = host.Clip("V1", true, 0, 2);
            var other = host.Clip("V1", true, 3, 2);
            ev.Selected = true;
            foreach (Fade f in new[] { ev.FadeIn, ev.FadeOut, other.FadeIn }) f.Transition = new Effect(host.Vegas.Transitions.GetChildByName("Dissolve"));
            Click(host, "btnRemTrans");
            Assert.Null(ev.FadeIn.Transition);
            Assert.Null(ev.FadeOut.Transition);
            Assert.NotNull(other.FadeIn.Transition);
            host.Close();
        }

        /// <summary>
        /// Video runs from 1 s to 5 s with offset 1, and audio from 3 s to 5 s with offset 0.5.
        /// Both come from the same av.avi.
        /// </summary>
        [Fact]
        public void AlignAudioVideoPutsTheAudioUnderTheVideo()
        {
            var host = TestHost.Start();
            var ve = AV(host, true, "V1", 1, 4, 1);
            var ae = AV(host, false, "A1", 3, 2, 0.5);
            ve.Selected = true;
            // With only the video selected the tool must refuse with a message, and the audio must
            // stay at 3 s.
            Assert.Equal(new[] { "No audio event was selected" }, TestHost.Messages(() => Click(host, "btnAlignAV")));
            Assert.Equal(S(3), ae.Start);
            ae.Selected = true;
            Click(host, "btnAlignAV");
            // Once both are selected, the audio takes the video's start 1, length 4 and offset 1,
            // so both play the same media span.
            Assert.Equal(S(1), ae.Start);
            Assert.Equal(S(4), ae.Length);
            Assert.Equal(S(1), ae.ActiveTake.Offset);
            host.Close();
        }

        /// <summary>
        /// Three adjacent 2 s clips on a selected track, all selected. Each piece after the first
        /// loses one frame and the pieces close up.
        /// </summary>
        [Fact]
        public void StitchTrimsAFrameOffEachLaterPieceAndClosesTheGaps()
        {
            var host = TestHost.Start();
            foreach (double start in new[] { 0.0, 2, 4 }) host.Clip("V1", true, start, 2).Selected = true;
            host.Vegas.Project.Tracks[0].Selected = true;
            Click(host, "btnStitch");
            var evs = host.Vegas.Project.Tracks[0].Events;
            // f2 is the frame count of 2 s, so the expectations do not depend on the project frame
            // rate.
            long f2 = S(2).FrameCount;
            // If 2 s were 60 frames, the starts would be 0, 60 and 119. The second piece, 59
            // frames long, ends at 119, where the third now starts.
            Assert.Equal(new[] { 0L, f2, 2 * f2 - 1 }, evs.Select(e => e.Start.FrameCount));
            Assert.Equal(new[] { f2, f2 - 1, f2 - 1 }, evs.Select(e => e.Length.FrameCount));
            host.Close();
        }
    }
}
