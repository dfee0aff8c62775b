// Stand-in for the Vegas Pro main window: it loads Excalibur.dll from its own folder as Vegas loads an extension
// (each public ICustomCommandModule is created, InitializeModule, then GetCustomCommands), builds the Tools menu from
// the commands, shows the dock views, and shows the project (tracks and events with check boxes for Selected, markers,
// regions, cursor and loop region), refreshed whenever it changes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ScriptPortal.Vegas;

namespace VegasHost
{
    public class HostForm : Form
    {
        public readonly Vegas Vegas;
        public readonly List<ICustomCommandModule> Modules = new List<ICustomCommandModule>();
        public readonly TabControl Docks = new TabControl();
        readonly MenuStrip menu = new MenuStrip();
        readonly ToolStripMenuItem tools = new ToolStripMenuItem("Tools");
        readonly TreeView project = new TreeView();
        readonly TextBox txtCursor = new TextBox(), txtLoopStart = new TextBox(), txtLoopLength = new TextBox();
        readonly Timer refresh = new Timer();
        string shown;

        public HostForm(Vegas vegas, string[] mediaFiles)
        {
            Vegas = vegas;
            Text = "Vegas Host";
            Size = new Size(1270, 790);
            vegas.MainWindow = this;
            vegas.DockViewLoaded += ShowDock;
            vegas.DockViewActivated += ActivateDock;
            foreach (string file in mediaFiles) AddMedia(file);

            SplitContainer split = new SplitContainer();
            split.Dock = DockStyle.Fill;
            split.FixedPanel = FixedPanel.Panel2;
            project.Dock = DockStyle.Fill;
            project.CheckBoxes = true;
            project.Name = "project";
            project.AfterCheck += ProjectAfterCheck;
            FlowLayoutPanel transport = new FlowLayoutPanel();
            transport.Dock = DockStyle.Bottom;
            transport.Height = 60;
            Button btnSet = new Button();
            btnSet.Text = "Set";
            btnSet.Click += delegate { SetTransport(); };
            foreach (Control c in new Control[] { new Label { Text = "Cursor", AutoSize = true }, txtCursor,
                new Label { Text = "Loop", AutoSize = true }, txtLoopStart, txtLoopLength, btnSet })
            {
                transport.Controls.Add(c);
            }
            split.Panel1.Controls.Add(project);
            split.Panel1.Controls.Add(transport);
            Docks.Dock = DockStyle.Fill;
            split.Panel2.Controls.Add(Docks);
            Controls.Add(split);
            split.SplitterDistance = 400;
            menu.Items.Add(tools);
            tools.DropDownOpening += delegate { Popup(tools); };
            Controls.Add(menu);
            MainMenuStrip = menu;

            LoadExtension(Path.Combine(Path.GetDirectoryName(typeof(HostForm).Assembly.Location), "Excalibur.dll"));
            refresh.Interval = 500;
            refresh.Tick += delegate { ShowProject(); };
            refresh.Start();
            ShowProject();
        }

        void LoadExtension(string dll)
        {
            foreach (Type type in Assembly.LoadFrom(dll).GetExportedTypes())
            {
                if (type.IsAbstract || !typeof(ICustomCommandModule).IsAssignableFrom(type)) continue;
                ICustomCommandModule module = (ICustomCommandModule)Activator.CreateInstance(type);
                module.InitializeModule(Vegas);
                Modules.Add(module);
                foreach (CustomCommand cmd in module.GetCustomCommands()) AddCommand(tools, cmd);
            }
        }

        void AddCommand(ToolStripMenuItem parent, CustomCommand cmd)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(cmd.MenuItemName ?? cmd.DisplayName ?? cmd.Name);
            item.Tag = cmd;
            parent.DropDownItems.Add(item);
            if (cmd.Children.Count > 0)
            {
                foreach (CustomCommand child in cmd.Children) AddCommand(item, child);
                item.DropDownOpening += delegate { Popup(item); };
            }
            else
            {
                item.Click += delegate { cmd.RaiseInvoked(); ShowProject(); };
            }
        }

        // A submenu opens: each command in it hears MenuPopup, then shows whether it is checked.
        void Popup(ToolStripMenuItem parent)
        {
            if (parent.Tag != null) ((CustomCommand)parent.Tag).RaiseMenuPopup();
            foreach (ToolStripMenuItem item in parent.DropDownItems)
            {
                CustomCommand cmd = (CustomCommand)item.Tag;
                if (parent == tools) cmd.RaiseMenuPopup();
                item.Checked = cmd.Checked;
            }
        }

