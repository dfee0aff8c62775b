using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ScriptPortal.Vegas;
using VegasHost;
using Excalibur.Asset;
using Xunit;

namespace Excalibur.Tests
{
    public class AssetTests
    {
        /// <summary>
        /// Region renders take the region label plus a two-digit sequence number in timeline order,
        /// so Intro comes first as 01 and Main second as 02.
        /// </summary>
        [Fact]
        public void AssetCollectorRendersProjectRegionsAndCommandMarkerSnapshots()
        {
            var host = TestHost.Start();
            host.Clip("V1", true, 0, 10);
            var p = host.Vegas.Project;
            p.Regions.Add(new ScriptPortal.Vegas.Region(Timecode.FromSeconds(0), Timecode.FromSeconds(3), "Intro"));
            p.Regions.Add(new ScriptPortal.Vegas.Region(Timecode.FromSeconds(3), Timecode.FromSeconds(2), "Main"));
            p.CommandMarkers.Add(new CommandMarker(Timecode.FromSeconds(1), MarkerCommandType.Text, "", "Chap"));
            string dir = Folder();
            // Saving gives the project a path, so the full renders are named after MyProj and the
            // saved .veg itself appears among the folder's files.
            host.Vegas.SaveProject(Path.Combine(dir, "MyProj.veg"));
            var form = host.Tool<AssetForm>("Assets");
            form.Find<RadioButton>("rbAsset").Checked = true;
            form.Find<ComboBox>("cmbACFullVid").SelectedItem = "Video for Windows - NTSC DV";
            form.Find<ComboBox>("cmbACFullAud").SelectedItem = "Wave (Microsoft) - 48,000 Hz, 16 Bit, Stereo, PCM";
            form.Find<ComboBox>("cmbRegRend").SelectedItem = "MAGIX AVC/AAC MP4 - Internet HD 720p";
            // The folder is given with a trailing separator, so file names can be appended to it
            // directly.
            form.Find<TextBox>("txtRendDir").Text = dir + Path.DirectorySeparatorChar;
            form.Find<CheckBox>("chkACRegLabel").Checked = true;
            form.Find<CheckBox>("chkACSeqNum").Checked = true;
            form.Find<CheckBox>("chkACSnapshot").Checked = true;
            form.Find<Button>("btnAsset").PerformClick();
            // The expected names are in ordinal order because Files sorts that way: one snapshot
            // for the command marker, two region renders, and the full video and audio renders.
            Assert.Equal(new[] { "Chap01.jpg", "Intro01.mp4", "Main02.mp4", "MyProj.avi", "MyProj.veg", "MyProj.wav" }, Files(dir));
            // Rendered files in this host are text records of the render settings, so the
            // template, start and length can be read back as text.
            string region = File.ReadAllText(Path.Combine(dir, "Main02.mp4"));
            Assert.Contains("Template: Internet HD 720p", region);
            Assert.Contains("Start: 00:00:03:00", region);
            Assert.Contains("Length: 00:00:02:00", region);
            // The full audio render spans the whole 10 s clip, not just a region.
            Assert.Contains("Length: 00:00:10:00", File.ReadAllText(Path.Combine(dir, "MyProj.wav")));
            // After the run, the project's preview quality must read Preview.
            Assert.Equal(VideoRenderQuality.Preview, p.Preview.RenderQuality);
            host.Close();
        }

