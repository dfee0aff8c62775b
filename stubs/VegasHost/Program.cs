// Stand-in for the Vegas Pro program: starts the host window with the media files named on the command line.
using System;
using System.Windows.Forms;
using ScriptPortal.Vegas;

namespace VegasHost
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            HostForm host = new HostForm(new Vegas(), args);
            Application.Run(host);
        }
    }
}
