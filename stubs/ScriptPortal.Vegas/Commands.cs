// Part of the stand-in for the Vegas Pro scripting API (ScriptPortal.Vegas), used here because Vegas Pro can't be had.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ScriptPortal.Vegas
{
    public interface ICustomCommandModule
    {
        void InitializeModule(Vegas vegas);
        ICollection GetCustomCommands();
    }

    // A menu command; the host walks Children and calls RaiseInvoked / RaiseMenuPopup.
    public class CustomCommand
    {
        readonly List<CustomCommand> children = new List<CustomCommand>();

        public CustomCommand(CommandCategory category, string name)
        {
            Category = category; Name = name; DisplayName = name; MenuItemName = name;
        }

        public CommandCategory Category { get; private set; }
        public string Name { get; private set; }
        public string DisplayName { get; set; }
        public string MenuItemName { get; set; }
        public string IconFile { get; set; }
        public bool Checked { get; set; }
        public CustomCommand Parent { get; private set; }
        public IList<CustomCommand> Children { get { return children.AsReadOnly(); } }

        public event EventHandler Invoked;
        public event EventHandler MenuPopup;

        public void AddChild(CustomCommand child)
        {
            if (child == null) throw new ArgumentNullException("child");
            child.Parent = this;
            children.Add(child);
        }

        public void RaiseInvoked() { var h = Invoked; if (h != null) h(this, EventArgs.Empty); }
        public void RaiseMenuPopup() { var h = MenuPopup; if (h != null) h(this, EventArgs.Empty); }
    }

    // A tool window the host docks; Vegas.LoadDockView hands it to the host.
    public class DockableControl : UserControl
    {
        public DockableControl(string instanceName) { InstanceName = instanceName; DisplayName = instanceName; }
        public string InstanceName { get; private set; }
        public Vegas myVegas { get; set; }
        public string DisplayName { get; set; }
        public CustomCommand AutoLoadCommand { get; set; }
        public bool PersistDockWindowState { get; set; }
        public virtual Size DefaultFloatingSize { get { return new Size(640, 480); } }
    }
}
