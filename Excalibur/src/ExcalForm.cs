/*
 * Each tool sits alone on a tab page named by its title, so page.Controls[0] is the tool and
 * TabPages[title] finds it. A command in Tag is matched against routes and its page is selected.
 * The tool sees the command in its own Tag only for the length of its TabIndex bump.
 */
using System;
using System.Windows.Forms;

namespace Excalibur
{
    // The main control of the dock: one tab per tool form. Showing a tool's tab bumps that tool's TabIndex, so it loads
    // its settings; a menu command's name in this.Tag (set by ccPI with this.TabIndex++) is handed on to its tool.
    public class ExcalForm : UserControl
    {
        private TabControl tabTools;
        /// <summary>
        /// Prefix to page name, tried in order against the upper-cased command with the first match
        /// winning. For example, tml-cut opens the Timeline page, and both CAM and MC- reach
        /// Multi-Cam.
        /// </summary>
        private static readonly string[,] routes = {
            { "MC-", "Multi-Cam" }, { "CAM", "Multi-Cam" }, { "TML-", "Timeline" }, { "VEL-", "Velocity" },
            { "EVT-", "Events" }, { "AUD-", "Audio" }, { "REP-", "Repair" } };

        public ExcalForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.tabTools = new TabControl();
            this.SuspendLayout();
            this.tabTools.Dock = DockStyle.Fill;
            this.tabTools.Name = "tabTools";
            this.tabTools.SelectedIndexChanged += new EventHandler(this.tabTools_SelectedIndexChanged);
            this.Controls.Add(this.tabTools);
            this.Name = "ExcalForm";
            this.Size = new System.Drawing.Size(560, 640);
            this.Tag = "";
            this.TabIndexChanged += new EventHandler(this.ExcalForm_TabIndexChanged);
            AddTool("Quick Label", new QL.QLForm());
            AddTool("Multi-Cam", new MultiCam.MultiCamForm());
            AddTool("Cameras", new CamerasForm());
            AddTool("Audio", new Audio.AudioForm());
            AddTool("Timeline", new Timeline.TimelineForm());
            AddTool("Repair", new RepairMaint.RepairMaintForm());
            AddTool("Video FX", new VidEff.VidEffForm());
            AddTool("Assets", new Asset.AssetForm());
            AddTool("Events", new EventTools.EventForm());
            AddTool("Properties", new Properties.PropertiesForm());
            AddTool("Velocity", new Velocity.VelDurForm());
            AddTool("PIP/Twirl", new PipTwirl.PipTwirlForm());
            this.ResumeLayout(false);
        }

        private void AddTool(string title, Control tool)
        {
            TabPage page = new TabPage(title);
            // The name must equal the title so that the routes lookup by page name finds this
            // page.
            page.Name = title;
            page.AutoScroll = true;
            tool.Tag = "";
            page.Controls.Add(tool);
            tabTools.TabPages.Add(page);
        }

        public void ShowTool()
        {
            if (tabTools.SelectedTab != null) tabTools.SelectedTab.Controls[0].TabIndex++;
        }

        private void tabTools_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowTool();
        }

        private void ExcalForm_TabIndexChanged(object sender, EventArgs e)
        {
            string tag = this.Tag.ToString();
            for (int i = 0; i < routes.GetLength(0); i++)
            {
                TabPage page = tabTools.TabPages[routes[i, 1]];
                // A route whose page name is not found is skipped rather than failing.
                if (page == null || !tag.ToUpper().StartsWith(routes[i, 0])) continue;
                // If this changes the tab, the SelectedIndexChanged handler bumps the tool once
                // with an empty Tag before the bump below carries the command.
                tabTools.SelectedTab = page;
                Control tool = page.Controls[0];
                tool.Tag = tag;
                tool.TabIndex++;
                // Cleared so that later tab switches bump the tool without a stale command.
                tool.Tag = "";
                return;
            }
        }
    }
}
