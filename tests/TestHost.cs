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
            string config = Path.Combine(Path.GetDirectoryName(typeof(HostForm).Assembly.Location), "Excalibur.config");
            File.Delete(config);
            HostForm host = new HostForm(new Vegas(), new string[0]);
            host.Show();
            Application.DoEvents();
            return host;
        }

        // Clicks a menu item under Tools.
        public static void Menu(this HostForm host, params string[] path)
        {
            host.MenuItem(path).PerformClick();
            Application.DoEvents();
        }

        public static T Find<T>(this Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        // Runs the action and returns the text of each message box it showed, closing them.
        public static List<string> Messages(Action action)
        {
            List<string> texts = new List<string>();
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form form in new List<Form>(System.Linq.Enumerable.Cast<Form>(Application.OpenForms)))
                {
                    if (form.GetType().Name != "MessageBoxForm") continue;
                    texts.Add(form.Controls.Count > 0 ? MessageText(form) : form.Text);
                    form.Close();
                }
            };
            timer.Start();
            try { action(); } finally { timer.Stop(); }
            return texts;
        }

        static string MessageText(Form box)
        {
            var field = box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            return field == null ? box.Text : (string)field.GetValue(box);
        }
    }
}
