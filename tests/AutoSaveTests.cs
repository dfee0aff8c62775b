/*
 * Drives the Auto Save feature through the host's menu and forms, as a user would, then checks the
 * files written next to a saved project. Saved gives each test its own temporary folder holding
 * proj.veg. Open returns the newest visible form of a type, so a menu command must show its form
 * before Open is called.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AutoSave;
using VegasHost;
using Xunit;

namespace Excalibur.Tests
{
    public class AutoSaveTests
    {
        // A fresh folder holding the project saved as proj.veg.
        static string Saved(HostForm host)
        {
            // The GUID makes the folder new for each run, so the file counts below see this test's
            // saves and nothing else.
            string dir = Path.Combine(Path.GetTempPath(), "excalibur-autosave-" + Guid.NewGuid().ToString("N"));
            host.Clip("V1", true, 0, 2);
            host.Vegas.SaveProject(Path.Combine(dir, "proj.veg"));
            return dir;
        }

        static T Open<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().Last(f => f.Visible);
        }

        [Fact]
        public void AutoSaveOnWritesDatedVersionsAndACopyUntilTurnedOff()
        {
            var host = TestHost.Start();
            string dir = Saved(host), emer = Path.Combine(dir, "emer");
            Directory.CreateDirectory(emer);
            host.Menu("Auto Save");
            var form = Open<AutoSaveForm>();
            form.Find<CheckBox>("chkSecond").Checked = true;
            form.Find<TextBox>("txtEmerDir").Text = emer;
            // 0.1 minutes is six seconds, so a save should fall within the ten-second wait below.
            form.Find<NumericUpDown>("numMinutes").Value = 0.1m;
            form.Find<CheckBox>("chkOn").Checked = true;
            Assert.True(host.MenuItem("Auto Save").Checked);
            // The loop pumps Windows messages so the form's timer can fire. It stops once a second
            // file joins proj.veg, or after ten seconds.
            DateTime until = DateTime.Now.AddSeconds(10);
            while (Directory.GetFiles(dir).Length < 2 && DateTime.Now < until) Application.DoEvents();
            form.Find<CheckBox>("chkOn").Checked = false;
            string version = Directory.GetFiles(dir).Select(Path.GetFileName).Single(f => f != "proj.veg");
            Assert.Matches("^proj-" + DateTime.Now.ToString("yyyy-MM-dd") + @"-\d\d\.\d\d\.\d\d\.veg$", version);
            Assert.True(File.Exists(Path.Combine(emer, version)));
            // Writing a dated version leaves the open project pointing at proj.veg.
            Assert.Equal(Path.Combine(dir, "proj.veg"), host.Vegas.Project.FilePath);
            Assert.False(host.MenuItem("Auto Save").Checked);
            // timerSave is a private field, read by reflection to prove that unticking chkOn
            // stopped the timer.
            var timer = (Timer)typeof(AutoSaveForm).GetField("timerSave", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
            Assert.False(timer.Enabled);
            form.Close();
            Assert.False(form.Visible);
            form.Dispose();
            host.Close();
        }

        [Fact]
        public void AutoSaveNowWithNoteSavesAVersionWithTheNoteOnceTheProjectHasAName()
        {
            var host = TestHost.Start();
            // Before the project has a file name, the command reports this message.
            Assert.Equal(new[] { "The project has not yet been saved." }, TestHost.Messages(() => host.Menu("Auto Save Now With Note")));
            string dir = Saved(host);
            host.Menu("Auto Save");
            var form = Open<AutoSaveForm>();
            // With the hour and minute boxes cleared, the version name carries the date alone,
            // then an underscore and the note.
            form.Find<CheckBox>("chkHour").Checked = false;
            form.Find<CheckBox>("chkMinute").Checked = false;
            form.Close();
            host.Menu("Auto Save Now With Note");
            var sa = Open<SaveAs>();
            sa.Find<TextBox>("txtNote").Text = "first cut";
            sa.Find<Button>("btnOK").PerformClick();
            Assert.True(File.Exists(Path.Combine(dir, "proj-" + DateTime.Now.ToString("yyyy-MM-dd") + "_first cut.veg")));
            // Two files: proj.veg and the one noted version.
            Assert.Equal(2, Directory.GetFiles(dir).Length);
            form.Dispose();
            host.Close();
        }
    }
}
