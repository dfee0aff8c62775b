/*
 * Extension helpers that drive the host window as a user would. Start deletes the settings file
 * and shows a new host. Clip writes a media file and lays an event on a named track. Tool and Menu
 * click menu items, Find locates controls by name, and Messages collects and closes message boxes
 * through a timer. The assembly attribute runs tests one at a time, because they share the
 * settings file beside the assembly, the files in the excalibur-tests temp directory and the
 * application's open forms.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ScriptPortal.Vegas;
using VegasHost;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Excalibur.Tests
{
    // Starts the host window on a new project, as a user starts Vegas, with a fresh settings file.
    public static class TestHost
    {
        public static HostForm Start()
        {
            // The settings file lives next to the host assembly. File.Delete does nothing when it
            // is missing, so every test starts from default settings.
            string config = Path.Combine(Path.GetDirectoryName(typeof(HostForm).Assembly.Location), "Excalibur.config");
            File.Delete(config);
            HostForm host = new HostForm(new Vegas(), new string[0]);
            host.Show();
            // DoEvents lets the window messages queued by Show be processed before the test
            // touches the form.
            Application.DoEvents();
            return host;
        }

        // A clip the user laid on the timeline: an event of a new image (video) or WAV file (audio) named name, at start
        // for length seconds, on the track of that name (added at the end when missing).
        public static TrackEvent Clip(this HostForm host, string trackName, bool video, double start, double length, string name = "clip")
        {
            Track track = null;
            // Both name and kind must match, so a video and an audio track may share a name. When
            // several match, the last one wins.
            foreach (Track t in host.Vegas.Project.Tracks) if (t.Name == trackName && t.IsVideo() == video) track = t;
            if (track == null)
            {
                // The index equals the current count, so the new track is appended after the
                // existing ones.
                track = video ? (Track)new VideoTrack(host.Vegas.Project.Tracks.Count, trackName) : new AudioTrack(host.Vegas.Project.Tracks.Count, trackName);
                host.Vegas.Project.Tracks.Add(track);
            }
            string dir = Path.Combine(Path.GetTempPath(), "excalibur-tests");
            Directory.CreateDirectory(dir);
            // The file name is the given name plus the extension. Clips with the same name, such
            // as the default "clip", rewrite one file, and each call builds new Media on it.
            string file = Path.Combine(dir, name + (video ? ".png" : ".wav"));
            if (video)
            {
                // A 720 by 480 image; ResetPanCrop expects this size as the full frame.
                using (var bmp = new System.Drawing.Bitmap(720, 480)) bmp.Save(file, System.Drawing.Imaging.ImageFormat.Png);
            }
            else
            {
                // The WAV is at least 10 s longer than the event: length 2 gives 12 s and length
                // 0.5 gives 11 s.
                WriteWav(file, Math.Max(length, 1) + 10);
            }
            Media media = new Media(file);
            TrackEvent ev = video ? (TrackEvent)new VideoEvent(Timecode.FromSeconds(start), Timecode.FromSeconds(length))
                : new AudioEvent(Timecode.FromSeconds(start), Timecode.FromSeconds(length));
            track.Events.Add(ev);
            ev.Takes.Add(new Take(media.Streams.GetItemByMediaType(video ? MediaType.Video : MediaType.Audio, 0)));
            return ev;
        }

        public static void WriteWav(string file, double seconds, int channels = 2)
        {
            // 16-bit samples at 8000 Hz. For example, 3 s in stereo gives 24000 samples, which is
            // 96000 data bytes. The cast truncates any fractional sample.
            int rate = 8000, bytes = (int)(seconds * rate) * 2 * channels;
            using (var w = new BinaryWriter(File.Create(file)))
            {
                // The RIFF size is 36 plus the data, which is the 44-byte header minus the 8 bytes
                // of the RIFF id and size. "WAVEfmt " writes the form type and the fmt chunk id in
                // one go, and 16 is the fmt chunk size. Each ASCII char goes out as one byte.
                w.Write("RIFF".ToCharArray()); w.Write(36 + bytes); w.Write("WAVEfmt ".ToCharArray()); w.Write(16);
                // Format 1 is PCM in the WAV standard, followed by channels, sample rate, and the
                // byte rate of rate times 2 times channels.
                w.Write((short)1); w.Write((short)channels); w.Write(rate); w.Write(rate * 2 * channels);
                // Block align is the bytes per sample frame, followed by 16 bits per sample and
                // the data chunk id and size.
                w.Write((short)(2 * channels)); w.Write((short)16); w.Write("data".ToCharArray()); w.Write(bytes);
                // All-zero samples, so the file is silence of the asked length.
                w.Write(new byte[bytes]);
            }
        }

        // Opens the Excalibur dock from the menu and shows the tool's tab.
        public static T Tool<T>(this HostForm host, string tab) where T : Control
        {
            // The menu is clicked on every call. A second click keeps the single dock tab, as
            // StartTests checks, so calling Tool again reuses the same form.
            host.Menu("Excalibur 6", "Excalibur");
            // The search is recursive, since the tab control sits somewhere inside the dock tab's
            // controls.
            TabControl tabs = host.Docks.SelectedTab.Find<TabControl>("tabTools");
            // The page is looked up by its key, which is the Name of the TabPage.
            tabs.SelectedTab = tabs.TabPages[tab];
            Application.DoEvents();
            // The tool form is the page's first control; a wrong T throws InvalidCastException.
            return (T)tabs.SelectedTab.Controls[0];
        }

        // Clicks a menu item under Tools.
        public static void Menu(this HostForm host, params string[] path)
        {
            // MenuItem resolves the path from the top menu, for example "Excalibur 6", "Individual
            // Tools", then the item.
            host.MenuItem(path).PerformClick();
            Application.DoEvents();
        }

        public static T Find<T>(this Control parent, string name) where T : Control
        {
            // Searches all descendants and takes the first match; no match throws
            // IndexOutOfRangeException.
            return (T)parent.Controls.Find(name, true)[0];
        }

        // Runs the action and returns the text of each message box it showed, closing them.
        public static List<string> Messages(Action action)
        {
            List<string> texts = new List<string>();
            // A Windows Forms timer ticks on the UI thread. A modal message box runs its own
            // message loop, so ticks still fire while action is blocked in the box.
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                // The open forms are copied to a list first, because closing a form changes
                // Application.OpenForms during the loop.
                foreach (Form form in new List<Form>(System.Linq.Enumerable.Cast<Form>(Application.OpenForms)))
                {
                    // Forms are matched by type name, so every other open window is left alone.
                    if (form.GetType().Name != "MessageBoxForm") continue;
                    // The text is read from the box when it has child controls; otherwise the
                    // window title is used.
                    texts.Add(form.Controls.Count > 0 ? MessageText(form) : form.Text);
                    form.Close();
                }
            };
            timer.Start();
            // The timer is stopped even when action throws. Texts come back in the order the boxes
            // were closed.
            try { action(); } finally { timer.Stop(); }
            return texts;
        }

        static string MessageText(Form box)
        {
            // Reads the private msgbox_text field through reflection and falls back to the box's
            // title when that field is absent.
            var field = box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            return field == null ? box.Text : (string)field.GetValue(box);
        }
    }
}