        // The menu item at a path of names under Tools, e.g. "Excalibur 6", "Individual Tools", "Tml-Select Events".
        public ToolStripMenuItem MenuItem(params string[] path)
        {
            ToolStripMenuItem item = tools;
            foreach (string name in path)
            {
                Popup(item);
                ToolStripMenuItem next = null;
                foreach (ToolStripMenuItem child in item.DropDownItems) if (child.Text == name) next = child;
                item = next;
            }
            return item;
        }

        void ShowDock(DockableControl dock)
        {
            TabPage page = new TabPage(dock.DisplayName ?? dock.InstanceName);
            page.Name = dock.InstanceName;
            dock.Dock = DockStyle.Fill;
            page.Controls.Add(dock);
            Docks.TabPages.Add(page);
            Docks.SelectedTab = page;
        }

        void ActivateDock(DockableControl dock)
        {
            Docks.SelectedTab = (TabPage)dock.Parent;
        }

        public void AddMedia(string path)
        {
            Media media = new Media(path);
            foreach (MediaType type in new MediaType[] { MediaType.Video, MediaType.Audio })
            {
                MediaStream stream = media.Streams.GetItemByMediaType(type, 0);
                if (stream == null) continue;
                Track track = type == MediaType.Video ? (Track)new VideoTrack(Vegas.Project.Tracks.Count, Path.GetFileName(path))
                    : new AudioTrack(Vegas.Project.Tracks.Count, Path.GetFileName(path));
                Vegas.Project.Tracks.Add(track);
                TrackEvent ev = type == MediaType.Video ? (TrackEvent)new VideoEvent(new Timecode(0), media.Length)
                    : new AudioEvent(new Timecode(0), media.Length);
                track.Events.Add(ev);
                ev.Takes.Add(new Take(stream));
            }
        }

        void SetTransport()
        {
            Vegas.Transport.CursorPosition = new Timecode(txtCursor.Text);
            Vegas.Transport.LoopRegionStart = new Timecode(txtLoopStart.Text);
            Vegas.Transport.LoopRegionLength = new Timecode(txtLoopLength.Text);
            ShowProject();
        }

        void ProjectAfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e.Action == TreeViewAction.Unknown) return;
            if (e.Node.Tag is Track) ((Track)e.Node.Tag).Selected = e.Node.Checked;
            if (e.Node.Tag is TrackEvent) ((TrackEvent)e.Node.Tag).Selected = e.Node.Checked;
        }

        static string EventName(TrackEvent ev)
        {
            return ev.ActiveTake == null ? "(no take)" : ev.ActiveTake.Name;
        }

        static void AddMarkers(TreeNode root, string title, IEnumerable markers)
        {
            TreeNode node = root.Nodes.Add(title);
            foreach (Marker m in markers)
            {
                ScriptPortal.Vegas.Region r = m as ScriptPortal.Vegas.Region;
                node.Nodes.Add(m.Position + (r == null ? "" : " +" + r.Length) + "  " + m.Label);
            }
        }

        // Rebuilds the project view when anything it shows has changed.
        public void ShowProject()
        {
            Project p = Vegas.Project;
            TreeNode root = new TreeNode("Project " + (p.IsUntitled ? "(untitled)" : p.FilePath));
            foreach (Track track in p.Tracks)
            {
                TreeNode tn = root.Nodes.Add((track.IsVideo() ? "Video " : "Audio ") + track.Index + " " + track.Name);
                tn.Tag = track;
                tn.Checked = track.Selected;
                foreach (TrackEvent ev in track.Events)
                {
                    TreeNode en = tn.Nodes.Add(ev.Start + " +" + ev.Length + "  " + EventName(ev));
                    en.Tag = ev;
                    en.Checked = ev.Selected;
                }
            }
            AddMarkers(root, "Markers", p.Markers);
            AddMarkers(root, "Regions", p.Regions);
            AddMarkers(root, "Command markers", p.CommandMarkers);
            AddMarkers(root, "CD tracks", p.CDTracks);
            StringBuilder sig = new StringBuilder();
            Describe(root, sig);
            TransportControl t = Vegas.Transport;
            sig.Append(t.CursorPosition).Append(t.LoopRegionStart).Append(t.LoopRegionLength);
            if (sig.ToString() == shown) return;
            shown = sig.ToString();
            project.BeginUpdate();
            project.Nodes.Clear();
            project.Nodes.Add(root);
            root.ExpandAll();
            project.EndUpdate();
            txtCursor.Text = t.CursorPosition.ToString();
            txtLoopStart.Text = t.LoopRegionStart.ToString();
            txtLoopLength.Text = t.LoopRegionLength.ToString();
        }

        static void Describe(TreeNode node, StringBuilder sig)
        {
            sig.Append(node.Text).Append(node.Checked).Append('\n');
            foreach (TreeNode child in node.Nodes) Describe(child, sig);
        }
    }
}