        /// <summary>
        /// Every run below writes into a new folder, so each Files result holds only that run's
        /// output.
        /// </summary>
        [Fact]
        public void MediaSnapshotsAtCursorMarkersAndIntervalsAndDvClipsFromRegions()
        {
            var host = TestHost.Start();
            host.Clip("V1", true, 0, 10);
            var p = host.Vegas.Project;
            p.Markers.Add(new Marker(Timecode.FromSeconds(1), "Take/1"));
            p.Markers.Add(new Marker(Timecode.FromSeconds(2), ""));
            p.Regions.Add(new ScriptPortal.Vegas.Region(Timecode.FromSeconds(6), Timecode.FromSeconds(3), "Scene"));
            // The cursor at 5 s is where the single snapshot is taken, and the test checks at the
            // end that it is still there.
            host.Vegas.Transport.CursorPosition = Timecode.FromSeconds(5);
            var form = host.Tool<AssetForm>("Assets");
            form.Find<RadioButton>("rbStory").Checked = true;
            form.Find<TextBox>("SBBaseBox").Text = "Shot";
            form.Find<CheckBox>("chkSBSeqNum").Checked = false;
            form.Find<CheckBox>("chkMSMP").Checked = true;
            Func<int, bool, bool, bool, string[]> run = (type, markers, regions, timecode) =>
            {
                string dir = Folder();
                form.Find<TextBox>("SBDirBox").Text = dir + Path.DirectorySeparatorChar;
                form.Find<ComboBox>("cmbSBType").SelectedIndex = type;
                form.Find<CheckBox>("chkSBMarkers").Checked = markers;
                form.Find<CheckBox>("chkSBRegions").Checked = regions;
                form.Find<CheckBox>("chkTimecode").Checked = timecode;
                form.Find<Button>("btnStory").PerformClick();
                return Files(dir);
            };
            // Only the cursor snapshot is taken, and the timecode is appended to the name with
            // dashes in place of colons: base "Shot" plus 00:00:05:00 gives Shot-00-00-05-00.jpg.
            Assert.Equal(new[] { "Shot-00-00-05-00.jpg" }, run(0, false, false, true));
            form.Find<CheckBox>("chkMName").Checked = true;
            form.Find<ComboBox>("cmbSSType").SelectedIndex = 1;
            // With marker names on and format index 1, each snapshot is a .png. Marker "Take/1"
            // becomes Take-1 because the slash is replaced, and the region gives Scene. The
            // unlabelled marker at 2 s falls back to the base name with a number.
            Assert.Equal(new[] { "Scene.png", "Shot01.png", "Take-1.png" }, run(1, true, true, false));
            form.Find<TextBox>("SBFreqBox").Text = "00:00:04:00";
            // A 4-second interval over the 10 s timeline gives snapshots at 0, 4 and 8 s, numbered
            // from 00.
            Assert.Equal(new[] { "Shot00.png", "Shot01.png", "Shot02.png" }, run(1, false, false, false));
            form.Find<TextBox>("SBLenBox").Text = "00:00:02:00";
            // The clip type makes one DV clip per region, named after the region.
            Assert.Equal(new[] { "Scene.avi" }, run(3, false, true, false));
            // The clip just made is the last media in the pool, and its file is the text record of
            // the render.
            string clip = File.ReadAllText(p.MediaPool.RootMediaBin.OfType<Media>().Last().FilePath);
            Assert.Contains("Template: PAL DV", clip);
            Assert.Contains("Start: 00:00:06:00", clip);
            // The clip runs 2 s from SBLenBox, not the region's 3 s.
            Assert.Contains("Length: 00:00:02:00", clip);
            Assert.Equal(8, p.MediaPool.RootMediaBin.Count());
            Assert.Equal(Timecode.FromSeconds(5), host.Vegas.Transport.CursorPosition);
            Assert.Equal(VideoRenderQuality.Preview, p.Preview.RenderQuality);
            host.Close();
        }

        /// <summary>
        /// Each capture has four companion mono WAVs named with suffixes A1 to A4, which the import
        /// pairs with the AVI.
        /// </summary>
        [Fact]
        public void RazorImportLaysEachAviWithItsFourMonoWavs()
        {
            var host = TestHost.Start();
            string dir = Folder();
            string[] avis = { Path.Combine(dir, "cap1.avi"), Path.Combine(dir, "cap2.avi") };
            foreach (string avi in avis)
            {
                WriteAvi(avi, 120, 720, 486);
                for (int i = 1; i <= 4; i++) TestHost.WriteWav(avi.Replace(".avi", "A" + i + ".wav"), 4, 1);
            }
            var form = host.Tool<AssetForm>("Assets");
            form.Find<RadioButton>("rbRIImport").Checked = true;
            PickFiles(form.Find<Button>("btnSelFiles"), avis);
            form.Find<CheckBox>("chk4Aud").Checked = true;
            form.Find<CheckBox>("chkAdjHeight").Checked = true;
            form.Find<Button>("RIImport").PerformClick();
            var tracks = host.Vegas.Project.Tracks.ToList();
            Assert.Equal(new[] { "V", "A1", "A2", "A3", "A4" }, tracks.Select(t => t.Name));
            foreach (Track t in tracks)
            {
                // Each AVI is 120 frames at 33367 µs, which is 4.004 s, so the second capture
                // lands at 4.004 s on every track and rounds to 4.0.
                Assert.Equal(new[] { 0.0, 4.0 }, t.Events.Select(e => Math.Round(e.Start.ToMilliseconds() / 1000, 2)));
                Assert.All(t.Events, e => Assert.True(e.Selected));
            }
            // Track index 3 is A3, and its second event comes from the second capture, so its take
            // is cap2A3.wav.
            Assert.Equal("cap2A3.wav", Path.GetFileName(tracks[3].Events[1].ActiveTake.MediaPath));
            var kf = ((VideoEvent)tracks[0].Events[0]).VideoMotion.Keyframes[0];
            // With height adjust on, the first motion keyframe of a 720x486 capture must have its
            // centre at Y 242.
            Assert.Equal(242f, kf.Center.Y, 2);
            host.Close();
        }

