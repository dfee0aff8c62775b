/*
 * Runs the Multi-Cam and Cameras tools against the test host. The tests lay camera files on
 * tracks, sync cameras at labelled markers, cut a Master track from camera markers, and keep the
 * tally tracks in step. Instructions travel in marker labels: most tests place clips with
 * host.Clip, add labelled markers with Mark, set form controls, then press a button or run a menu
 * command. Synced and SyncPage prepare synced projects for the later tally tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ScriptPortal.Vegas;
using VegasHost;
using Excalibur.MultiCam;
using Xunit;

namespace Excalibur.Tests
{
    public class MultiCamTests
    {
        static Track T(HostForm host, string name, bool video = true)
        {
            // The match is on the name and on video or audio, because a camera's picture and sound
            // tracks share a name.
            return host.Vegas.Project.Tracks.First(t => t.Name == name && t.IsVideo() == video);
        }

        static void Mark(HostForm host, double sec, string label)
        {
            // The label is set once the marker is in the project.
            Marker m = new Marker(Timecode.FromSeconds(sec));
            host.Vegas.Project.Markers.Add(m);
            m.Label = label;
        }

        /// <summary>
        /// Converts to seconds rounded to one decimal, so 4500 ms gives 4.5 and the checks compare
        /// in tenths of a second.
        /// </summary>
        static double S(Timecode t) { return Math.Round(t.ToMilliseconds() / 1000, 1); }

        // Two cameras on tracks "1" and "2" (20 s each, with sound on "1"), synced with Auto PIP and the red tally;
        // with full, a camera marker placed beforehand and Render PIP too.
        static MultiCamForm Synced(HostForm host, bool full = false)
        {
            host.Clip("1", true, 0, 20, "cam1");
            host.Clip("1", false, 0, 20, "cam1");
            host.Clip("2", true, 0, 20, "cam2");
            // 1S and 2S mark each camera's sync point, at 2 s and 3 s. SYNC at 10 s is where the
            // cameras are placed.
            Mark(host, 2, "1S");
            Mark(host, 3, "2S");
            Mark(host, 10, "SYNC");
            // After the sync, this camera marker is the only marker left.
            if (full) Mark(host, 25, "2");
            var form = host.Tool<MultiCamForm>("Multi-Cam");
            form.Find<RadioButton>("rbSync").Checked = true;
            form.Find<ComboBox>("cmbTColor").SelectedItem = "TallyRed.png";
            form.Find<CheckBox>("chkSRenderPIP").Checked = full;
            form.Find<Button>("btnSync").PerformClick();
            return form;
        }

        [Fact]
        public void CreateProjectLaysTheListedFilesOnCameraTracks()
        {
            var host = TestHost.Start();
            string dir = Path.Combine(Path.GetTempPath(), "excalibur-tests");
            Directory.CreateDirectory(dir);
            string png = Path.Combine(dir, "Pic.png"), wav = Path.Combine(dir, "Sound.wav");
            using (var bmp = new System.Drawing.Bitmap(720, 480)) bmp.Save(png, System.Drawing.Imaging.ImageFormat.Png);
            TestHost.WriteWav(wav, 3);
            var form = host.Tool<MultiCamForm>("Multi-Cam");
            form.Find<RadioButton>("rbSetTracks").Checked = true;
            var list = form.Find<ListBox>("lstCams");
            // other.avi is removed with btnRem before the run, leaving two files.
            list.Items.AddRange(new object[] { png, "other.avi", wav });
            list.SelectedItem = "other.avi";
            form.Find<Button>("btnRem").PerformClick();
            form.Find<Button>("btnSetTracks").PerformClick();
            // Each file gets a track numbered by its place in the list: the picture goes on video
            // track "1" and the sound on audio track "2". The WAV keeps its 3 s length, and no
            // other tracks are made.
            var v = T(host, "1").Events.Single();
            var a = T(host, "2", false).Events.Single();
            Assert.Equal(png, v.ActiveTake.MediaPath);
            Assert.Equal(wav, a.ActiveTake.MediaPath);
            Assert.Equal(3, S(a.Length));
            Assert.Equal(2, host.Vegas.Project.Tracks.Count);
            host.Close();
        }

        [Fact]
        public void CameraNamesFromFileLettersPutOneCamerasFilesOnOneTrack()
        {
            var host = TestHost.Start();
            string dir = Path.Combine(Path.GetTempPath(), "excalibur-tests");
            Directory.CreateDirectory(dir);
            var files = new[] { "Bob1.png", "Ann1.png", "Bob2.png" }.Select(f => Path.Combine(dir, f)).ToArray();
            foreach (string f in files)
                using (var bmp = new System.Drawing.Bitmap(720, 480)) bmp.Save(f, System.Drawing.Imaging.ImageFormat.Png);
            var form = host.Tool<MultiCamForm>("Multi-Cam");
            form.Find<RadioButton>("rbSetTracks").Checked = true;
            // With chkCamName, the first letter of each file name names its track. Bob1 and Bob2
            // share track B, and Bob2 follows at 5 s.
            form.Find<CheckBox>("chkCamName").Checked = true;
            form.Find<ListBox>("lstCams").Items.AddRange(files);
            form.Find<Button>("btnSetTracks").PerformClick();
            // Tracks are made in the order their letters first appear, so B comes before A.
            Assert.Equal(new[] { "B", "A" }, host.Vegas.Project.Tracks.Select(t => t.Name).ToArray());
            Assert.Equal(new[] { "0 Bob1.png", "5 Bob2.png" }, T(host, "B").Events.Select(e => S(e.Start) + " " + Path.GetFileName(e.ActiveTake.MediaPath)).ToArray());
            host.Close();
        }

        [Fact]
        public void SyncMediaLinesUpTheCamerasAtSyncAndBuildsTheTallyWall()
        {
            var host = TestHost.Start();
            Synced(host, true);
            // Camera 1 lands at 11 s and camera 2 at 10 s, one second apart like their 2 s and 3 s
            // marks. Camera 1's sound moves with its picture.
            Assert.Equal(11, S(T(host, "1").Events[0].Start));
            Assert.Equal(11, S(T(host, "1", false).Events[0].Start));
            Assert.Equal(10, S(T(host, "2").Events[0].Start));
            Assert.Equal("2", host.Vegas.Project.Markers.Single().Label);
            // MasterTally2 holds one tally clip per camera, named by camera number, all using the
            // chosen red image.
            var wall = T(host, "MasterTally2").Events;
            Assert.Equal(new[] { "1", "2" }, wall.Select(e => e.Name).ToArray());
            Assert.All(wall, e => Assert.EndsWith("TallyRed.png", e.ActiveTake.MediaPath));
            // Auto PIP gives camera 2's track motion a width of 360, half the frame, at x 180.
            var tm = ((VideoTrack)T(host, "2")).TrackMotion.MotionKeyframes[0];
            Assert.Equal(180, tm.PositionX, 1);
            Assert.Equal(360, tm.Width, 1);
            // MasterTally is at the top. MasterOverlay carries the 4.png image, and camera 1's
            // sound gets a volume envelope.
            Assert.Equal("MasterTally", host.Vegas.Project.Tracks[0].Name);
            Assert.EndsWith("4.png", T(host, "MasterOverlay").Events[0].ActiveTake.MediaPath);
            Assert.NotNull(new Common(host.Vegas).FindEnvelope(T(host, "1", false), EnvelopeType.Volume));
            var pip = T(host, "MasterPIP");
            Assert.Equal(1, pip.Index);
            // The PIP view is rendered into the host's temporary folder and placed on MasterPIP,
            // at index 1. Its 31 s reach the end of camera 1: 11 + 20.
            Assert.Equal(Path.Combine(host.Vegas.TemporaryFilesPath, "MC-PIPView.avi"), pip.Events.Single().ActiveTake.MediaPath);
            Assert.Equal(31, S(pip.Events[0].Length));
            host.Close();
        }

        // Two video cameras with their sync marks, on the Sync Media job with the red tally.
        static MultiCamForm SyncPage(HostForm host)
        {
            host.Clip("1", true, 0, 20, "cam1");
            host.Clip("2", true, 0, 20, "cam2");
            Mark(host, 2, "1S");
            Mark(host, 3, "2S");
            Mark(host, 10, "SYNC");
            var form = host.Tool<MultiCamForm>("Multi-Cam");
            form.Find<RadioButton>("rbSync").Checked = true;
            form.Find<ComboBox>("cmbTColor").SelectedItem = "TallyRed.png";
            return form;
        }

        [Fact]
        public void SyncMediaSaysSoWhenTheTallyImageIsMissing()
        {
            var host = TestHost.Start();
            var form = SyncPage(host);
            // The red tally image is looked up in Excalibur\Tally beside the assembly, so renaming
            // it makes the lookup fail.
            string red = Path.Combine(Path.GetDirectoryName(typeof(MultiCamForm).Assembly.Location), "Excalibur", "Tally", "TallyRed.png");
            File.Move(red, red + ".off");
            try
            {
                var msgs = TestHost.Messages(() => form.Find<Button>("btnSync").PerformClick());
                Assert.Single(msgs);
                Assert.Contains("TallyRed.png", msgs[0]);
            }
            finally
            {
                // Restored in finally, so later tests find the image even if an assertion above
                // fails.
                File.Move(red + ".off", red);
            }
            // With the image missing, the tally wall stays empty.
            Assert.Empty(T(host, "MasterTally2").Events);
            host.Close();
        }

        [Fact]
        public void SyncMediaRendersThePipViewWithoutAutoPip()
        {
            var host = TestHost.Start();
            var form = SyncPage(host);
            form.Find<CheckBox>("chkAutoPIP").Checked = false;
            form.Find<CheckBox>("chkSRenderPIP").Checked = true;
            form.Find<Button>("btnSync").PerformClick();
            var pip = T(host, "MasterPIP");
            // Without Auto PIP, MasterPIP sits at index 0, against index 1 with Auto PIP in the
            // full sync.
            Assert.Equal(0, pip.Index);
            Assert.Equal(Path.Combine(host.Vegas.TemporaryFilesPath, "MC-PIPView.avi"), pip.Events.Single().ActiveTake.MediaPath);
            host.Close();
        }

        [Fact]
        public void MultiCamCutsTheMasterTrackAtTheMarkers()
        {
            var host = TestHost.Start();
            host.Clip("1", true, 0, 20, "cam1");
            host.Clip("2", true, 0, 20, "cam2");
            Mark(host, 0, "1");
            Mark(host, 5, "2");
            Mark(host, 10, "1");
            var form = host.Tool<MultiCamForm>("Multi-Cam");
            form.Find<RadioButton>("rbMultiCam").Checked = true;
            // Three camera markers make two switches, reported as two edits.
            var msgs = TestHost.Messages(() => form.Find<Button>("btnMultiCam").PerformClick());
            Assert.Equal(new[] { "Multi-Cam complete! 2 edits." }, msgs);
            var master = T(host, "Master");
            Assert.Equal(0, master.Index);
            Assert.Equal(new[] { "0-5 cam1", "5-10 cam2", "10-20 cam1" },
                master.Events.Select(e => S(e.Start) + "-" + S(e.Start + e.Length) + " " + Path.GetFileNameWithoutExtension(e.ActiveTake.MediaPath)).ToArray());
            // Each master event holds a take from each camera, and the active take follows the
            // marker's camera. The cam2 piece starts at 5 s with offset 5 s, so it stays in step
            // with the timeline.
            Assert.All(master.Events, e => Assert.Equal(2, e.Takes.Count));
            Assert.Equal(5, S(master.Events[1].ActiveTake.Offset));
            host.Close();
        }

        // Label grammar: camera, then D/B/A and a dissolve length; ">" is a comment; "!" picks transition t1.
        [Fact]
        public void MarkerLabelsGiveTheDissolvesCommentsAndTransitions()
        {
            var host = TestHost.Start();
            host.Clip("1", true, 0, 20, "cam1");
            host.Clip("2", true, 0, 20, "cam2");
            Mark(host, 0, "1");
            Mark(host, 5, "2D00:00:01:00");
            // A label starting with ">" is a comment and makes no cut.
            Mark(host, 7, ">x");
            Mark(host, 10, "1A00:00:02:00!");
            var form = host.Tool<MultiCamForm>("Multi-Cam");
            form.Find<RadioButton>("rbMultiCam").Checked = true;
            form.Find<CheckBox>("chkShowCount").Checked = false;
            form.Find<ComboBox>("t1box").SelectedItem = "Dissolve:Cross Dissolve";
            form.Find<Button>("btnMultiCam").PerformClick();
            var ev = T(host, "Master").Events;
            // "2D" centres a 1 s dissolve on 5 s: cam1 runs to 5.5 while cam2 starts at 4.5, with
            // offset 4.5. "1A" puts its 2 s dissolve after 10 s: cam2 runs to 12 while cam1 starts
            // at 10.
            Assert.Equal(new[] { "0-5.5 0/0", "4.5-12 1/2", "10-20 2/0" },
                ev.Select(e => S(e.Start) + "-" + S(e.Start + e.Length) + " " + S(e.FadeIn.Length) + "/" + S(e.FadeOut.Length)).ToArray());
            Assert.Equal(4.5, S(ev[1].ActiveTake.Offset));
            // The trailing "!" applies the transition chosen in t1box to that dissolve.
            Assert.Equal("Dissolve:Cross Dissolve", ev[2].FadeIn.Transition.PlugIn.Name + ":" + ev[2].FadeIn.Transition.Preset);
            host.Close();
        }

        [Fact]
        public void SelectedAreaOnlyRecutsTheLoopRegion()
        {
            // Alternating between the first two cameras gives the same cut here: labels 1, 2, 1, 2.
            foreach (bool alternate in new[] { false, true })
            {
                var host = TestHost.Start();
                host.Clip("1", true, 0, 20, "cam1");
                host.Clip("2", true, 0, 20, "cam2");
                Mark(host, 0, "1");
                Mark(host, 5, "2");
                Mark(host, 10, "1");
                Mark(host, 15, "2");
                // The loop region runs from 3 s to 12 s.
                host.Vegas.Transport.LoopRegionStart = Timecode.FromSeconds(3);
                host.Vegas.Transport.LoopRegionLength = Timecode.FromSeconds(9);
                var form = host.Tool<MultiCamForm>("Multi-Cam");
                form.Find<RadioButton>("rbMultiCam").Checked = true;
                form.Find<CheckBox>("chkShowCount").Checked = false;
                form.Find<CheckBox>("chkMCSelArea").Checked = true;
                form.Find<CheckBox>("chkAltCams").Checked = alternate;
                form.Find<Button>("btnMultiCam").PerformClick();
                // Only the markers at 5 and 10 lie in the area, and the last piece stops at the
                // area's end, 12 s. Nothing is cut for 0-5 or 12-20, and every marker keeps its
                // label.
                Assert.Equal(new[] { "5-10 cam2", "10-12 cam1" }, T(host, "Master").Events.Select(e => S(e.Start) + "-" + S(e.Start + e.Length) + " " + Path.GetFileNameWithoutExtension(e.ActiveTake.MediaPath)).ToArray());
                Assert.Equal(new[] { "1", "2", "1", "2" }, host.Vegas.Project.Markers.Select(m => m.Label).ToArray());
                host.Close();
            }
        }

        [Fact]
        public void MultiCamFromTheMenuUsesTheSavedSettings()
        {
            var host = TestHost.Start();
            host.Clip("1", true, 0, 20, "cam1");
            Mark(host, 5, "1");
            var form = host.Tool<MultiCamForm>("Multi-Cam");
            form.Find<RadioButton>("rbMultiCam").Checked = true;
            form.Find<CheckBox>("chkMCSelArea").Checked = true;
            form.Find<Button>("btnSaveDefaults").PerformClick();
            // The box is unticked after saving. The menu command uses the saved tick, and with no
            // loop region set it reports the message and makes no Master track.
            form.Find<CheckBox>("chkMCSelArea").Checked = false;
            var msgs = TestHost.Messages(() => host.Menu("Excalibur 6", "Individual Tools", "MC-Multi-Cam"));
            Assert.Equal(new[] { "No Area was Selected" }, msgs);
            Assert.Null(new Common(host.Vegas).FindTrack("Master"));
            host.Close();
        }

        [Fact]
        public void TallyUpdateCopiesEachCamerasTallyToItsMarker()
        {
            var host = TestHost.Start();
            var form = Synced(host);
            Mark(host, 12, "2");
            Mark(host, 15, "1");
            // The ">note" comment marker gets no tally clip.
            Mark(host, 16, ">note");
            form.Find<Button>("btnTalleyWiz").PerformClick();
            Assert.Equal(new[] { "12 2", "15 1" }, T(host, "MasterTally").Events.Select(e => S(e.Start) + " " + e.Name).ToArray());
            // The first tally clip runs up to the next camera marker, at 15 s.
            Assert.Equal(15, S(T(host, "MasterTally").Events[0].Start + T(host, "MasterTally").Events[0].Length));
            host.Close();
        }

        [Fact]
        public void CameraSwitchPastTheRefreshLimitCutsTheFirstTallyClipAtTheCursor()
        {
            var host = TestHost.Start();
            var form = Synced(host);
            form.Find<RadioButton>("rbMultiCam").Checked = true;
            // txtTallyCam is set to 1 and saved before the switches.
            form.Find<TextBox>("txtTallyCam").Text = "1";
            form.Find<Button>("btnSaveDefaults").PerformClick();
            Mark(host, 12, "2");
            Mark(host, 15, "1");
            form.Find<Button>("btnTalleyWiz").PerformClick();
            host.Vegas.Transport.CursorPosition = Timecode.FromSeconds(13);
            // Cam1c at 13 s adds tally clip "1" there and cuts the 12 s clip to end at 13. The new
            // clip runs on to the next one, at 15.
            host.Menu("Excalibur 6", "Camera Switches", "Cam1c");
            var tally = T(host, "MasterTally").Events;
            Assert.Equal(new[] { "12 2", "13 1", "15 1" }, tally.Select(e => S(e.Start) + " " + e.Name).ToArray());
            Assert.Equal(new[] { 13.0, 15.0 }, tally.Take(2).Select(e => S(e.Start + e.Length)).ToArray());
            // A second switch at the same place replaces the tally clip that starts there.
            host.Menu("Excalibur 6", "Camera Switches", "Cam2c");
            tally = T(host, "MasterTally").Events;
            Assert.Equal(new[] { "12 2", "13 2", "15 1" }, tally.Select(e => S(e.Start) + " " + e.Name).ToArray());
            Assert.Equal(new[] { 13.0, 15.0 }, tally.Take(2).Select(e => S(e.Start + e.Length)).ToArray());
            host.Close();
        }

        [Fact]
        public void TallyOnANeverSyncedProjectSaysSo()
        {
            var host = TestHost.Start();
            host.Clip("1", true, 0, 20, "cam1");
            // Without a prior Sync Media, both the menu command and the reset button report a
            // message.
            var msgs = TestHost.Messages(() => host.Menu("Excalibur 6", "Individual Tools", "MC-Tally"));
            Assert.Equal(new[] { "The MasterTally track could not be found. Syncing must not have been done using Sync Media or the track was deleted." }, msgs);
            var form = host.Tool<MultiCamForm>("Multi-Cam");
            msgs = TestHost.Messages(() => form.Find<Button>("btnTallyReset").PerformClick());
            Assert.Equal(new[] { "Sync has not yet been run so there is nothing to reset." }, msgs);
            host.Close();
        }

        [Fact]
        public void TallyResetPutsTheChosenTallyImageOnTheWall()
        {
            var host = TestHost.Start();
            var form = Synced(host);
            Mark(host, 12, "2");
            form.Find<ComboBox>("cmbTColor").SelectedItem = "TallyGreen.png";
            // Reset repaints the wall with the green image and rebuilds the single tally clip for
            // the marker at 12 s with it.
            form.Find<Button>("btnTallyReset").PerformClick();
            Assert.All(T(host, "MasterTally2").Events, e => Assert.EndsWith("TallyGreen.png", e.ActiveTake.MediaPath));
            var tally = T(host, "MasterTally").Events.Single();
            Assert.Equal("2", tally.Name);
            Assert.EndsWith("TallyGreen.png", tally.ActiveTake.MediaPath);
            host.Close();
        }

        [Fact]
        public void CamMenuCommandMarksTheCursorAndRefreshesTheTally()
        {
            var host = TestHost.Start();
            Synced(host);
            host.Vegas.Transport.CursorPosition = Timecode.FromSeconds(12);
            // Cam2a labels a marker "2a" at the cursor, while the tally clip is named by the
            // camera number alone.
            host.Menu("Excalibur 6", "Camera Switches", "Cam2a");
            Assert.Equal("12 2a", string.Join(",", host.Vegas.Project.Markers.Select(m => S(m.Position) + " " + m.Label)));
            Assert.Equal("2", T(host, "MasterTally").Events.Single().Name);
            host.Close();
        }

        [Fact]
        public void CamerasTabButtonMarksTheCursorAndRefreshesTheTally()
        {
            var host = TestHost.Start();
            Synced(host);
            host.Vegas.Transport.CursorPosition = Timecode.FromSeconds(13);
            var cams = host.Tool<CamerasForm>("Cameras");
            // rbtB picks the letter and c1 the camera, giving the label "1B".
            cams.Find<RadioButton>("rbtB").Checked = true;
            cams.Find<Button>("c1").PerformClick();
            Assert.Equal("13 1B", string.Join(",", host.Vegas.Project.Markers.Select(m => S(m.Position) + " " + m.Label)));
            Assert.Equal("1", T(host, "MasterTally").Events.Single().Name);
            host.Close();
        }
    }
}
