using System;
using System.Windows.Forms;
using ScriptPortal.Vegas;
using Excalibur.Timeline;
using Xunit;

namespace Excalibur.Tests
{
    public class TimelineTests
    {
        [Fact]
        public void SelectEventsSelectsThoseAfterTheCursor()
        {
            var host = TestHost.Start();
            var a = host.Clip("V1", true, 0, 2);
            var b = host.Clip("V1", true, 3, 2);
            host.Vegas.Transport.CursorPosition = Timecode.FromSeconds(2.5);
            var form = host.Tool<TimelineForm>("Timeline");
            form.Find<CheckBox>("chkAAC").Checked = true;
            form.Find<CheckBox>("chkABC").Checked = false;
            form.Find<Button>("btnSelEvents").PerformClick();
            Assert.False(a.Selected);
            Assert.True(b.Selected);
            host.Close();
        }
    }
}
