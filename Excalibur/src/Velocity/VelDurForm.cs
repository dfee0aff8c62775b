using System;
using System.Windows.Forms;
using ScriptPortal.Vegas;

namespace Excalibur.Velocity
{
    public partial class VelDurForm : UserControl
    {
        private System.Windows.Forms.Button btnDeSquiggle;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.GroupBox grpUnderSample;
        private System.Windows.Forms.NumericUpDown numUnderSample;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnUnderSample;
        private System.Windows.Forms.GroupBox grpPlayBack;
        private System.Windows.Forms.NumericUpDown numPBpbRate;
        private System.Windows.Forms.Label lblPBpbRate;
        private System.Windows.Forms.Button btnPlayBack;
        private System.Windows.Forms.GroupBox grpVelWiz;
        private System.Windows.Forms.CheckBox chkVCursor;
        private System.Windows.Forms.CheckBox chkVMark;
        private System.Windows.Forms.CheckBox chkFreeze;
        private System.Windows.Forms.TextBox VSpeedBox;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Button btnVelWiz;
        private System.Windows.Forms.GroupBox grpDurWiz;
        private System.Windows.Forms.CheckBox chkPDur;
        private System.Windows.Forms.TextBox DurLenBox;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Button btnDurWiz;
        private System.Windows.Forms.RadioButton rbDurWiz;
        private System.Windows.Forms.RadioButton rbVelWiz;
        private System.Windows.Forms.RadioButton rbPlayBack;
        private System.Windows.Forms.RadioButton rbUnderSample;
        private System.Windows.Forms.Button btnSaveDefaults;
        private System.ComponentModel.IContainer components;

        public VelDurForm()
        {
            this.InitializeComponent();
        }

        private void btnPlayBack_Click(object sender, EventArgs e)
        {
            Velocity velocity = new Velocity(SharedVars.Vegas);
            // Each action runs inside a named UndoBlock so one undo step reverts all the event
            // changes it made.
            using (new ScriptPortal.Vegas.UndoBlock("Playback Rate"))
            {
                velocity.SetRate(numPBpbRate.Text);
            }
            // Hands focus back to Vegas after the edit, so keyboard input goes to the timeline
            // rather than this panel.
            new Common(SharedVars.Vegas).FocusToVegas();
        }

        private void chkFreeze_CheckedChanged(object sender, EventArgs e)
        {

            // Freeze Frame and Use Marker Velocity are kept mutually exclusive. Clearing the other
            // box raises its CheckedChanged, but that handler only acts on a check, so the two
            // never bounce.
            if (chkFreeze.Checked) chkVMark.Checked = false;
         
        }

        private void chkVMark_CheckedChanged(object sender, EventArgs e)
        {
            // This mirrors chkFreeze_CheckedChanged, so only one of the two modes can be on at a
            // time.
            if (chkVMark.Checked) chkFreeze.Checked = false;
        }

        private void btnDurWiz_Click(object sender, EventArgs e)
        {
            Velocity velocity = new Velocity(SharedVars.Vegas);
            using (new ScriptPortal.Vegas.UndoBlock("Set Duration"))
            {
                velocity.Duration(DurLenBox.Text, chkPDur.Checked);
            }
            new Common(SharedVars.Vegas).FocusToVegas();
        }
        private void btnDeSquiggle_Click(object sender, EventArgs e)
        {
            Velocity velocity = new Velocity(SharedVars.Vegas);
            using (new ScriptPortal.Vegas.UndoBlock("DeSquiggle"))
            {
                velocity.DeSquiggle();
            }
            new Common(SharedVars.Vegas).FocusToVegas();
        }

        private void btnVelWiz_Click(object sender, EventArgs e)
        {
            Velocity velocity = new Velocity(SharedVars.Vegas);
            using (new ScriptPortal.Vegas.UndoBlock("Set Velocity"))
            {
                //* lets set the start time of the playhead to zero to ensure proper calculations
                Timecode saveStart = SharedVars.Vegas.Project.Ruler.StartTime;
                // The ruler offset is zeroed only for the VelWiz call and put back straight after,
                // so the user's ruler display is the same once the edit is done.
                SharedVars.Vegas.Project.Ruler.StartTime = new Timecode(0d);
                velocity.VelWiz(chkFreeze.Checked, chkVMark.Checked, VSpeedBox.Text, chkVCursor.Checked);
                SharedVars.Vegas.Project.Ruler.StartTime = saveStart;
            }
            new Common(SharedVars.Vegas).FocusToVegas();
        }