        /// <summary>
        /// Each failing click must show exactly one message and add nothing. Only the last click,
        /// with a companion .wav present, imports.
        /// </summary>
        [Fact]
        public void ImportWithoutFilesOrAudioKindSaysSo()
        {
            var host = TestHost.Start();
            string avi = Path.Combine(Folder(), "cap.avi");
            WriteAvi(avi, 30, 720, 480);
            var form = host.Tool<AssetForm>("Assets");
            form.Find<RadioButton>("rbRIImport").Checked = true;
            var import = form.Find<Button>("RIImport");
            Assert.Equal(new[] { "No files have been selected" }, TestHost.Messages(() => import.PerformClick()));
            PickFiles(form.Find<Button>("btnSelFiles"), avi);
            form.Find<CheckBox>("chk1Aud").Checked = false;
            form.Find<CheckBox>("chk4Aud").Checked = false;
            Assert.Equal(new[] { "Type of audio used was not chosen." }, TestHost.Messages(() => import.PerformClick()));
            // The audio-kind check runs before any track is created.
            Assert.Empty(host.Vegas.Project.Tracks);
            TestHost.WriteWav(avi.Replace(".avi", ".wav"), 1);
            form.Find<CheckBox>("chk1Aud").Checked = true;
            import.PerformClick();
            Assert.Equal(new[] { "V", "A1" }, host.Vegas.Project.Tracks.Select(t => t.Name));
            // With single audio, the companion is the AVI's name with .wav and no suffix.
            Assert.Equal("cap.wav", Path.GetFileName(host.Vegas.Project.Tracks[1].Events[0].ActiveTake.MediaPath));
            host.Close();
        }

        /// <summary>
        /// Each save stores the values current at that moment. The second save, made with the story
        /// group shown, decides which group opens next time.
        /// </summary>
        [Fact]
        public void SavedDefaultsAndTheShownGroupComeBackInTheNextSession()
        {
            var host = TestHost.Start();
            var form = host.Tool<AssetForm>("Assets");
            form.Find<RadioButton>("rbAsset").Checked = true;
            form.Find<ComboBox>("cmbRegRend").SelectedItem = "Video for Windows - PAL DV";
            form.Find<Button>("btnSaveDefaults").PerformClick();
            form.Find<RadioButton>("rbStory").Checked = true;
            form.Find<TextBox>("SBBaseBox").Text = "Reel";
            form.Find<ComboBox>("cmbSBType").SelectedIndex = 2;
            form.Find<Button>("btnSaveDefaults").PerformClick();
            host.Close();
            // A new HostForm loads and initializes the extension again, so only the saved settings
            // carry over from the first session.
            host = new HostForm(new Vegas(), new string[0]);
            host.Show();
            form = host.Tool<AssetForm>("Assets");
            Assert.True(form.Find<GroupBox>("grpStory").Visible);
            Assert.False(form.Find<GroupBox>("grpAsset").Visible);
            Assert.Equal("Reel", form.Find<TextBox>("SBBaseBox").Text);
            string dir = Folder();
            form.Find<TextBox>("SBDirBox").Text = dir;
            // Confirming the folder dialog unchanged writes the folder back with a trailing
            // separator added.
            Answer(form.Find<Button>("btnSBBrowse"), "OK");
            Assert.Equal(dir + Path.DirectorySeparatorChar, form.Find<TextBox>("SBDirBox").Text);
            Assert.Equal(2, form.Find<ComboBox>("cmbSBType").SelectedIndex);
            // The render template saved first survives the second save.
            Assert.Equal("Video for Windows - PAL DV", form.Find<ComboBox>("cmbRegRend").Text);
            host.Close();
        }

        /// <summary>
        /// This tests the helpers directly, without a form.
        /// </summary>
        [Fact]
        public void CompanionWavNamesSequenceNumbersSafeNamesAndUnreadableFiles()
        {
            var host = TestHost.Start();
            var common = new Common(host.Vegas);
            string dir = Folder(), avi = Path.Combine(dir, "take.one.avi");
            // Only the last extension is swapped, so "take.one" keeps its dot, and the suffix goes
            // in before ".wav".
            Assert.Equal(Path.Combine(dir, "take.one.wav"), common.RenameFile(avi, ""));
            Assert.Equal(Path.Combine(dir, "take.oneA4.wav"), common.RenameFile(avi, "A4"));
            // Numbers are padded to at least two digits, and 123 keeps all three.
            Assert.Equal(new[] { "00", "07", "12", "123" }, new[] { 0, 7, 12, 123 }.Select(common.LeadingZero));
            // Each of the eight symbols maps in order to a digit from 1 to 8, and the path and
            // separator characters : ; ? / \ each become a dash.
            Assert.Equal("1-2-3-4-5-6-7-8 a-b-c-d-e-f", new Asset.Asset(host.Vegas).CkFilename("!-@-#-$-%-^-&-* a:b;c?d/e\\f"));
            Assert.Null(common.AddFile("V", avi));
            File.WriteAllText(avi, "not a video");
            // AddFile gives null both for a missing file and for one that is not a readable video,
            // and neither call adds a track.
            Assert.Null(common.AddFile("V", avi));
            Assert.Empty(host.Vegas.Project.Tracks);
            host.Close();
        }

