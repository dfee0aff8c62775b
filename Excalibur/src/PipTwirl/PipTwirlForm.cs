/*
 * Gives five video effects a button each and shows the parameters of one effect at a time. Each
 * button makes a new PipTwirl over SharedVars.Vegas and passes its group's raw text, index and
 * check values to one PipTwirl method inside a named UndoBlock. It then returns focus to Vegas.
 * The radio buttons only choose which group ShowParms shows, and a button runs its effect
 * whichever group is on screen.
 */
using System;
using System.Windows.Forms;
using ScriptPortal.Vegas;

namespace Excalibur.PipTwirl
{
    public class PipTwirlForm : System.Windows.Forms.UserControl
    {
        #region Windows Form Designer generated code

        public PipTwirlForm()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // The items are only filled by InitializeComponent, so these lines must follow it;
            // left alone, SelectedIndex stays -1 and the buttons would pass that on. Index 3 picks
            // Bottom Right, and 0 picks None and the first layout.
            cmbPIPLoc.SelectedIndex = 3;
            cmbPIPBorder.SelectedIndex = 0;
            cmbMPLayout.SelectedIndex = 0;
            // rbPIP is checked before its CheckedChanged handler is attached, so no handler has
            // run yet. This call hides the other four groups, which the designer leaves visible.
            ShowParms("grpPIP");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Shows the parameter group for the chosen effect and hides the others
        private void ShowParms(string parmlist)
        {
            // Hiding all five first leaves exactly one group shown, whichever group was shown
            // before.
            grpPIP.Visible = false;
            grpRP.Visible = false;
            grpMultiPIP.Visible = false;
            grpNewsTwirl.Visible = false;
            grpTilt.Visible = false;

            // Any name without a case, grpPIP included, falls back to the PIP group.
            GroupBox grp = grpPIP;
            switch (parmlist)
            {
                case "grpRP":
                    grp = grpRP;
                    break;
                case "grpMultiPIP":
                    grp = grpMultiPIP;
                    break;
                case "grpNewsTwirl":
                    grp = grpNewsTwirl;
                    break;
                case "grpTilt":
                    grp = grpTilt;
                    break;
            }
            grp.Visible = true;
            // The shown group always moves to grpPIP's own designer place, so the other groups'
            // designer positions, such as 500, 40, have no effect at run time.
            grp.Top = 40;
            grp.Left = 220;
        }