        private void btnUnderSample_Click(object sender, EventArgs e)
        {
            Velocity velocity = new Velocity(SharedVars.Vegas);
            using (new ScriptPortal.Vegas.UndoBlock("Undersample Rate"))
            {
                velocity.USRate(numUnderSample.Text);
            }
            new Common(SharedVars.Vegas).FocusToVegas();
        }

        /// <summary>
        /// TabIndexChanged serves as an external trigger. Defaults are recalled first so that any
        /// action started by the Tag runs with the saved values. Tag matching ignores case, and any
        /// other Tag only recalls defaults.
        /// </summary>
        private void VelDurForm_TabIndexChanged(object sender, EventArgs e)
        {
            RecallDefaults();
            if (this.Tag.ToString().ToUpper() == "VEL-PLAYBACK RATE") btnPlayBack_Click(this, EventArgs.Empty);
            if (this.Tag.ToString().ToUpper() == "VEL-DESQUIGGLE") btnDeSquiggle_Click(this, EventArgs.Empty);
            if (this.Tag.ToString().ToUpper() == "VEL-VELOCITY") btnVelWiz_Click(this, EventArgs.Empty);
        }

        private void RecallDefaults()
        {

            Common vGsCommon = new Common(SharedVars.Vegas);

            Config xCfg = new Config();
            xCfg.cfgFile = SharedVars.ScriptFile;
            // This is an XPath prefix into the velocity section. Each read appends the quoted key
            // and the closing bracket.
            string vGsKey = "//velocity//add[@key=";
            
            // Restores the last shown panel and checks its radio button. An unrecognised panel
            // name falls through to the Duration panel.
            ShowParms(SharedVars.Velocity, true); 
          

            // The third argument is the value used when the key is absent. The boolean entries
            // must read as "True" or "False" for Convert.ToBoolean.
            numPBpbRate.Text = vGsCommon.ReadParam(xCfg, vGsKey + "'numPBpbRate']", ".50");
            DurLenBox.Text = vGsCommon.ReadParam(xCfg, vGsKey + "'DurLenBox']", "00:00:10:00");
            chkPDur.Checked = Convert.ToBoolean(vGsCommon.ReadParam(xCfg, vGsKey + "'chkPDur']", "False"));
            chkFreeze.Checked = Convert.ToBoolean(vGsCommon.ReadParam(xCfg, vGsKey + "'chkFreeze']", "False"));
            chkVMark.Checked = Convert.ToBoolean(vGsCommon.ReadParam(xCfg, vGsKey + "'chkVMark']", "False"));
            VSpeedBox.Text = vGsCommon.ReadParam(xCfg, vGsKey + "'VSpeedBox']", "300");
            chkVCursor.Checked = Convert.ToBoolean(vGsCommon.ReadParam(xCfg, vGsKey + "'chkVCursor']", "False"));
            numUnderSample.Text = vGsCommon.ReadParam(xCfg, vGsKey + "'numUnderSample']", "1.00");
        
        }

        private void rbDurWiz_CheckedChanged(object sender, EventArgs e)
        {
            ShowParms("grpDurWiz", false);
        }

        private void rbVelWiz_CheckedChanged(object sender, EventArgs e)
        {
            ShowParms("grpVelWiz", false);
        }

        private void rbPlayBack_CheckedChanged(object sender, EventArgs e)
        {
            ShowParms("grpPlayBack", false);
        }

        private void rbUnderSample_CheckedChanged(object sender, EventArgs e)
        {
            ShowParms("grpUnderSample", false);
        }

        private void btnSaveDefaults_Click(object sender, EventArgs e)
        {
            SaveDefaults();
        }