        /// <summary>
        /// A GUID in the name gives each call an empty folder of its own. The folder is left in
        /// place afterwards.
        /// </summary>
        static string Folder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "excalibur-assets-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Ordinal sorting puts upper case before lower case and keeps expected arrays independent
        /// of the order the file system lists entries.
        /// </summary>
        static string[] Files(string dir)
        {
            return Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
        }

        // Clicks the button and answers the open-file dialog it shows: types the files' folder and presses Open, then
        // types their names and presses Open.
        static void PickFiles(Button button, params string[] files)
        {
            // The first Open changes to the files' folder. Any later Open types the quoted,
            // space-separated names, and because Answer reuses the last text, every later tick
            // types those names.
            Answer(button, "Open", Path.GetDirectoryName(files[0]), string.Join(" ", files.Select(f => "\"" + f + "\"")));
        }

        // Clicks the button and, in the dialog it shows, types each text in turn into the name box and presses okText.
        static void Answer(Button button, string okText, params string[] typed)
        {
            // The dialog's modal loop keeps pumping messages while PerformClick waits, so this
            // timer still fires during the click.
            Timer timer = new Timer();
            timer.Interval = 50;
            // clicking blocks a second queued click until the one in flight has run, and next
            // counts how many texts have been typed.
            bool clicking = false;
            int next = 0;
            timer.Tick += delegate
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Mono's dialog warns when the folder it starts in is missing.
                    if (dialog.GetType().Name == "MessageBoxForm") { dialog.Close(); continue; }
                    // The name box is the first editable drop-down in the dialog, and the OK
                    // button is matched with its ampersand mnemonic removed.
                    var names = All(dialog).OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                    var ok = All(dialog).OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == okText);
                    // Without the OK button, or without a name box when text must be typed, the
                    // dialog is not ready yet, so the tick waits for a later one.
                    if (clicking || ok == null || (typed.Length > 0 && names == null)) continue;
                    // Clicked outside the tick, so that a warning the click shows is closed on a later tick, and
                    // clicked again till the dialog closes.
                    clicking = true;
                    dialog.BeginInvoke((MethodInvoker)delegate
                    {
                        // Once every text has been used, Math.Min keeps typing the last one on
                        // further presses.
                        if (typed.Length > 0) names.Text = typed[Math.Min(next++, typed.Length - 1)];
                        ok.PerformClick();
                        clicking = false;
                    });
                }
            };
            timer.Start();
            // The timer is stopped even if the click throws, so it cannot answer dialogs from
            // later tests.
            try { button.PerformClick(); } finally { timer.Stop(); }
        }

        /// <summary>
        /// This yields controls depth-first, each parent before its children, so controls nested in
        /// panels are found too.
        /// </summary>
        static System.Collections.Generic.IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in All(c)) yield return d;
            }
        }

        // A video-only AVI header: frames at 29.97 fps of width x height.
        static void WriteAvi(string file, int frames, int width, int height)
        {
            // By the AVI standard, the file is a RIFF chunk holding one hdrl LIST with a 56-byte
            // avih main header and no stream or data chunks.
            using (var w = new BinaryWriter(File.Create(file)))
            {
                // The RIFF size counts everything after its own size field: "AVI " (4), LIST
                // header (8), "hdrl" (4), avih header (8) and its body (56), giving 80.
                w.Write("RIFF".ToCharArray()); w.Write(4 + 8 + 4 + 8 + 56); w.Write("AVI ".ToCharArray());
                w.Write("LIST".ToCharArray()); w.Write(4 + 8 + 56); w.Write("hdrl".ToCharArray());
                w.Write("avih".ToCharArray()); w.Write(56);
                // In order these are microseconds per frame (33367, about 29.97 fps), max bytes
                // per second, padding, flags, total frames, initial frames, stream count 1 and
                // buffer size. Width, height and 16 reserved bytes follow, filling the 56.
                w.Write(33367); w.Write(0); w.Write(0); w.Write(0); w.Write(frames); w.Write(0); w.Write(1); w.Write(0);
                w.Write(width); w.Write(height); w.Write(new byte[16]);
            }
        }
    }
}