        /// <summary>
        /// Builds every control with its designer default, such as 35 for the PIP size and
        /// 00:00:01:00 for the move time, and leaves all five groups visible.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnPIP = new System.Windows.Forms.Button();
            this.btnRP = new System.Windows.Forms.Button();
            this.btnMultiPIP = new System.Windows.Forms.Button();
            this.btnNewsTwirl = new System.Windows.Forms.Button();
            this.btnTilt = new System.Windows.Forms.Button();
            this.rbPIP = new System.Windows.Forms.RadioButton();
            this.rbRP = new System.Windows.Forms.RadioButton();
            this.rbMultiPIP = new System.Windows.Forms.RadioButton();
            this.rbNewsTwirl = new System.Windows.Forms.RadioButton();
            this.rbTilt = new System.Windows.Forms.RadioButton();
            this.grpPIP = new System.Windows.Forms.GroupBox();
            this.lblPIPSize = new System.Windows.Forms.Label();
            this.txtPIPSize = new System.Windows.Forms.TextBox();
            this.lblPIPLoc = new System.Windows.Forms.Label();
            this.cmbPIPLoc = new System.Windows.Forms.ComboBox();
            this.lblPIPBorder = new System.Windows.Forms.Label();
            this.cmbPIPBorder = new System.Windows.Forms.ComboBox();
            this.chkPIPSelArea = new System.Windows.Forms.CheckBox();
            this.lblPIPSelTime = new System.Windows.Forms.Label();
            this.txtPIPSelTime = new System.Windows.Forms.TextBox();
            this.grpRP = new System.Windows.Forms.GroupBox();
            this.lblRPSize = new System.Windows.Forms.Label();
            this.txtRPSize = new System.Windows.Forms.TextBox();
            this.lblRPESize = new System.Windows.Forms.Label();
            this.txtRPESize = new System.Windows.Forms.TextBox();
            this.lblRPBorder = new System.Windows.Forms.Label();
            this.txtRPBorder = new System.Windows.Forms.TextBox();
            this.lblRPBAngle = new System.Windows.Forms.Label();
            this.txtRPBAngle = new System.Windows.Forms.TextBox();
            this.lblRPEAngle = new System.Windows.Forms.Label();
            this.txtRPEAngle = new System.Windows.Forms.TextBox();
            this.chkRPBW = new System.Windows.Forms.CheckBox();
            this.chkRPBlur = new System.Windows.Forms.CheckBox();
            this.grpMultiPIP = new System.Windows.Forms.GroupBox();
            this.lblMPLayout = new System.Windows.Forms.Label();
            this.cmbMPLayout = new System.Windows.Forms.ComboBox();
            this.grpNewsTwirl = new System.Windows.Forms.GroupBox();
            this.lblNTBegSize = new System.Windows.Forms.Label();
            this.txtNTBegSize = new System.Windows.Forms.TextBox();
            this.lblNTEndSize = new System.Windows.Forms.Label();
            this.txtNTEndSize = new System.Windows.Forms.TextBox();
            this.lblNTSpins = new System.Windows.Forms.Label();
            this.txtNTSpins = new System.Windows.Forms.TextBox();
            this.lblNTNoSpin = new System.Windows.Forms.Label();
            this.txtNTNoSpin = new System.Windows.Forms.TextBox();
            this.grpTilt = new System.Windows.Forms.GroupBox();
            this.lblTiltAngle = new System.Windows.Forms.Label();
            this.txtTiltAngle = new System.Windows.Forms.TextBox();
            this.grpPIP.SuspendLayout();
            this.grpRP.SuspendLayout();
            this.grpMultiPIP.SuspendLayout();
            this.grpNewsTwirl.SuspendLayout();
            this.grpTilt.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnPIP
            // 
            this.btnPIP.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnPIP.Location = new System.Drawing.Point(12, 15);
            this.btnPIP.Name = "btnPIP";
            this.btnPIP.Size = new System.Drawing.Size(152, 32);
            this.btnPIP.TabIndex = 1;
            this.btnPIP.Text = "Picture-in-Picture";
            this.toolTip1.SetToolTip(this.btnPIP, "Size and place the selected video events as a picture-in-picture, or animate them in and out over the selection area.");
            this.btnPIP.Click += new System.EventHandler(this.btnPIP_Click);
            // 
            // btnRP
            // 
            this.btnRP.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRP.Location = new System.Drawing.Point(12, 53);
            this.btnRP.Name = "btnRP";
            this.btnRP.Size = new System.Drawing.Size(152, 32);
            this.btnRP.TabIndex = 2;
            this.btnRP.Text = "RP";
            this.toolTip1.SetToolTip(this.btnRP, "Resize and rotate the selected video events from the begin to the end size and angle, with a border on the 'Border' track and a copy as background on the 'BG' track.");
            this.btnRP.Click += new System.EventHandler(this.btnRP_Click);
            // 
            // btnMultiPIP
            // 
            this.btnMultiPIP.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnMultiPIP.Location = new System.Drawing.Point(12, 91);
            this.btnMultiPIP.Name = "btnMultiPIP";
            this.btnMultiPIP.Size = new System.Drawing.Size(152, 32);
            this.btnMultiPIP.TabIndex = 3;
            this.btnMultiPIP.Text = "3-up PIP";
            this.toolTip1.SetToolTip(this.btnMultiPIP, "Show three copies of the selected video events side by side over a black and white background.");
            this.btnMultiPIP.Click += new System.EventHandler(this.btnMultiPIP_Click);
            // 
            // btnNewsTwirl
            // 
            this.btnNewsTwirl.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnNewsTwirl.Location = new System.Drawing.Point(12, 129);
            this.btnNewsTwirl.Name = "btnNewsTwirl";
            this.btnNewsTwirl.Size = new System.Drawing.Size(152, 32);
            this.btnNewsTwirl.TabIndex = 4;
            this.btnNewsTwirl.Text = "News Twirl";
            this.toolTip1.SetToolTip(this.btnNewsTwirl, "Spin the selected video events in from the begin size to the end size.");
            this.btnNewsTwirl.Click += new System.EventHandler(this.btnNewsTwirl_Click);
            // 
            // btnTilt
            // 
            this.btnTilt.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnTilt.Location = new System.Drawing.Point(12, 167);
            this.btnTilt.Name = "btnTilt";
            this.btnTilt.Size = new System.Drawing.Size(152, 32);
            this.btnTilt.TabIndex = 5;
            this.btnTilt.Text = "Tilt";
            this.toolTip1.SetToolTip(this.btnTilt, "Set the angle of all selected video events.");
            this.btnTilt.Click += new System.EventHandler(this.btnTilt_Click);
            // 
            // rbPIP
            // 
            this.rbPIP.AutoSize = true;
            this.rbPIP.Checked = true;
            this.rbPIP.Location = new System.Drawing.Point(178, 25);
            this.rbPIP.Name = "rbPIP";
            this.rbPIP.Size = new System.Drawing.Size(14, 13);
            this.rbPIP.TabIndex = 6;
            this.rbPIP.TabStop = true;
            this.rbPIP.UseVisualStyleBackColor = true;
            this.rbPIP.CheckedChanged += new System.EventHandler(this.rbPIP_CheckedChanged);
            // 
            // rbRP
            // 
            this.rbRP.AutoSize = true;
            this.rbRP.Location = new System.Drawing.Point(178, 63);
            this.rbRP.Name = "rbRP";
            this.rbRP.Size = new System.Drawing.Size(14, 13);
            this.rbRP.TabIndex = 7;
            this.rbRP.UseVisualStyleBackColor = true;
            this.rbRP.CheckedChanged += new System.EventHandler(this.rbRP_CheckedChanged);
            // 
            // rbMultiPIP
            // 
            this.rbMultiPIP.AutoSize = true;
            this.rbMultiPIP.Location = new System.Drawing.Point(178, 101);
            this.rbMultiPIP.Name = "rbMultiPIP";
            this.rbMultiPIP.Size = new System.Drawing.Size(14, 13);
            this.rbMultiPIP.TabIndex = 8;
            this.rbMultiPIP.UseVisualStyleBackColor = true;
            this.rbMultiPIP.CheckedChanged += new System.EventHandler(this.rbMultiPIP_CheckedChanged);
            // 
            // rbNewsTwirl
            // 
            this.rbNewsTwirl.AutoSize = true;
            this.rbNewsTwirl.Location = new System.Drawing.Point(178, 139);
            this.rbNewsTwirl.Name = "rbNewsTwirl";
            this.rbNewsTwirl.Size = new System.Drawing.Size(14, 13);
            this.rbNewsTwirl.TabIndex = 9;
            this.rbNewsTwirl.UseVisualStyleBackColor = true;
            this.rbNewsTwirl.CheckedChanged += new System.EventHandler(this.rbNewsTwirl_CheckedChanged);
            // 
            // rbTilt
            // 
            this.rbTilt.AutoSize = true;
            this.rbTilt.Location = new System.Drawing.Point(178, 177);
            this.rbTilt.Name = "rbTilt";
            this.rbTilt.Size = new System.Drawing.Size(14, 13);
            this.rbTilt.TabIndex = 10;
            this.rbTilt.UseVisualStyleBackColor = true;
            this.rbTilt.CheckedChanged += new System.EventHandler(this.rbTilt_CheckedChanged);
            // 
            // grpPIP
            // 
            this.grpPIP.AutoSize = true;
            this.grpPIP.Controls.Add(this.lblPIPSize);
            this.grpPIP.Controls.Add(this.txtPIPSize);
            this.grpPIP.Controls.Add(this.lblPIPLoc);
            this.grpPIP.Controls.Add(this.cmbPIPLoc);
            this.grpPIP.Controls.Add(this.lblPIPBorder);
            this.grpPIP.Controls.Add(this.cmbPIPBorder);
            this.grpPIP.Controls.Add(this.chkPIPSelArea);
            this.grpPIP.Controls.Add(this.lblPIPSelTime);
            this.grpPIP.Controls.Add(this.txtPIPSelTime);
            this.grpPIP.Location = new System.Drawing.Point(220, 40);
            this.grpPIP.Name = "grpPIP";
            this.grpPIP.Size = new System.Drawing.Size(260, 150);
            this.grpPIP.TabIndex = 11;
            this.grpPIP.TabStop = false;
            // 
            // lblPIPSize
            // 
            this.lblPIPSize.AutoSize = true;
            this.lblPIPSize.Location = new System.Drawing.Point(6, 16);
            this.lblPIPSize.Name = "lblPIPSize";
            this.lblPIPSize.Text = "Size (%)";
            this.toolTip1.SetToolTip(this.lblPIPSize, "Size of the picture-in-picture as a percentage of the frame.");
            // 
            // txtPIPSize
            // 
            this.txtPIPSize.Location = new System.Drawing.Point(125, 12);
            this.txtPIPSize.Name = "txtPIPSize";
            this.txtPIPSize.Size = new System.Drawing.Size(88, 20);
            this.txtPIPSize.TabIndex = 1;
            this.txtPIPSize.Text = "35";
            this.txtPIPSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.txtPIPSize, "Size of the picture-in-picture as a percentage of the frame.");
            // 
            // lblPIPLoc
            // 
            this.lblPIPLoc.AutoSize = true;
            this.lblPIPLoc.Location = new System.Drawing.Point(6, 40);
            this.lblPIPLoc.Name = "lblPIPLoc";
            this.lblPIPLoc.Text = "Location";
            this.toolTip1.SetToolTip(this.lblPIPLoc, "Where the picture-in-picture is placed in the frame.");
            // 
            // cmbPIPLoc
            // 
            this.cmbPIPLoc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPIPLoc.Items.AddRange(new object[] {
            "Top Left",
            "Top Right",
            "Bottom Left",
            "Bottom Right",
            "Center"});
            this.cmbPIPLoc.Location = new System.Drawing.Point(125, 36);
            this.cmbPIPLoc.Name = "cmbPIPLoc";
            this.cmbPIPLoc.Size = new System.Drawing.Size(120, 21);
            this.cmbPIPLoc.TabIndex = 2;
            this.toolTip1.SetToolTip(this.cmbPIPLoc, "Where the picture-in-picture is placed in the frame.");
            // 
            // lblPIPBorder
            // 
            this.lblPIPBorder.AutoSize = true;
            this.lblPIPBorder.Location = new System.Drawing.Point(6, 64);
            this.lblPIPBorder.Name = "lblPIPBorder";
            this.lblPIPBorder.Text = "Border";
            this.toolTip1.SetToolTip(this.lblPIPBorder, "Border added around the picture-in-picture.");
            // 
            // cmbPIPBorder
            // 
            this.cmbPIPBorder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPIPBorder.Items.AddRange(new object[] {
            "None",
            "Soft Edge",
            "Bevel",
            "Solid White Border"});
            this.cmbPIPBorder.Location = new System.Drawing.Point(125, 60);
            this.cmbPIPBorder.Name = "cmbPIPBorder";
            this.cmbPIPBorder.Size = new System.Drawing.Size(120, 21);
            this.cmbPIPBorder.TabIndex = 3;
            this.toolTip1.SetToolTip(this.cmbPIPBorder, "Border added around the picture-in-picture.");
            // 
            // chkPIPSelArea
            // 
            this.chkPIPSelArea.AutoSize = true;
            this.chkPIPSelArea.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkPIPSelArea.Location = new System.Drawing.Point(8, 86);
            this.chkPIPSelArea.Name = "chkPIPSelArea";
            this.chkPIPSelArea.TabIndex = 4;
            this.chkPIPSelArea.Text = "Animate in and out over the selection area";
            this.toolTip1.SetToolTip(this.chkPIPSelArea, "If checked, the picture-in-picture moves in at the start of the selection area and back out at its end, taking the Move Time each way.");
            // 
            // lblPIPSelTime
            // 
            this.lblPIPSelTime.AutoSize = true;
            this.lblPIPSelTime.Location = new System.Drawing.Point(6, 114);
            this.lblPIPSelTime.Name = "lblPIPSelTime";
            this.lblPIPSelTime.Text = "Move Time";
            this.toolTip1.SetToolTip(this.lblPIPSelTime, "Time taken to move in and to move out over the selection area.");
            // 
            // txtPIPSelTime
            // 
            this.txtPIPSelTime.Location = new System.Drawing.Point(125, 110);
            this.txtPIPSelTime.Name = "txtPIPSelTime";
            this.txtPIPSelTime.Size = new System.Drawing.Size(88, 20);
            this.txtPIPSelTime.TabIndex = 5;
            this.txtPIPSelTime.Text = "00:00:01:00";
            this.toolTip1.SetToolTip(this.txtPIPSelTime, "Time taken to move in and to move out over the selection area.");
            // 
            // grpRP
            // 
            this.grpRP.AutoSize = true;
            this.grpRP.Controls.Add(this.lblRPSize);
            this.grpRP.Controls.Add(this.txtRPSize);
            this.grpRP.Controls.Add(this.lblRPESize);
            this.grpRP.Controls.Add(this.txtRPESize);
            this.grpRP.Controls.Add(this.lblRPBorder);
            this.grpRP.Controls.Add(this.txtRPBorder);
            this.grpRP.Controls.Add(this.lblRPBAngle);
            this.grpRP.Controls.Add(this.txtRPBAngle);
            this.grpRP.Controls.Add(this.lblRPEAngle);
            this.grpRP.Controls.Add(this.txtRPEAngle);
            this.grpRP.Controls.Add(this.chkRPBW);
            this.grpRP.Controls.Add(this.chkRPBlur);
            this.grpRP.Location = new System.Drawing.Point(500, 40);
            this.grpRP.Name = "grpRP";
            this.grpRP.Size = new System.Drawing.Size(231, 185);
            this.grpRP.TabIndex = 12;
            this.grpRP.TabStop = false;
            // 
            // lblRPSize
            // 
            this.lblRPSize.AutoSize = true;
            this.lblRPSize.Location = new System.Drawing.Point(6, 16);
            this.lblRPSize.Name = "lblRPSize";
            this.lblRPSize.Text = "Begin Size (%)";
            this.toolTip1.SetToolTip(this.lblRPSize, "Size at the start of the event as a percentage of the frame.");
            // 
            // txtRPSize
            // 
            this.txtRPSize.Location = new System.Drawing.Point(125, 12);
            this.txtRPSize.Name = "txtRPSize";
            this.txtRPSize.Size = new System.Drawing.Size(88, 20);
            this.txtRPSize.TabIndex = 1;
            this.txtRPSize.Text = "40";
            this.txtRPSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.txtRPSize, "Size at the start of the event as a percentage of the frame.");
            // 
            // lblRPESize
            // 
            this.lblRPESize.AutoSize = true;
            this.lblRPESize.Location = new System.Drawing.Point(6, 40);
            this.lblRPESize.Name = "lblRPESize";
            this.lblRPESize.Text = "End Size (%)";
            this.toolTip1.SetToolTip(this.lblRPESize, "Size at the end of the event as a percentage of the frame.");
            // 
            // txtRPESize
            // 
            this.txtRPESize.Location = new System.Drawing.Point(125, 36);
            this.txtRPESize.Name = "txtRPESize";
            this.txtRPESize.Size = new System.Drawing.Size(88, 20);
            this.txtRPESize.TabIndex = 2;
            this.txtRPESize.Text = "50";
            this.txtRPESize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.txtRPESize, "Size at the end of the event as a percentage of the frame.");
            // 
            // lblRPBorder
            // 
            this.lblRPBorder.AutoSize = true;
            this.lblRPBorder.Location = new System.Drawing.Point(6, 64);
            this.lblRPBorder.Name = "lblRPBorder";
            this.lblRPBorder.Text = "Border (%)";
            this.toolTip1.SetToolTip(this.lblRPBorder, "Width of the white border, added to the size of the white event on the 'Border' track.");
            // 
            // txtRPBorder
            // 
            this.txtRPBorder.Location = new System.Drawing.Point(125, 60);
            this.txtRPBorder.Name = "txtRPBorder";
            this.txtRPBorder.Size = new System.Drawing.Size(88, 20);
            this.txtRPBorder.TabIndex = 3;
            this.txtRPBorder.Text = "2";
            this.txtRPBorder.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.txtRPBorder, "Width of the white border, added to the size of the white event on the 'Border' track.");
            // 
            // lblRPBAngle
            // 
            this.lblRPBAngle.AutoSize = true;
            this.lblRPBAngle.Location = new System.Drawing.Point(6, 88);
            this.lblRPBAngle.Name = "lblRPBAngle";
            this.lblRPBAngle.Text = "Begin Angle";
            this.toolTip1.SetToolTip(this.lblRPBAngle, "Angle in degrees at the start of the event.");
            // 
            // txtRPBAngle
            // 
            this.txtRPBAngle.Location = new System.Drawing.Point(125, 84);
            this.txtRPBAngle.Name = "txtRPBAngle";
            this.txtRPBAngle.Size = new System.Drawing.Size(88, 20);
            this.txtRPBAngle.TabIndex = 4;
            this.txtRPBAngle.Text = "0";
            this.txtRPBAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.txtRPBAngle, "Angle in degrees at the start of the event.");
            // 
            // lblRPEAngle
            // 
            this.lblRPEAngle.AutoSize = true;
            this.lblRPEAngle.Location = new System.Drawing.Point(6, 112);
            this.lblRPEAngle.Name = "lblRPEAngle";
            this.lblRPEAngle.Text = "End Angle";
            this.toolTip1.SetToolTip(this.lblRPEAngle, "Angle in degrees at the end of the event.");
            // 
            // txtRPEAngle
            // 
            this.txtRPEAngle.Location = new System.Drawing.Point(125, 108);
            this.txtRPEAngle.Name = "txtRPEAngle";
            this.txtRPEAngle.Size = new System.Drawing.Size(88, 20);
            this.txtRPEAngle.TabIndex = 5;
            this.txtRPEAngle.Text = "10";
            this.txtRPEAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.txtRPEAngle, "Angle in degrees at the end of the event.");
            // 
            // chkRPBW
            // 
            this.chkRPBW.AutoSize = true;
            this.chkRPBW.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkRPBW.Location = new System.Drawing.Point(8, 134);
            this.chkRPBW.Name = "chkRPBW";
            this.chkRPBW.TabIndex = 6;
            this.chkRPBW.Text = "Black and White background";
            this.toolTip1.SetToolTip(this.chkRPBW, "If checked, the background copy on the 'BG' track is made black and white.");
            // 
            // chkRPBlur
            // 
            this.chkRPBlur.AutoSize = true;
            this.chkRPBlur.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkRPBlur.Location = new System.Drawing.Point(8, 156);
            this.chkRPBlur.Name = "chkRPBlur";
            this.chkRPBlur.TabIndex = 7;
            this.chkRPBlur.Text = "Blur background";
            this.toolTip1.SetToolTip(this.chkRPBlur, "If checked, the background copy on the 'BG' track is blurred.");
            // 
            // grpMultiPIP
            // 
            this.grpMultiPIP.AutoSize = true;
            this.grpMultiPIP.Controls.Add(this.lblMPLayout);
            this.grpMultiPIP.Controls.Add(this.cmbMPLayout);
            this.grpMultiPIP.Location = new System.Drawing.Point(220, 240);
            this.grpMultiPIP.Name = "grpMultiPIP";
            this.grpMultiPIP.Size = new System.Drawing.Size(260, 50);
            this.grpMultiPIP.TabIndex = 13;
            this.grpMultiPIP.TabStop = false;
            // 
            // lblMPLayout
            // 
            this.lblMPLayout.AutoSize = true;
            this.lblMPLayout.Location = new System.Drawing.Point(6, 16);
            this.lblMPLayout.Name = "lblMPLayout";
            this.lblMPLayout.Text = "Layout";
            this.toolTip1.SetToolTip(this.lblMPLayout, "How the three pictures are sized and timed.");
            // 
            // cmbMPLayout
            // 
            this.cmbMPLayout.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMPLayout.Items.AddRange(new object[] {
            "Three equal, one after the other",
            "Three sizes, one after the other",
            "Three equal, sliding apart"});
            this.cmbMPLayout.Location = new System.Drawing.Point(60, 12);
            this.cmbMPLayout.Name = "cmbMPLayout";
            this.cmbMPLayout.Size = new System.Drawing.Size(190, 21);
            this.cmbMPLayout.TabIndex = 1;
            this.toolTip1.SetToolTip(this.cmbMPLayout, "How the three pictures are sized and timed.");
            // 
            // grpNewsTwirl
            // 
            this.grpNewsTwirl.AutoSize = true;
            this.grpNewsTwirl.Controls.Add(this.lblNTBegSize);
            this.grpNewsTwirl.Controls.Add(this.txtNTBegSize);
            this.grpNewsTwirl.Controls.Add(this.lblNTEndSize);
            this.grpNewsTwirl.Controls.Add(this.txtNTEndSize);
            this.grpNewsTwirl.Controls.Add(this.lblNTSpins);
            this.grpNewsTwirl.Controls.Add(this.txtNTSpins);
            this.grpNewsTwirl.Controls.Add(this.lblNTNoSpin);
            this.grpNewsTwirl.Controls.Add(this.txtNTNoSpin);
            this.grpNewsTwirl.Location = new System.Drawing.Point(500, 240);
            this.grpNewsTwirl.Name = "grpNewsTwirl";
            this.grpNewsTwirl.Size = new System.Drawing.Size(231, 114);
            this.grpNewsTwirl.TabIndex = 14;
            this.grpNewsTwirl.TabStop = false;
            // 
            // lblNTBegSize
            // 
            this.lblNTBegSize.AutoSize = true;
            this.lblNTBegSize.Location = new System.Drawing.Point(6, 16);
            this.lblNTBegSize.Name = "lblNTBegSize";
            this.lblNTBegSize.Text = "Begin Size (%)";
            this.toolTip1.SetToolTip(this.lblNTBegSize, "Size at the start of the event as a percentage of the frame.");
            // 
            // txtNTBegSize
            // 
            this.txtNTBegSize.Location = new System.Drawing.Point(125, 12);
            this.txtNTBegSize.Name = "txtNTBegSize";
            this.txtNTBegSize.Size = new System.Drawing.Size(88, 20);
            this.txtNTBegSize.TabIndex = 1;
            this.txtNTBegSize.Text = "5";
            this.txtNTBegSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.txtNTBegSize, "Size at the start of the event as a percentage of the frame.");
            // 
            // lblNTEndSize
            // 
            this.lblNTEndSize.AutoSize = true;
            this.lblNTEndSize.Location = new System.Drawing.Point(6, 40);
            this.lblNTEndSize.Name = "lblNTEndSize";
            this.lblNTEndSize.Text = "End Size (%)";
            this.toolTip1.SetToolTip(this.lblNTEndSize, "Size when the spinning stops, as a percentage of the frame.");
            // 
            // txtNTEndSize
            // 
            this.txtNTEndSize.Location = new System.Drawing.Point(125, 36);
            this.txtNTEndSize.Name = "txtNTEndSize";
            this.txtNTEndSize.Size = new System.Drawing.Size(88, 20);
            this.txtNTEndSize.TabIndex = 2;
            this.txtNTEndSize.Text = "100";
            this.txtNTEndSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.txtNTEndSize, "Size when the spinning stops, as a percentage of the frame.");
            // 
            // lblNTSpins
            // 
            this.lblNTSpins.AutoSize = true;
            this.lblNTSpins.Location = new System.Drawing.Point(6, 64);
            this.lblNTSpins.Name = "lblNTSpins";
            this.lblNTSpins.Text = "Number of Spins";
            this.toolTip1.SetToolTip(this.lblNTSpins, "Number of full turns made before the spinning stops.");
            // 
            // txtNTSpins
            // 
            this.txtNTSpins.Location = new System.Drawing.Point(125, 60);
            this.txtNTSpins.Name = "txtNTSpins";
            this.txtNTSpins.Size = new System.Drawing.Size(88, 20);
            this.txtNTSpins.TabIndex = 3;
            this.txtNTSpins.Text = "3";
            this.txtNTSpins.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.txtNTSpins, "Number of full turns made before the spinning stops.");
            // 
            // lblNTNoSpin
            // 
            this.lblNTNoSpin.AutoSize = true;
            this.lblNTNoSpin.Location = new System.Drawing.Point(6, 88);
            this.lblNTNoSpin.Name = "lblNTNoSpin";
            this.lblNTNoSpin.Text = "Still Part (%)";
            this.toolTip1.SetToolTip(this.lblNTNoSpin, "Percentage of the event, at its end, shown still at the end size without spinning.");
            // 
            // txtNTNoSpin
            // 
            this.txtNTNoSpin.Location = new System.Drawing.Point(125, 84);
            this.txtNTNoSpin.Name = "txtNTNoSpin";
            this.txtNTNoSpin.Size = new System.Drawing.Size(88, 20);
            this.txtNTNoSpin.TabIndex = 4;
            this.txtNTNoSpin.Text = "25";
            this.txtNTNoSpin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.txtNTNoSpin, "Percentage of the event, at its end, shown still at the end size without spinning.");
            // 
            // grpTilt
            // 
            this.grpTilt.AutoSize = true;
            this.grpTilt.Controls.Add(this.lblTiltAngle);
            this.grpTilt.Controls.Add(this.txtTiltAngle);
            this.grpTilt.Location = new System.Drawing.Point(220, 370);
            this.grpTilt.Name = "grpTilt";
            this.grpTilt.Size = new System.Drawing.Size(231, 50);
            this.grpTilt.TabIndex = 15;
            this.grpTilt.TabStop = false;
            // 
            // lblTiltAngle
            // 
            this.lblTiltAngle.AutoSize = true;
            this.lblTiltAngle.Location = new System.Drawing.Point(6, 16);
            this.lblTiltAngle.Name = "lblTiltAngle";
            this.lblTiltAngle.Text = "Angle";
            this.toolTip1.SetToolTip(this.lblTiltAngle, "Angle in degrees given to every keyframe of the selected video events.");
            // 
            // txtTiltAngle
            // 
            this.txtTiltAngle.Location = new System.Drawing.Point(125, 12);
            this.txtTiltAngle.Name = "txtTiltAngle";
            this.txtTiltAngle.Size = new System.Drawing.Size(88, 20);
            this.txtTiltAngle.TabIndex = 1;
            this.txtTiltAngle.Text = "5";
            this.txtTiltAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.txtTiltAngle, "Angle in degrees given to every keyframe of the selected video events.");
            // 
            // PipTwirlForm
            // 
            this.AutoSize = true;
            this.Controls.Add(this.rbTilt);
            this.Controls.Add(this.rbNewsTwirl);
            this.Controls.Add(this.rbMultiPIP);
            this.Controls.Add(this.rbRP);
            this.Controls.Add(this.rbPIP);
            this.Controls.Add(this.grpTilt);
            this.Controls.Add(this.grpNewsTwirl);
            this.Controls.Add(this.grpMultiPIP);
            this.Controls.Add(this.grpRP);
            this.Controls.Add(this.grpPIP);
            this.Controls.Add(this.btnTilt);
            this.Controls.Add(this.btnNewsTwirl);
            this.Controls.Add(this.btnMultiPIP);
            this.Controls.Add(this.btnRP);
            this.Controls.Add(this.btnPIP);
            this.Name = "PipTwirlForm";
            this.Size = new System.Drawing.Size(838, 550);
            this.grpPIP.ResumeLayout(false);
            this.grpPIP.PerformLayout();
            this.grpRP.ResumeLayout(false);
            this.grpRP.PerformLayout();
            this.grpMultiPIP.ResumeLayout(false);
            this.grpMultiPIP.PerformLayout();
            this.grpNewsTwirl.ResumeLayout(false);
            this.grpNewsTwirl.PerformLayout();
            this.grpTilt.ResumeLayout(false);
            this.grpTilt.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Owns toolTip1 and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnPIP;
        private System.Windows.Forms.Button btnRP;
        private System.Windows.Forms.Button btnMultiPIP;
        private System.Windows.Forms.Button btnNewsTwirl;
        private System.Windows.Forms.Button btnTilt;
        private System.Windows.Forms.RadioButton rbPIP;
        private System.Windows.Forms.RadioButton rbRP;
        private System.Windows.Forms.RadioButton rbMultiPIP;
        private System.Windows.Forms.RadioButton rbNewsTwirl;
        private System.Windows.Forms.RadioButton rbTilt;
        private System.Windows.Forms.GroupBox grpPIP;
        private System.Windows.Forms.Label lblPIPSize;
        private System.Windows.Forms.TextBox txtPIPSize;
        private System.Windows.Forms.Label lblPIPLoc;
        private System.Windows.Forms.ComboBox cmbPIPLoc;
        private System.Windows.Forms.Label lblPIPBorder;
        private System.Windows.Forms.ComboBox cmbPIPBorder;
        private System.Windows.Forms.CheckBox chkPIPSelArea;
        private System.Windows.Forms.Label lblPIPSelTime;
        private System.Windows.Forms.TextBox txtPIPSelTime;
        private System.Windows.Forms.GroupBox grpRP;
        private System.Windows.Forms.Label lblRPSize;
        private System.Windows.Forms.TextBox txtRPSize;
        private System.Windows.Forms.Label lblRPESize;
        private System.Windows.Forms.TextBox txtRPESize;
        private System.Windows.Forms.Label lblRPBorder;
        private System.Windows.Forms.TextBox txtRPBorder;
        private System.Windows.Forms.Label lblRPBAngle;
        private System.Windows.Forms.TextBox txtRPBAngle;
        private System.Windows.Forms.Label lblRPEAngle;
        private System.Windows.Forms.TextBox txtRPEAngle;
        private System.Windows.Forms.CheckBox chkRPBW;
        private System.Windows.Forms.CheckBox chkRPBlur;
        private System.Windows.Forms.GroupBox grpMultiPIP;
        private System.Windows.Forms.Label lblMPLayout;
        private System.Windows.Forms.ComboBox cmbMPLayout;
        private System.Windows.Forms.GroupBox grpNewsTwirl;
        private System.Windows.Forms.Label lblNTBegSize;
        private System.Windows.Forms.TextBox txtNTBegSize;
        private System.Windows.Forms.Label lblNTEndSize;
        private System.Windows.Forms.TextBox txtNTEndSize;
        private System.Windows.Forms.Label lblNTSpins;
        private System.Windows.Forms.TextBox txtNTSpins;
        private System.Windows.Forms.Label lblNTNoSpin;
        private System.Windows.Forms.TextBox txtNTNoSpin;
        private System.Windows.Forms.GroupBox grpTilt;
        private System.Windows.Forms.Label lblTiltAngle;
        private System.Windows.Forms.TextBox txtTiltAngle;

        #endregion

        /// <summary>
        /// The using block ends the undo block whether DoPIP returns or throws, so the change
        /// undoes as one step named Picture-in-Picture. If DoPIP throws, FocusToVegas is not
        /// reached.
        /// </summary>
        private void btnPIP_Click(object sender, EventArgs e)
        {
            // A new PipTwirl is made on each click, bound to the Vegas object that Excal.OnLoad
            // stored in SharedVars.
            PipTwirl pt = new PipTwirl(SharedVars.Vegas);

            using (new UndoBlock("Picture-in-Picture"))
            {
                // The text fields go unparsed to DoPIP. The location index follows item order,
                // from Top Left at 0 to Center at 4.
                pt.DoPIP(txtPIPSize.Text, cmbPIPLoc.SelectedIndex, cmbPIPBorder.SelectedIndex, chkPIPSelArea.Checked, txtPIPSelTime.Text);
            }

            new Common(SharedVars.Vegas).FocusToVegas();
        }

        private void btnRP_Click(object sender, EventArgs e)
        {
            PipTwirl pt = new PipTwirl(SharedVars.Vegas);

            using (new UndoBlock("RP"))
            {
                // Argument order is begin size, end size, border, begin angle and end angle, then
                // the black and white and blur flags.
                pt.RP(txtRPSize.Text, txtRPESize.Text, txtRPBorder.Text, txtRPBAngle.Text, txtRPEAngle.Text, chkRPBW.Checked, chkRPBlur.Checked);
            }

            new Common(SharedVars.Vegas).FocusToVegas();
        }

        private void btnMultiPIP_Click(object sender, EventArgs e)
        {
            PipTwirl pt = new PipTwirl(SharedVars.Vegas);

            using (new UndoBlock("3-up PIP"))
            {
                // The layout is passed as its list position, 0 to 2 in item order.
                pt.MultiPIP(cmbMPLayout.SelectedIndex);
            }

            new Common(SharedVars.Vegas).FocusToVegas();
        }

        private void btnNewsTwirl_Click(object sender, EventArgs e)
        {
            PipTwirl pt = new PipTwirl(SharedVars.Vegas);

            using (new UndoBlock("News Twirl"))
            {
                // Passes begin size, end size, spin count and still part, all as typed.
                pt.NewsTwirl(txtNTBegSize.Text, txtNTEndSize.Text, txtNTSpins.Text, txtNTNoSpin.Text);
            }

            new Common(SharedVars.Vegas).FocusToVegas();
        }

        private void btnTilt_Click(object sender, EventArgs e)
        {
            PipTwirl pt = new PipTwirl(SharedVars.Vegas);

            using (new UndoBlock("Tilt"))
            {
                pt.Tilt(txtTiltAngle.Text);
            }

            new Common(SharedVars.Vegas).FocusToVegas();
        }

        /// <summary>
        /// All five radio buttons share this container, so CheckedChanged fires for both the newly
        /// checked and the unchecked button. The Checked test lets only the new choice call
        /// ShowParms.
        /// </summary>
        private void rbPIP_CheckedChanged(object sender, EventArgs e)
        {
            if (rbPIP.Checked)
            {
                ShowParms("grpPIP");
            }
        }

        private void rbRP_CheckedChanged(object sender, EventArgs e)
        {
            if (rbRP.Checked)
            {
                ShowParms("grpRP");
            }
        }

        private void rbMultiPIP_CheckedChanged(object sender, EventArgs e)
        {
            if (rbMultiPIP.Checked)
            {
                ShowParms("grpMultiPIP");
            }
        }

        private void rbNewsTwirl_CheckedChanged(object sender, EventArgs e)
        {
            if (rbNewsTwirl.Checked)
            {
                ShowParms("grpNewsTwirl");
            }
        }

        private void rbTilt_CheckedChanged(object sender, EventArgs e)
        {
            if (rbTilt.Checked)
            {
                ShowParms("grpTilt");
            }
        }
    }
}