        /// <summary>
        /// Only the settings of the panel whose radio button is checked are written. Values on the
        /// other panels keep their stored defaults.
        /// </summary>
        private void SaveDefaults()
        {

            Config xCfg = new Config();
            xCfg.cfgFile = SharedVars.ScriptFile;
            string vGsKey = "//velocity//add[@key=";

            if (rbVelWiz.Checked)
            {
                xCfg.SetValue(vGsKey + "'chkFreeze']", chkFreeze.Checked.ToString());
                xCfg.SetValue(vGsKey + "'chkVMark']", chkVMark.Checked.ToString());
                xCfg.SetValue(vGsKey + "'VSpeedBox']", VSpeedBox.Text);
                xCfg.SetValue(vGsKey + "'chkVCursor']", chkVCursor.Checked.ToString());
                
            }
            if (rbDurWiz.Checked)
            {
                xCfg.SetValue(vGsKey + "'DurLenBox']", DurLenBox.Text);
                xCfg.SetValue(vGsKey + "'chkPDur']", chkPDur.Checked.ToString());            
            }
            if (rbPlayBack.Checked)
            {
                xCfg.SetValue(vGsKey + "'numPBpbRate']", numPBpbRate.Text);           
            }
            if (rbUnderSample.Checked)
            {
                xCfg.SetValue(vGsKey + "'numUnderSample']", numUnderSample.Text);          
            }
        }

