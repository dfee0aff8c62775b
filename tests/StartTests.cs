/*
 * Covers start-up and settings. One test checks that the Excalibur menu command opens the dock tab
 * once, sets SharedVars.Vegas and shows the item checked. The other writes settings through
 * Config.SetValue to a temporary file and reads them back by XPath with Common.ReadParam, where
 * absent keys or sections return the given default.
 */
using System;
using System.IO;
using ScriptPortal.Vegas;
using Xunit;

namespace Excalibur.Tests
{
    public class StartTests
    {
        /// <summary>
        /// The command is clicked twice: the first click opens the etExcal tab holding an Excal
        /// control, and the second must not open another.
        /// </summary>
        [Fact]
        public void ExcaliburCommandOpensTheDockOnceAndShowsItChecked()
        {
            var host = TestHost.Start();
            host.Menu("Excalibur 6", "Excalibur");
            Assert.Equal("etExcal", host.Docks.SelectedTab.Name);
            Assert.IsType<Excal>(host.Docks.SelectedTab.Controls[0]);
            Assert.Same(host.Vegas, SharedVars.Vegas);
            host.Menu("Excalibur 6", "Excalibur");
            // Still one tab after the second click, so repeated clicks reuse the open dock.
            Assert.Single(host.Docks.TabPages);
            Assert.True(host.MenuItem("Excalibur 6", "Excalibur").Checked);
            Assert.NotNull(host.MenuItem("Excalibur 6", "Individual Tools", "Tml-Select Events"));
            Assert.NotNull(host.MenuItem("Excalibur 6", "Camera Switches", "Cam9d"));
            host.Close();
        }

        /// <summary>
        /// Settings are written through one Config and read back through a second Config on the
        /// same file.
        /// </summary>
        [Fact]
        public void SettingsAreReadBackByXPathAndMissingOnesGiveTheDefault()
        {
            // GetTempFileName creates a file. Deleting it leaves a unique path with no file, so
            // the first read runs against a missing file and returns the default.
            string file = Path.GetTempFileName();
            File.Delete(file);
            Config cfg = new Config();
            cfg.cfgFile = file;
            // A Common built with a null Vegas is enough here, because ReadParam only reads the
            // Config it is given.
            Common com = new Common(null);
            Assert.Equal("dflt", com.ReadParam(cfg, "//timeline//add[@key='chkABC']", "dflt"));
            cfg.SetValue("//timeline//add[@key='chkABC']", "True");
            cfg.SetValue("//appSettings//add[@key='Timeline']", "grpEGC");
            // chkABC is written True and then False, and False is read back, so the later write of
            // a key replaces the earlier one.
            cfg.SetValue("//timeline//add[@key='chkABC']", "False");
            // A fresh Config on the same path must see the values set through cfg.
            Config again = new Config();
            again.cfgFile = file;
            Assert.Equal("False", com.ReadParam(again, "//timeline//add[@key='chkABC']", "dflt"));
            Assert.Equal("grpEGC", com.ReadParam(again, "//appSettings//add[@key='Timeline']", "dflt"));
            // A missing key in a section that exists gives the default.
            Assert.Equal("dflt", com.ReadParam(again, "//timeline//add[@key='chkSEL']", "dflt"));
            // A whole missing section also gives the default.
            Assert.Equal("dflt", com.ReadParam(again, "//ql//add[@key='xPos']", "dflt"));
            File.Delete(file);
        }
    }
}
