namespace Excalibur.VidEff
{
  partial class VidEffForm
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.GroupBox grpApplyEffects;
    private System.Windows.Forms.Button btnRemove;
    private System.Windows.Forms.Button btnAdd;
    private System.Windows.Forms.ListBox cmbVidEff;
    private System.Windows.Forms.RadioButton radRemove;
    private System.Windows.Forms.RadioButton radAdd;
    private System.Windows.Forms.CheckBox chkAETracks;
    private System.Windows.Forms.ListBox cmbAEEffect;
    private System.Windows.Forms.CheckBox chkAESame;
    private System.Windows.Forms.Button btnApplyEffects;
    private System.Windows.Forms.GroupBox grpStutter;
    private System.Windows.Forms.TextBox txtsvShift;
    private System.Windows.Forms.NumericUpDown numsvOpacTop;
    private System.Windows.Forms.Label label15;
    private System.Windows.Forms.NumericUpDown numsvOpacMid;
    private System.Windows.Forms.Label label14;
    private System.Windows.Forms.Label label13;
    private System.Windows.Forms.Button btnStutter;
    private System.Windows.Forms.GroupBox grpStrobe;
    private System.Windows.Forms.CheckBox chkdelOFF;
    private System.Windows.Forms.CheckBox chkstartON;
    private System.Windows.Forms.TextBox txttimeOFF;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox txttimeON;
    private System.Windows.Forms.Label label29;
    private System.Windows.Forms.Button btnStrobe;
    private System.Windows.Forms.ToolTip toolTip1;
    private string MyEffect = "";
    
    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VidEffForm));
      this.grpApplyEffects = new System.Windows.Forms.GroupBox();
      this.btnRemove = new System.Windows.Forms.Button();
      this.btnAdd = new System.Windows.Forms.Button();
      this.cmbVidEff = new System.Windows.Forms.ListBox();
      this.radRemove = new System.Windows.Forms.RadioButton();
      this.radAdd = new System.Windows.Forms.RadioButton();
      this.chkAETracks = new System.Windows.Forms.CheckBox();
      this.cmbAEEffect = new System.Windows.Forms.ListBox();
      this.chkAESame = new System.Windows.Forms.CheckBox();
      this.btnApplyEffects = new System.Windows.Forms.Button();
      this.grpStutter = new System.Windows.Forms.GroupBox();
      this.txtsvShift = new System.Windows.Forms.TextBox();
      this.numsvOpacTop = new System.Windows.Forms.NumericUpDown();
      this.label15 = new System.Windows.Forms.Label();
      this.numsvOpacMid = new System.Windows.Forms.NumericUpDown();
      this.label14 = new System.Windows.Forms.Label();
      this.label13 = new System.Windows.Forms.Label();
      this.btnStutter = new System.Windows.Forms.Button();
      this.grpStrobe = new System.Windows.Forms.GroupBox();
      this.chkdelOFF = new System.Windows.Forms.CheckBox();
      this.chkstartON = new System.Windows.Forms.CheckBox();
      this.txttimeOFF = new System.Windows.Forms.TextBox();
      this.label1 = new System.Windows.Forms.Label();
      this.txttimeON = new System.Windows.Forms.TextBox();
      this.label29 = new System.Windows.Forms.Label();
      this.btnStrobe = new System.Windows.Forms.Button();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.rbStutter = new System.Windows.Forms.RadioButton();
      this.rbStrobe = new System.Windows.Forms.RadioButton();
      this.rbApplyEffects = new System.Windows.Forms.RadioButton();
      this.btnSaveDefaults = new System.Windows.Forms.Button();
      this.grpApplyEffects.SuspendLayout();
      this.grpStutter.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numsvOpacTop)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numsvOpacMid)).BeginInit();
      this.grpStrobe.SuspendLayout();
      this.SuspendLayout();
      // 
      // grpApplyEffects
      // 
      this.grpApplyEffects.AutoSize = true;
      this.grpApplyEffects.Controls.Add(this.btnRemove);
      this.grpApplyEffects.Controls.Add(this.btnAdd);
      this.grpApplyEffects.Controls.Add(this.cmbVidEff);
      this.grpApplyEffects.Controls.Add(this.radRemove);
      this.grpApplyEffects.Controls.Add(this.radAdd);
      this.grpApplyEffects.Controls.Add(this.chkAETracks);
      this.grpApplyEffects.Controls.Add(this.cmbAEEffect);
      this.grpApplyEffects.Controls.Add(this.chkAESame);
      this.grpApplyEffects.Location = new System.Drawing.Point(12, 234);
      this.grpApplyEffects.Name = "grpApplyEffects";
      this.grpApplyEffects.Size = new System.Drawing.Size(307, 301);
      this.grpApplyEffects.TabIndex = 8;
      this.grpApplyEffects.TabStop = false;
      // 
      // btnRemove
      // 
      this.btnRemove.AutoSize = true;
      this.btnRemove.Location = new System.Drawing.Point(147, 170);
      this.btnRemove.Name = "btnRemove";
      this.btnRemove.Size = new System.Drawing.Size(57, 24);
      this.btnRemove.TabIndex = 7;
      this.btnRemove.Text = "Remove";
      this.toolTip1.SetToolTip(this.btnRemove, "Remove the selected effects.");
      this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
      // 
      // btnAdd
      // 
      this.btnAdd.AutoSize = true;
      this.btnAdd.Location = new System.Drawing.Point(48, 170);
      this.btnAdd.Name = "btnAdd";
      this.btnAdd.Size = new System.Drawing.Size(56, 24);
      this.btnAdd.TabIndex = 6;
      this.btnAdd.Text = "Add";
      this.toolTip1.SetToolTip(this.btnAdd, "Select the chosen presets.");
      this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
      // 
      // cmbVidEff
      // 
      this.cmbVidEff.Location = new System.Drawing.Point(9, 200);
      this.cmbVidEff.Name = "cmbVidEff";
      this.cmbVidEff.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
      this.cmbVidEff.Size = new System.Drawing.Size(240, 82);
      this.cmbVidEff.TabIndex = 8;
      this.toolTip1.SetToolTip(this.cmbVidEff, "Effect(s) and preset(s) to be applied or removed.");
      // 
      // radRemove
      // 
      this.radRemove.AutoSize = true;
      this.radRemove.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.radRemove.Location = new System.Drawing.Point(79, 16);
      this.radRemove.Name = "radRemove";
      this.radRemove.Size = new System.Drawing.Size(71, 18);
      this.radRemove.TabIndex = 2;
      this.radRemove.Text = "Remove";
      this.toolTip1.SetToolTip(this.radRemove, "Remove the video effect(s) to the selected events or tracks");
      // 
      // radAdd
      // 
      this.radAdd.AutoSize = true;
      this.radAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.radAdd.Location = new System.Drawing.Point(9, 16);
      this.radAdd.Name = "radAdd";
      this.radAdd.Size = new System.Drawing.Size(50, 18);
      this.radAdd.TabIndex = 1;
      this.radAdd.Text = "Add";
      this.toolTip1.SetToolTip(this.radAdd, "Add the video effect(s) to the selected events or tracks");
      // 
      // chkAETracks
      // 
      this.chkAETracks.AutoSize = true;
      this.chkAETracks.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.chkAETracks.Location = new System.Drawing.Point(9, 38);
      this.chkAETracks.Name = "chkAETracks";
      this.chkAETracks.Size = new System.Drawing.Size(65, 18);
      this.chkAETracks.TabIndex = 3;
      this.chkAETracks.Text = "Tracks";
      this.toolTip1.SetToolTip(this.chkAETracks, "If checked, effects will be applied to the selected video TRACKS instead of selec" +
              "ted video EVENTS.");
      // 
      // cmbAEEffect
      // 
      this.cmbAEEffect.Location = new System.Drawing.Point(9, 82);
      this.cmbAEEffect.Name = "cmbAEEffect";
      this.cmbAEEffect.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
      this.cmbAEEffect.Size = new System.Drawing.Size(240, 82);
      this.cmbAEEffect.Sorted = true;
      this.cmbAEEffect.TabIndex = 5;
      this.toolTip1.SetToolTip(this.cmbAEEffect, "Choose the effect(s) and preset(s) to be applied or removed.");
      // 
      // chkAESame
      // 
      this.chkAESame.AutoSize = true;
      this.chkAESame.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.chkAESame.Location = new System.Drawing.Point(9, 60);
      this.chkAESame.Name = "chkAESame";
      this.chkAESame.Size = new System.Drawing.Size(279, 18);
      this.chkAESame.TabIndex = 4;
      this.chkAESame.Text = "Only events part of the same media as the first event";
      this.toolTip1.SetToolTip(this.chkAESame, resources.GetString("chkAESame.ToolTip"));
      // 
      // btnApplyEffects
      // 
      this.btnApplyEffects.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnApplyEffects.Location = new System.Drawing.Point(12, 91);
      this.btnApplyEffects.Name = "btnApplyEffects";
      this.btnApplyEffects.Size = new System.Drawing.Size(152, 32);
      this.btnApplyEffects.TabIndex = 9;
      this.btnApplyEffects.Text = "Apply Effects";
      this.toolTip1.SetToolTip(this.btnApplyEffects, "Apply the specified effect(s) to all selected events or video tracks.");
      this.btnApplyEffects.Click += new System.EventHandler(this.btnApplyEffects_Click);
      // 
      // grpStutter
      // 
      this.grpStutter.AutoSize = true;
      this.grpStutter.Controls.Add(this.txtsvShift);
      this.grpStutter.Controls.Add(this.numsvOpacTop);
      this.grpStutter.Controls.Add(this.label15);
      this.grpStutter.Controls.Add(this.numsvOpacMid);
      this.grpStutter.Controls.Add(this.label14);
      this.grpStutter.Controls.Add(this.label13);
      this.grpStutter.Location = new System.Drawing.Point(587, 420);
      this.grpStutter.Name = "grpStutter";
      this.grpStutter.Size = new System.Drawing.Size(231, 114);
      this.grpStutter.TabIndex = 6;
      this.grpStutter.TabStop = false;
      // 
      // txtsvShift
      // 
      this.txtsvShift.Location = new System.Drawing.Point(125, 16);
      this.txtsvShift.Name = "txtsvShift";
      this.txtsvShift.Size = new System.Drawing.Size(88, 20);
      this.txtsvShift.TabIndex = 1;
      this.txtsvShift.Text = "00:00:00:04";
      this.toolTip1.SetToolTip(this.txtsvShift, "Indicates the number of frames to shift both the middle and top copies creating t" +
              "he time delay effect.");
      // 
      // numsvOpacTop
      // 
      this.numsvOpacTop.Location = new System.Drawing.Point(157, 65);
      this.numsvOpacTop.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numsvOpacTop.Name = "numsvOpacTop";
      this.numsvOpacTop.Size = new System.Drawing.Size(56, 20);
      this.numsvOpacTop.TabIndex = 3;
      this.numsvOpacTop.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.toolTip1.SetToolTip(this.numsvOpacTop, "Indicates the opacity level for the top track.");
      this.numsvOpacTop.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
      // 
      // label15
      // 
      this.label15.AutoSize = true;
      this.label15.Location = new System.Drawing.Point(6, 69);
      this.label15.Name = "label15";
      this.label15.Size = new System.Drawing.Size(107, 13);
      this.label15.TabIndex = 19;
      this.label15.Text = "Opacity of Top Video";
      this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.toolTip1.SetToolTip(this.label15, "Indicates the opacity level for the top track.");
      // 
      // numsvOpacMid
      // 
      this.numsvOpacMid.Location = new System.Drawing.Point(157, 40);
      this.numsvOpacMid.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numsvOpacMid.Name = "numsvOpacMid";
      this.numsvOpacMid.Size = new System.Drawing.Size(56, 20);
      this.numsvOpacMid.TabIndex = 2;
      this.numsvOpacMid.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.toolTip1.SetToolTip(this.numsvOpacMid, "Indicates the opacity level for the middle track.");
      this.numsvOpacMid.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
      // 
      // label14
      // 
      this.label14.AutoSize = true;
      this.label14.Location = new System.Drawing.Point(6, 44);
      this.label14.Name = "label14";
      this.label14.Size = new System.Drawing.Size(119, 13);
      this.label14.TabIndex = 17;
      this.label14.Text = "Opacity of Middle Video";
      this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.toolTip1.SetToolTip(this.label14, "Indicates the opacity level for the middle track.");
      // 
      // label13
      // 
      this.label13.AutoSize = true;
      this.label13.Location = new System.Drawing.Point(6, 20);
      this.label13.Name = "label13";
      this.label13.Size = new System.Drawing.Size(77, 13);
      this.label13.TabIndex = 14;
      this.label13.Text = "Frames to Shift";
      this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.toolTip1.SetToolTip(this.label13, "Indicates the number of frames to shift both the middle and top copies creating t" +
              "he time delay effect.");
      // 
      // btnStutter
      // 
      this.btnStutter.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnStutter.Location = new System.Drawing.Point(12, 15);
      this.btnStutter.Name = "btnStutter";
      this.btnStutter.Size = new System.Drawing.Size(152, 32);
      this.btnStutter.TabIndex = 4;
      this.btnStutter.Text = "Ssstttuttering Video";
      this.toolTip1.SetToolTip(this.btnStutter, "Produce a Time-Delay/Time Phasing effect.");
      this.btnStutter.Click += new System.EventHandler(this.btnStutter_Click);
      // 
      // grpStrobe
      // 
      this.grpStrobe.AutoSize = true;
      this.grpStrobe.Controls.Add(this.chkdelOFF);
      this.grpStrobe.Controls.Add(this.chkstartON);
      this.grpStrobe.Controls.Add(this.txttimeOFF);
      this.grpStrobe.Controls.Add(this.label1);
      this.grpStrobe.Controls.Add(this.txttimeON);
      this.grpStrobe.Controls.Add(this.label29);
      this.grpStrobe.Location = new System.Drawing.Point(338, 419);
      this.grpStrobe.Name = "grpStrobe";
      this.grpStrobe.Size = new System.Drawing.Size(231, 123);
      this.grpStrobe.TabIndex = 7;
      this.grpStrobe.TabStop = false;
      // 
      // chkdelOFF
      // 
      this.chkdelOFF.AutoSize = true;
      this.chkdelOFF.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.chkdelOFF.Location = new System.Drawing.Point(8, 86);
      this.chkdelOFF.Name = "chkdelOFF";
      this.chkdelOFF.Size = new System.Drawing.Size(154, 18);
      this.chkdelOFF.TabIndex = 4;
      this.chkdelOFF.Text = "Delete events turned OFF";
      this.toolTip1.SetToolTip(this.chkdelOFF, "Delete all events that are turned OFF.");
      // 
      // chkstartON
      // 
      this.chkstartON.AutoSize = true;
      this.chkstartON.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.chkstartON.Location = new System.Drawing.Point(8, 64);
      this.chkstartON.Name = "chkstartON";
      this.chkstartON.Size = new System.Drawing.Size(149, 18);
      this.chkstartON.TabIndex = 3;
      this.chkstartON.Text = "Begin with first event ON";
      this.toolTip1.SetToolTip(this.chkstartON, "If checked, begin with the first section turned ON.");
      // 
      // txttimeOFF
      // 
      this.txttimeOFF.Location = new System.Drawing.Point(110, 36);
      this.txttimeOFF.Name = "txttimeOFF";
      this.txttimeOFF.Size = new System.Drawing.Size(88, 20);
      this.txttimeOFF.TabIndex = 2;
      this.toolTip1.SetToolTip(this.txttimeOFF, "Specify the number of frames to be black.");
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(6, 40);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(53, 13);
      this.label1.TabIndex = 24;
      this.label1.Text = "Time OFF";
      this.toolTip1.SetToolTip(this.label1, "Specify the number of frames to be black.");
      // 
      // txttimeON
      // 
      this.txttimeON.Location = new System.Drawing.Point(110, 12);
      this.txttimeON.Name = "txttimeON";
      this.txttimeON.Size = new System.Drawing.Size(88, 20);
      this.txttimeON.TabIndex = 1;
      this.toolTip1.SetToolTip(this.txttimeON, "Specify the number of frames to be normal.");
      // 
      // label29
      // 
      this.label29.AutoSize = true;
      this.label29.Location = new System.Drawing.Point(6, 16);
      this.label29.Name = "label29";
      this.label29.Size = new System.Drawing.Size(49, 13);
      this.label29.TabIndex = 1;
      this.label29.Text = "Time ON";
      this.toolTip1.SetToolTip(this.label29, "Specify the number of frames to be normal.");
      // 
      // btnStrobe
      // 
      this.btnStrobe.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnStrobe.Location = new System.Drawing.Point(12, 53);
      this.btnStrobe.Name = "btnStrobe";
      this.btnStrobe.Size = new System.Drawing.Size(152, 32);
      this.btnStrobe.TabIndex = 5;
      this.btnStrobe.Text = "Strobe Light";
      this.toolTip1.SetToolTip(this.btnStrobe, "Set the angle of all selected events.");
      this.btnStrobe.Click += new System.EventHandler(this.btnStrobe_Click);
      // 
      // rbStutter
      // 
      this.rbStutter.AutoSize = true;
      this.rbStutter.Location = new System.Drawing.Point(178, 25);
      this.rbStutter.Name = "rbStutter";
      this.rbStutter.Size = new System.Drawing.Size(14, 13);
      this.rbStutter.TabIndex = 10;
      this.rbStutter.TabStop = true;
      this.rbStutter.UseVisualStyleBackColor = true;
      this.rbStutter.CheckedChanged += new System.EventHandler(this.rbStutter_CheckedChanged);
      // 
      // rbStrobe
      // 
      this.rbStrobe.AutoSize = true;
      this.rbStrobe.Location = new System.Drawing.Point(178, 63);
      this.rbStrobe.Name = "rbStrobe";
      this.rbStrobe.Size = new System.Drawing.Size(14, 13);
      this.rbStrobe.TabIndex = 11;
      this.rbStrobe.TabStop = true;
      this.rbStrobe.UseVisualStyleBackColor = true;
      this.rbStrobe.CheckedChanged += new System.EventHandler(this.rbStrobe_CheckedChanged);
      // 
      // rbApplyEffects
      // 
      this.rbApplyEffects.AutoSize = true;
      this.rbApplyEffects.Location = new System.Drawing.Point(178, 101);
      this.rbApplyEffects.Name = "rbApplyEffects";
      this.rbApplyEffects.Size = new System.Drawing.Size(14, 13);
      this.rbApplyEffects.TabIndex = 12;
      this.rbApplyEffects.TabStop = true;
      this.rbApplyEffects.UseVisualStyleBackColor = true;
      this.rbApplyEffects.CheckedChanged += new System.EventHandler(this.rbApplyEffects_CheckedChanged);
      // 
      // btnSaveDefaults
      // 
      this.btnSaveDefaults.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnSaveDefaults.Location = new System.Drawing.Point(228, 18);
      this.btnSaveDefaults.Name = "btnSaveDefaults";
      this.btnSaveDefaults.Size = new System.Drawing.Size(101, 23);
      this.btnSaveDefaults.TabIndex = 13;
      this.btnSaveDefaults.Text = "Save Defaults";
      this.btnSaveDefaults.UseVisualStyleBackColor = true;
      this.btnSaveDefaults.Click += new System.EventHandler(this.btnSaveDefaults_Click);
      // 
      // VidEffForm
      // 
      this.AutoSize = true;
      this.Controls.Add(this.btnSaveDefaults);
      this.Controls.Add(this.rbApplyEffects);
      this.Controls.Add(this.rbStrobe);
      this.Controls.Add(this.rbStutter);
      this.Controls.Add(this.grpStutter);
      this.Controls.Add(this.grpStrobe);
      this.Controls.Add(this.grpApplyEffects);
      this.Controls.Add(this.btnApplyEffects);
      this.Controls.Add(this.btnStrobe);
      this.Controls.Add(this.btnStutter);
      this.Name = "VidEffForm";
      this.Size = new System.Drawing.Size(838, 550);
      this.TabIndexChanged += new System.EventHandler(this.VidEffForm_TabIndexChanged);
      this.grpApplyEffects.ResumeLayout(false);
      this.grpApplyEffects.PerformLayout();
      this.grpStutter.ResumeLayout(false);
      this.grpStutter.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numsvOpacTop)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numsvOpacMid)).EndInit();
      this.grpStrobe.ResumeLayout(false);
      this.grpStrobe.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

        #endregion

        private System.Windows.Forms.RadioButton rbStutter;
        private System.Windows.Forms.RadioButton rbStrobe;
        private System.Windows.Forms.RadioButton rbApplyEffects;
        private System.Windows.Forms.Button btnSaveDefaults;
  }
}