        /// <summary>
        /// Records the chosen panel in SharedVars.Velocity, shows only that group box, and persists
        /// the choice to appSettings on every call. All groups are moved to the same spot, 40 down
        /// and 220 across, so they overlap whatever their designer positions. Checking a radio
        /// button here re-enters through its CheckedChanged with checkbutton false, which does not
        /// touch the radio again, so the recursion stops there.
        /// </summary>
        private void ShowParms(string parmlist, bool checkbutton)
        {

            SharedVars.Velocity = parmlist;
            grpDurWiz.Visible = false;
            grpVelWiz.Visible = false;
            grpPlayBack.Visible = false;
            grpUnderSample.Visible = false;

            switch (parmlist)
            {
                case "grpDurWiz":
                    if (checkbutton) rbDurWiz.Checked = true;
                    grpDurWiz.Visible = true;
                    grpDurWiz.Top = 40;
                    grpDurWiz.Left = 220;
                    break;
                case "grpVelWiz": 
                    if (checkbutton) rbVelWiz.Checked = true;
                    grpVelWiz.Visible = true;
                    grpVelWiz.Top = 40;
                    grpVelWiz.Left = 220;
                    break;
                case "grpPlayBack": 
                    if (checkbutton) rbPlayBack.Checked = true;
                    grpPlayBack.Visible = true;
                    grpPlayBack.Top = 40;
                    grpPlayBack.Left = 220;
                    break;
                case "grpUnderSample": 
                    if (checkbutton) rbUnderSample.Checked = true;
                    grpUnderSample.Visible = true;
                    grpUnderSample.Top = 40;
                    grpUnderSample.Left = 220;
                    break;
                default:
                    // This branch checks the radio even when checkbutton is false. Its handler
                    // then re-enters with "grpDurWiz", replacing the unknown name stored above.
                    rbDurWiz.Checked = true;
                    grpDurWiz.Visible = true;
                    grpDurWiz.Top = 40;
                    grpDurWiz.Left = 220;
                    break;
            }

            Config xCfg = new Config();
            xCfg.cfgFile = SharedVars.ScriptFile;
            // The selected panel is kept under appSettings rather than the velocity section that
            // holds the field defaults.
            string vGsKey = "//appSettings//add[@key=";

            xCfg.SetValue(vGsKey + "'Velocity']", SharedVars.Velocity);

        }

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnDeSquiggle = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.numUnderSample = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.btnUnderSample = new System.Windows.Forms.Button();
            this.numPBpbRate = new System.Windows.Forms.NumericUpDown();
            this.lblPBpbRate = new System.Windows.Forms.Label();
            this.btnPlayBack = new System.Windows.Forms.Button();
            this.chkVCursor = new System.Windows.Forms.CheckBox();
            this.chkVMark = new System.Windows.Forms.CheckBox();
            this.chkFreeze = new System.Windows.Forms.CheckBox();
            this.VSpeedBox = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.btnVelWiz = new System.Windows.Forms.Button();
            this.chkPDur = new System.Windows.Forms.CheckBox();
            this.DurLenBox = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.btnDurWiz = new System.Windows.Forms.Button();
            this.grpUnderSample = new System.Windows.Forms.GroupBox();
            this.grpPlayBack = new System.Windows.Forms.GroupBox();
            this.grpVelWiz = new System.Windows.Forms.GroupBox();
            this.grpDurWiz = new System.Windows.Forms.GroupBox();
            this.rbDurWiz = new System.Windows.Forms.RadioButton();
            this.rbVelWiz = new System.Windows.Forms.RadioButton();
            this.rbPlayBack = new System.Windows.Forms.RadioButton();
            this.rbUnderSample = new System.Windows.Forms.RadioButton();
            this.btnSaveDefaults = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numUnderSample)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPBpbRate)).BeginInit();
            this.grpUnderSample.SuspendLayout();
            this.grpPlayBack.SuspendLayout();
            this.grpVelWiz.SuspendLayout();
            this.grpDurWiz.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnDeSquiggle
            // 
            this.btnDeSquiggle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDeSquiggle.Location = new System.Drawing.Point(12, 167);
            this.btnDeSquiggle.Name = "btnDeSquiggle";
            this.btnDeSquiggle.Size = new System.Drawing.Size(152, 32);
            this.btnDeSquiggle.TabIndex = 1;
            this.btnDeSquiggle.Text = "DeSquiggle";
            this.toolTip1.SetToolTip(this.btnDeSquiggle, "Restore the speed of an event that was modified by holding down the CTRL key and " +
                    "resizing the event.");
            this.btnDeSquiggle.Click += new System.EventHandler(this.btnDeSquiggle_Click);
            // 
            // numUnderSample
            // 
            this.numUnderSample.DecimalPlaces = 3;
            this.numUnderSample.Increment = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.numUnderSample.Location = new System.Drawing.Point(120, 12);
            this.numUnderSample.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUnderSample.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numUnderSample.Name = "numUnderSample";
            this.numUnderSample.Size = new System.Drawing.Size(88, 20);
            this.numUnderSample.TabIndex = 1;
            this.numUnderSample.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numUnderSample, "Specify the new Undersample rate (.1 to 1)");
            this.numUnderSample.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(6, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 13);
            this.label1.TabIndex = 16;
            this.label1.Text = "UnderSample Rate:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.label1, "Specify the new Undersample rate (.1 to 1)");
            // 
            // btnUnderSample
            // 
            this.btnUnderSample.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnUnderSample.Location = new System.Drawing.Point(12, 129);
            this.btnUnderSample.Name = "btnUnderSample";
            this.btnUnderSample.Size = new System.Drawing.Size(152, 32);
            this.btnUnderSample.TabIndex = 2;
            this.btnUnderSample.Text = "UnderSample Rate";
            this.toolTip1.SetToolTip(this.btnUnderSample, "Sets the Undersample Rate for all selected events.");
            this.btnUnderSample.Click += new System.EventHandler(this.btnUnderSample_Click);
            // 
            // numPBpbRate
            // 
            this.numPBpbRate.DecimalPlaces = 3;
            this.numPBpbRate.Increment = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.numPBpbRate.Location = new System.Drawing.Point(120, 12);
            this.numPBpbRate.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numPBpbRate.Minimum = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.numPBpbRate.Name = "numPBpbRate";
            this.numPBpbRate.Size = new System.Drawing.Size(88, 20);
            this.numPBpbRate.TabIndex = 1;
            this.numPBpbRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numPBpbRate, "Specify the new playback rate (.25 to 4)");
            this.numPBpbRate.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblPBpbRate
            // 
            this.lblPBpbRate.AutoSize = true;
            this.lblPBpbRate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblPBpbRate.Location = new System.Drawing.Point(6, 16);
            this.lblPBpbRate.Name = "lblPBpbRate";
            this.lblPBpbRate.Size = new System.Drawing.Size(80, 13);
            this.lblPBpbRate.TabIndex = 14;
            this.lblPBpbRate.Text = "Playback Rate:";
            this.lblPBpbRate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.lblPBpbRate, "Specify the new playback rate (.25 to 4)");
            // 
            // btnPlayBack
            // 
            this.btnPlayBack.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnPlayBack.Location = new System.Drawing.Point(12, 91);
            this.btnPlayBack.Name = "btnPlayBack";
            this.btnPlayBack.Size = new System.Drawing.Size(152, 32);
            this.btnPlayBack.TabIndex = 2;
            this.btnPlayBack.Text = "Playback Rate";
            this.toolTip1.SetToolTip(this.btnPlayBack, "Sets the playback rate for the selected events.");
            this.btnPlayBack.Click += new System.EventHandler(this.btnPlayBack_Click);
            // 
            // chkVCursor
            // 
            this.chkVCursor.AutoSize = true;
            this.chkVCursor.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkVCursor.Location = new System.Drawing.Point(9, 81);
            this.chkVCursor.Name = "chkVCursor";
            this.chkVCursor.Size = new System.Drawing.Size(158, 18);
            this.chkVCursor.TabIndex = 4;
            this.chkVCursor.Text = "Change at Cursor Location";
            this.toolTip1.SetToolTip(this.chkVCursor, "Change only selected events under the cursor to the specified speed at the cursor" +
                    " location.");
            // 
            // chkVMark
            // 
            this.chkVMark.AutoSize = true;
            this.chkVMark.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkVMark.Location = new System.Drawing.Point(9, 57);
            this.chkVMark.Name = "chkVMark";
            this.chkVMark.Size = new System.Drawing.Size(127, 18);
            this.chkVMark.TabIndex = 3;
            this.chkVMark.Text = "Use Marker Velocity";
            this.toolTip1.SetToolTip(this.chkVMark, "The velocity will be modified based on the marker names.");
            this.chkVMark.CheckedChanged += new System.EventHandler(this.chkVMark_CheckedChanged);
            // 
            // chkFreeze
            // 
            this.chkFreeze.AutoSize = true;
            this.chkFreeze.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkFreeze.Location = new System.Drawing.Point(9, 35);
            this.chkFreeze.Name = "chkFreeze";
            this.chkFreeze.Size = new System.Drawing.Size(96, 18);
            this.chkFreeze.TabIndex = 2;
            this.chkFreeze.Text = "Freeze Frame";
            this.toolTip1.SetToolTip(this.chkFreeze, "Freeze the current event on the first frame of that event.");
            this.chkFreeze.CheckedChanged += new System.EventHandler(this.chkFreeze_CheckedChanged);
            // 
            // VSpeedBox
            // 
            this.VSpeedBox.Location = new System.Drawing.Point(208, 12);
            this.VSpeedBox.Name = "VSpeedBox";
            this.VSpeedBox.Size = new System.Drawing.Size(64, 20);
            this.VSpeedBox.TabIndex = 1;
            this.VSpeedBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.VSpeedBox, "Enter the desired speed percentage.");
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(6, 16);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(164, 13);
            this.label33.TabIndex = 1;
            this.label33.Text = "Velocity percentage (-100 to 300)";
            this.toolTip1.SetToolTip(this.label33, "Enter the desired speed percentage.");
            // 
            // btnVelWiz
            // 
            this.btnVelWiz.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnVelWiz.Location = new System.Drawing.Point(12, 53);
            this.btnVelWiz.Name = "btnVelWiz";
            this.btnVelWiz.Size = new System.Drawing.Size(152, 32);
            this.btnVelWiz.TabIndex = 5;
            this.btnVelWiz.Text = "Set Velocity";
            this.toolTip1.SetToolTip(this.btnVelWiz, "Will take selected Video clip(s), change the playback speed, and adjust the lengt" +
                    "h of the clip based on the new speed.");
            this.btnVelWiz.Click += new System.EventHandler(this.btnVelWiz_Click);
            // 
            // chkPDur
            // 
            this.chkPDur.AutoSize = true;
            this.chkPDur.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkPDur.Location = new System.Drawing.Point(9, 38);
            this.chkPDur.Name = "chkPDur";
            this.chkPDur.Size = new System.Drawing.Size(128, 18);
            this.chkPDur.TabIndex = 2;
            this.chkPDur.Text = "Proportional Change";
            this.toolTip1.SetToolTip(this.chkPDur, "If checked, the New Duration amount will be added to the existing length.");
            // 
            // DurLenBox
            // 
            this.DurLenBox.Location = new System.Drawing.Point(104, 12);
            this.DurLenBox.Name = "DurLenBox";
            this.DurLenBox.Size = new System.Drawing.Size(80, 20);
            this.DurLenBox.TabIndex = 1;
            this.toolTip1.SetToolTip(this.DurLenBox, "Specify the new duration for all selected events.");
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(6, 16);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(72, 13);
            this.label31.TabIndex = 1;
            this.label31.Text = "New Duration";
            this.toolTip1.SetToolTip(this.label31, "Specify the new duration for all selected events.");
            // 
            // btnDurWiz
            // 
            this.btnDurWiz.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDurWiz.Location = new System.Drawing.Point(12, 15);
            this.btnDurWiz.Name = "btnDurWiz";
            this.btnDurWiz.Size = new System.Drawing.Size(152, 32);
            this.btnDurWiz.TabIndex = 3;
            this.btnDurWiz.Text = "Set Duration";
            this.toolTip1.SetToolTip(this.btnDurWiz, "Will automatically adjust the duration of all selected events to the length you s" +
                    "pecify");
            this.btnDurWiz.Click += new System.EventHandler(this.btnDurWiz_Click);
            // 
            // grpUnderSample
            // 
            this.grpUnderSample.AutoSize = true;
            this.grpUnderSample.Controls.Add(this.numUnderSample);
            this.grpUnderSample.Controls.Add(this.label1);
            this.grpUnderSample.Location = new System.Drawing.Point(502, 467);
            this.grpUnderSample.Name = "grpUnderSample";
            this.grpUnderSample.Size = new System.Drawing.Size(232, 56);
            this.grpUnderSample.TabIndex = 9;
            this.grpUnderSample.TabStop = false;
            // 
            // grpPlayBack
            // 
            this.grpPlayBack.AutoSize = true;
            this.grpPlayBack.Controls.Add(this.numPBpbRate);
            this.grpPlayBack.Controls.Add(this.lblPBpbRate);
            this.grpPlayBack.Location = new System.Drawing.Point(502, 405);
            this.grpPlayBack.Name = "grpPlayBack";
            this.grpPlayBack.Size = new System.Drawing.Size(232, 56);
            this.grpPlayBack.TabIndex = 8;
            this.grpPlayBack.TabStop = false;
            // 
            // grpVelWiz
            // 
            this.grpVelWiz.AutoSize = true;
            this.grpVelWiz.Controls.Add(this.chkVCursor);
            this.grpVelWiz.Controls.Add(this.chkVMark);
            this.grpVelWiz.Controls.Add(this.chkFreeze);
            this.grpVelWiz.Controls.Add(this.VSpeedBox);
            this.grpVelWiz.Controls.Add(this.label33);
            this.grpVelWiz.Location = new System.Drawing.Point(502, 276);
            this.grpVelWiz.Name = "grpVelWiz";
            this.grpVelWiz.Size = new System.Drawing.Size(299, 123);
            this.grpVelWiz.TabIndex = 7;
            this.grpVelWiz.TabStop = false;
            // 
            // grpDurWiz
            // 
            this.grpDurWiz.AutoSize = true;
            this.grpDurWiz.Controls.Add(this.chkPDur);
            this.grpDurWiz.Controls.Add(this.DurLenBox);
            this.grpDurWiz.Controls.Add(this.label31);
            this.grpDurWiz.Location = new System.Drawing.Point(502, 200);
            this.grpDurWiz.Name = "grpDurWiz";
            this.grpDurWiz.Size = new System.Drawing.Size(232, 75);
            this.grpDurWiz.TabIndex = 6;
            this.grpDurWiz.TabStop = false;
            // 
            // rbDurWiz
            // 
            this.rbDurWiz.AutoSize = true;
            this.rbDurWiz.Location = new System.Drawing.Point(178, 25);
            this.rbDurWiz.Name = "rbDurWiz";
            this.rbDurWiz.Size = new System.Drawing.Size(14, 13);
            this.rbDurWiz.TabIndex = 21;
            this.rbDurWiz.TabStop = true;
            this.rbDurWiz.UseVisualStyleBackColor = true;
            this.rbDurWiz.CheckedChanged += new System.EventHandler(this.rbDurWiz_CheckedChanged);
            // 
            // rbVelWiz
            // 
            this.rbVelWiz.AutoSize = true;
            this.rbVelWiz.Location = new System.Drawing.Point(178, 63);
            this.rbVelWiz.Name = "rbVelWiz";
            this.rbVelWiz.Size = new System.Drawing.Size(14, 13);
            this.rbVelWiz.TabIndex = 22;
            this.rbVelWiz.TabStop = true;
            this.rbVelWiz.UseVisualStyleBackColor = true;
            this.rbVelWiz.CheckedChanged += new System.EventHandler(this.rbVelWiz_CheckedChanged);
            // 
            // rbPlayBack
            // 
            this.rbPlayBack.AutoSize = true;
            this.rbPlayBack.Location = new System.Drawing.Point(178, 101);
            this.rbPlayBack.Name = "rbPlayBack";
            this.rbPlayBack.Size = new System.Drawing.Size(14, 13);
            this.rbPlayBack.TabIndex = 23;
            this.rbPlayBack.TabStop = true;
            this.rbPlayBack.UseVisualStyleBackColor = true;
            this.rbPlayBack.CheckedChanged += new System.EventHandler(this.rbPlayBack_CheckedChanged);
            // 
            // rbUnderSample
            // 
            this.rbUnderSample.AutoSize = true;
            this.rbUnderSample.Location = new System.Drawing.Point(178, 139);
            this.rbUnderSample.Name = "rbUnderSample";
            this.rbUnderSample.Size = new System.Drawing.Size(14, 13);
            this.rbUnderSample.TabIndex = 24;
            this.rbUnderSample.TabStop = true;
            this.rbUnderSample.UseVisualStyleBackColor = true;
            this.rbUnderSample.CheckedChanged += new System.EventHandler(this.rbUnderSample_CheckedChanged);
            // 
            // btnSaveDefaults
            // 
            this.btnSaveDefaults.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSaveDefaults.Location = new System.Drawing.Point(228, 18);
            this.btnSaveDefaults.Name = "btnSaveDefaults";
            this.btnSaveDefaults.Size = new System.Drawing.Size(101, 23);
            this.btnSaveDefaults.TabIndex = 25;
            this.btnSaveDefaults.Text = "Save Defaults";
            this.btnSaveDefaults.UseVisualStyleBackColor = true;
            this.btnSaveDefaults.Click += new System.EventHandler(this.btnSaveDefaults_Click);
            // 
            // VelDurForm
            // 
            this.AutoSize = true;
            this.Controls.Add(this.btnSaveDefaults);
            this.Controls.Add(this.rbUnderSample);
            this.Controls.Add(this.rbPlayBack);
            this.Controls.Add(this.rbVelWiz);
            this.Controls.Add(this.rbDurWiz);
            this.Controls.Add(this.btnDeSquiggle);
            this.Controls.Add(this.grpUnderSample);
            this.Controls.Add(this.grpPlayBack);
            this.Controls.Add(this.btnPlayBack);
            this.Controls.Add(this.btnDurWiz);
            this.Controls.Add(this.btnUnderSample);
            this.Controls.Add(this.grpVelWiz);
            this.Controls.Add(this.btnVelWiz);
            this.Controls.Add(this.grpDurWiz);
            this.Name = "VelDurForm";
            this.Size = new System.Drawing.Size(838, 550);
            this.TabIndexChanged += new System.EventHandler(this.VelDurForm_TabIndexChanged);
            ((System.ComponentModel.ISupportInitialize)(this.numUnderSample)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPBpbRate)).EndInit();
            this.grpUnderSample.ResumeLayout(false);
            this.grpUnderSample.PerformLayout();
            this.grpPlayBack.ResumeLayout(false);
            this.grpPlayBack.PerformLayout();
            this.grpVelWiz.ResumeLayout(false);
            this.grpVelWiz.PerformLayout();
            this.grpDurWiz.ResumeLayout(false);
            this.grpDurWiz.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
