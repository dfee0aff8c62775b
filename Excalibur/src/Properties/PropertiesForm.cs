/*
 * Lets the user choose property values for video or audio events in Vegas and remembers those
 * choices between runs. The constructor builds the controls, then RecallDefaults loads saved
 * values from the XML config at SharedVars.ScriptFile and calls ShowParms to show the last-used
 * group. The radio buttons switch which group is visible, and every switch writes that choice to
 * the config. The two Set buttons pass the current control values to the Properties class inside
 * an UndoBlock, while Save Defaults writes back only the values of the group that is showing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ScriptPortal.Vegas;

namespace Excalibur.Properties
{
    /// <summary>
    /// Panel with two groups of controls placed side by side; only one group is visible at a time,
    /// and ShowParms moves it to position (220, 40).
    /// </summary>
    public class PropertiesForm : System.Windows.Forms.UserControl
    {
        #region Windows Form Designer generated code

        public PropertiesForm()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Must run after InitializeComponent, because it assigns to the controls that
            // InitializeComponent creates; before that the fields are still null.
            RecallDefaults();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns toolTip1, so disposing it also releases the tooltip.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each key is read with a fallback text as the third argument, such as "False" for VMute
        /// or "True" for VLoop. A stored value that Convert.ToBoolean or Convert.ToInt32 cannot
        /// parse makes them throw, and an integer outside a combo's item range makes SelectedIndex
        /// throw.
        /// </summary>
        private void RecallDefaults()
        {
            Common common = new Common(SharedVars.Vegas);
            Config config = new Config();
            config.cfgFile = SharedVars.ScriptFile;
            // Each key completes this prefix, for example to //properties//add[@key='VMute'].
            string configItem = "//properties//add[@key=";

            // Runs before the values load, with checkbutton true so the matching radio button gets
            // checked. Checking a radio button can raise its CheckedChanged handler, which calls
            // ShowParms again.
            ShowParms(SharedVars.Properties, true);

            chkVMute.Checked = Convert.ToBoolean(common.ReadParam(config, configItem + "'VMute']","False"));

            chkVLock.Checked = Convert.ToBoolean(common.ReadParam(config, configItem + "'VLock']","False"));

            chkVLoop.Checked = Convert.ToBoolean(common.ReadParam(config, configItem + "'VLoop']","True"));

            chkVAspect.Checked = Convert.ToBoolean(common.ReadParam(config, configItem + "'VAspect']","True"));

            chkVInterlace.Checked = Convert.ToBoolean(common.ReadParam(config, configItem + "'VInterlace']","True"));

            // The numeric boxes are filled from the saved text, with the fallback "1.00".
            numVpbRate.Text =common.ReadParam(config, configItem + "'VPBRate']","1.00");

            numVUnderSample.Text = common.ReadParam(config, configItem + "'VUnderSample']","1.00");

            // A fallback of "0" selects the first item, which here is "None".
            cmbAlpha.SelectedIndex = Convert.ToInt32(common.ReadParam(config, configItem + "'VAlphaType']", "0"));

            chkAlpha.Checked = Convert.ToBoolean(common.ReadParam(config, configItem + "'VAlpha']","False"));

            chkUSRate.Checked = Convert.ToBoolean(common.ReadParam(config, configItem + "'VUS']","False"));

            chkPBRate.Checked = Convert.ToBoolean(common.ReadParam(config, configItem + "'VPB']","False"));

            chkVResample.Checked = Convert.ToBoolean(common.ReadParam(config, configItem + "'VR']","False"));

            cmbResample.SelectedIndex = Convert.ToInt32(common.ReadParam(config, configItem + "'VResample']","0"));

            chkFieldOrder.Checked = Convert.ToBoolean(common.ReadParam(config, configItem + "'VF']","False"));

            cmbFieldOrder.SelectedIndex = Convert.ToInt32(common.ReadParam(config, configItem + "'VFieldOrder']", "0"));

            chkPA.Checked = Convert.ToBoolean(common.ReadParam(config, configItem + "'VPA']", "False"));

            cmbPixelAspect.SelectedIndex = Convert.ToInt32(common.ReadParam(config, configItem + "'VPixelAspect']", "0"));

            // Audio

            chkAMute.Checked = Convert.ToBoolean(common.ReadParam(config, configItem + "'AMute']", "False"));

            chkALock.Checked = Convert.ToBoolean(common.ReadParam(config, configItem + "'ALock']","False"));

            chkALoop.Checked = Convert.ToBoolean(common.ReadParam(config, configItem + "'ALoop']","True"));

            chkAInvert.Checked = Convert.ToBoolean(common.ReadParam(config, configItem + "'AInvert']","False"));

            chkANormal.Checked = Convert.ToBoolean(common.ReadParam(config, configItem + "'ANormal']","False"));
        }

        /// <summary>
        /// Only the checked radio's group is written, so the saved values of the hidden group stay
        /// as they were. Booleans are stored as "True" or "False" from ToString, which
        /// Convert.ToBoolean reads back in RecallDefaults.
        /// </summary>
        private void SaveDefaults()
        {
            Config config = new Config();
            config.cfgFile = SharedVars.ScriptFile;
            string configItem = "//properties//add[@key=";

            if (rbVideo.Checked)
            {
                config.SetValue(configItem + "'VMute']", chkVMute.Checked.ToString());
                config.SetValue(configItem + "'VLock']", chkVLock.Checked.ToString());
                config.SetValue(configItem + "'VLoop']", chkVLoop.Checked.ToString());
                config.SetValue(configItem + "'VAspect']", chkVAspect.Checked.ToString());
                config.SetValue(configItem + "'VInterlace']", chkVInterlace.Checked.ToString());
                // Saves the box's shown text, for example "1.000" with the three decimal places
                // the box displays.
                config.SetValue(configItem + "'VPBRate']", numVpbRate.Text);
                config.SetValue(configItem + "'VUnderSample']", numVUnderSample.Text);
                config.SetValue(configItem + "'VAlphaType']", cmbAlpha.SelectedIndex.ToString());
                config.SetValue(configItem + "'VPB']", chkPBRate.Checked .ToString());
                config.SetValue(configItem + "'VUS']", chkUSRate.Checked.ToString());
                config.SetValue(configItem + "'VAlpha']", chkAlpha.Checked.ToString());
                config.SetValue(configItem + "'VR']", chkVResample.Checked.ToString());
                config.SetValue(configItem + "'VResample']", cmbResample.SelectedIndex.ToString());
                config.SetValue(configItem + "'VF']", chkFieldOrder.Checked.ToString());
                config.SetValue(configItem + "'VFieldOrder']", cmbFieldOrder.SelectedIndex.ToString());
                config.SetValue(configItem + "'VPA']", chkPA.Checked.ToString());
                config.SetValue(configItem + "'VPixelAspect']", cmbPixelAspect.SelectedIndex.ToString());
            }

            if (rbAudio.Checked)
            {
                config.SetValue(configItem + "'AMute']", chkAMute.Checked.ToString());
                config.SetValue(configItem + "'ALock']", chkALock.Checked.ToString());
                config.SetValue(configItem + "'ALoop']", chkALoop.Checked.ToString());
                config.SetValue(configItem + "'AInvert']", chkAInvert.Checked.ToString());
                config.SetValue(configItem + "'ANormal']", chkANormal.Checked.ToString());
            }
        }

        /// <summary>
        /// parmlist selects a group by its control name, and any value other than the two names
        /// falls to the video group. Both groups are hidden first, so only one is ever shown.
        /// </summary>
        private void ShowParms(string parmlist, bool checkbutton)
        {
            SharedVars.Properties = parmlist;

            grpVideo.Visible = false;
            grpAudio.Visible = false;

            switch (parmlist)
            {
                case "grpVideo":
                    // The radio handlers pass false, because they run after the radio has already
                    // changed.
                    if (checkbutton)
                    {
                        rbVideo.Checked = true;
                    }
                    grpVideo.Visible = true;
                    grpVideo.Top = 40;
                    grpVideo.Left = 220;
                    break;
                case "grpAudio":
                    if (checkbutton)
                    {
                        rbAudio.Checked = true;
                    }
                    grpAudio.Visible = true;
                    grpAudio.Top = 40;
                    grpAudio.Left = 220;
                    break;
                default:
                    rbVideo.Checked = true;
                    grpVideo.Visible = true;
                    grpVideo.Top = 40;
                    grpVideo.Left = 220;
                    break;
            }

            // Written to appSettings on every call, so the group shown last is the one
            // RecallDefaults restores next time.
            Config config = new Config();
            config.cfgFile = SharedVars.ScriptFile;
            string configItem = "//appSettings//add[@key=";
            config.SetValue(configItem + "'Properties']", SharedVars.Properties);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpVideo = new System.Windows.Forms.GroupBox();
            this.cmbPixelAspect = new System.Windows.Forms.ComboBox();
            this.chkPA = new System.Windows.Forms.CheckBox();
            this.cmbFieldOrder = new System.Windows.Forms.ComboBox();
            this.chkFieldOrder = new System.Windows.Forms.CheckBox();
            this.cmbResample = new System.Windows.Forms.ComboBox();
            this.chkVResample = new System.Windows.Forms.CheckBox();
            this.cmbAlpha = new System.Windows.Forms.ComboBox();
            this.chkAlpha = new System.Windows.Forms.CheckBox();
            this.chkUSRate = new System.Windows.Forms.CheckBox();
            this.chkPBRate = new System.Windows.Forms.CheckBox();
            this.numVUnderSample = new System.Windows.Forms.NumericUpDown();
            this.numVpbRate = new System.Windows.Forms.NumericUpDown();
            this.chkVInterlace = new System.Windows.Forms.CheckBox();
            this.chkVAspect = new System.Windows.Forms.CheckBox();
            this.chkVLoop = new System.Windows.Forms.CheckBox();
            this.chkVLock = new System.Windows.Forms.CheckBox();
            this.chkVMute = new System.Windows.Forms.CheckBox();
            this.btnVideo = new System.Windows.Forms.Button();
            this.grpAudio = new System.Windows.Forms.GroupBox();
            this.chkANormal = new System.Windows.Forms.CheckBox();
            this.chkAInvert = new System.Windows.Forms.CheckBox();
            this.chkALoop = new System.Windows.Forms.CheckBox();
            this.chkALock = new System.Windows.Forms.CheckBox();
            this.chkAMute = new System.Windows.Forms.CheckBox();
            this.btnAudio = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.rbVideo = new System.Windows.Forms.RadioButton();
            this.rbAudio = new System.Windows.Forms.RadioButton();
            this.btnSaveDefaults = new System.Windows.Forms.Button();
            this.grpVideo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numVUnderSample)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numVpbRate)).BeginInit();
            this.grpAudio.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpVideo
            // 
            this.grpVideo.AutoSize = true;
            this.grpVideo.Controls.Add(this.cmbPixelAspect);
            this.grpVideo.Controls.Add(this.chkPA);
            this.grpVideo.Controls.Add(this.cmbFieldOrder);
            this.grpVideo.Controls.Add(this.chkFieldOrder);
            this.grpVideo.Controls.Add(this.cmbResample);
            this.grpVideo.Controls.Add(this.chkVResample);
            this.grpVideo.Controls.Add(this.cmbAlpha);
            this.grpVideo.Controls.Add(this.chkAlpha);
            this.grpVideo.Controls.Add(this.chkUSRate);
            this.grpVideo.Controls.Add(this.chkPBRate);
            this.grpVideo.Controls.Add(this.numVUnderSample);
            this.grpVideo.Controls.Add(this.numVpbRate);
            this.grpVideo.Controls.Add(this.chkVInterlace);
            this.grpVideo.Controls.Add(this.chkVAspect);
            this.grpVideo.Controls.Add(this.chkVLoop);
            this.grpVideo.Controls.Add(this.chkVLock);
            this.grpVideo.Controls.Add(this.chkVMute);
            this.grpVideo.Location = new System.Drawing.Point(442, 172);
            this.grpVideo.Name = "grpVideo";
            this.grpVideo.Size = new System.Drawing.Size(374, 363);
            this.grpVideo.TabIndex = 3;
            this.grpVideo.TabStop = false;
            // 
            // cmbPixelAspect
            // 
            this.cmbPixelAspect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPixelAspect.Items.AddRange(new object[] {
            "1.0000",
            "0.9091",
            "1.2121",
            "1.0926",
            "1.4568",
            "0.9132",
            "1.0921",
            "1.3333"});
            this.cmbPixelAspect.Location = new System.Drawing.Point(168, 323);
            this.cmbPixelAspect.Name = "cmbPixelAspect";
            this.cmbPixelAspect.Size = new System.Drawing.Size(192, 21);
            this.cmbPixelAspect.TabIndex = 17;
            // 
            // chkPA
            // 
            this.chkPA.AutoSize = true;
            this.chkPA.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkPA.Location = new System.Drawing.Point(8, 323);
            this.chkPA.Name = "chkPA";
            this.chkPA.Size = new System.Drawing.Size(118, 18);
            this.chkPA.TabIndex = 16;
            this.chkPA.Text = "Pixel Aspect Ratio";
            // 
            // cmbFieldOrder
            // 
            this.cmbFieldOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFieldOrder.Items.AddRange(new object[] {
            "Lower Field First",
            "Upper Field First",
            "Progressive Scan",
            "Unknown"});
            this.cmbFieldOrder.Location = new System.Drawing.Point(168, 287);
            this.cmbFieldOrder.Name = "cmbFieldOrder";
            this.cmbFieldOrder.Size = new System.Drawing.Size(192, 21);
            this.cmbFieldOrder.TabIndex = 15;
            // 
            // chkFieldOrder
            // 
            this.chkFieldOrder.AutoSize = true;
            this.chkFieldOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkFieldOrder.Location = new System.Drawing.Point(8, 291);
            this.chkFieldOrder.Name = "chkFieldOrder";
            this.chkFieldOrder.Size = new System.Drawing.Size(83, 18);
            this.chkFieldOrder.TabIndex = 14;
            this.chkFieldOrder.Text = "Field Order";
            // 
            // cmbResample
            // 
            this.cmbResample.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbResample.Items.AddRange(new object[] {
            "Smart Resample",
            "Force Resample",
            "Disable Resample"});
            this.cmbResample.Location = new System.Drawing.Point(168, 255);
            this.cmbResample.Name = "cmbResample";
            this.cmbResample.Size = new System.Drawing.Size(192, 21);
            this.cmbResample.TabIndex = 13;
            // 
            // chkVResample
            // 
            this.chkVResample.AutoSize = true;
            this.chkVResample.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkVResample.Location = new System.Drawing.Point(8, 259);
            this.chkVResample.Name = "chkVResample";
            this.chkVResample.Size = new System.Drawing.Size(128, 18);
            this.chkVResample.TabIndex = 12;
            this.chkVResample.Text = "Set Resample Mode";
            // 
            // cmbAlpha
            // 
            this.cmbAlpha.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAlpha.Items.AddRange(new object[] {
            "None",
            "Straight",
            "Premultiplied",
            "Premultiplied Dirty"});
            this.cmbAlpha.Location = new System.Drawing.Point(168, 223);
            this.cmbAlpha.Name = "cmbAlpha";
            this.cmbAlpha.Size = new System.Drawing.Size(192, 21);
            this.cmbAlpha.TabIndex = 11;
            this.toolTip1.SetToolTip(this.cmbAlpha, "Specify the new Alpha Channel type");
            // 
            // chkAlpha
            // 
            this.chkAlpha.AutoSize = true;
            this.chkAlpha.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkAlpha.Location = new System.Drawing.Point(8, 227);
            this.chkAlpha.Name = "chkAlpha";
            this.chkAlpha.Size = new System.Drawing.Size(120, 18);
            this.chkAlpha.TabIndex = 10;
            this.chkAlpha.Text = "Set Alpha Channel";
            this.toolTip1.SetToolTip(this.chkAlpha, "Set the Alpha Channel if checked");
            // 
            // chkUSRate
            // 
            this.chkUSRate.AutoSize = true;
            this.chkUSRate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkUSRate.Location = new System.Drawing.Point(8, 195);
            this.chkUSRate.Name = "chkUSRate";
            this.chkUSRate.Size = new System.Drawing.Size(139, 18);
            this.chkUSRate.TabIndex = 8;
            this.chkUSRate.Text = "Set Undersample Rate";
            this.toolTip1.SetToolTip(this.chkUSRate, "Set the Undersample Rate if checked.");
            // 
            // chkPBRate
            // 
            this.chkPBRate.AutoSize = true;
            this.chkPBRate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkPBRate.Location = new System.Drawing.Point(8, 171);
            this.chkPBRate.Name = "chkPBRate";
            this.chkPBRate.Size = new System.Drawing.Size(121, 18);
            this.chkPBRate.TabIndex = 6;
            this.chkPBRate.Text = "Set Playback Rate";
            this.toolTip1.SetToolTip(this.chkPBRate, "Set the Playback rate if checked.");
            // 
            // numVUnderSample
            // 
            this.numVUnderSample.DecimalPlaces = 3;
            this.numVUnderSample.Increment = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.numVUnderSample.Location = new System.Drawing.Point(168, 195);
            this.numVUnderSample.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numVUnderSample.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numVUnderSample.Name = "numVUnderSample";
            this.numVUnderSample.Size = new System.Drawing.Size(88, 20);
            this.numVUnderSample.TabIndex = 9;
            this.numVUnderSample.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numVUnderSample, "Specify the new Undersample Rate.");
            this.numVUnderSample.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numVpbRate
            // 
            this.numVpbRate.DecimalPlaces = 3;
            this.numVpbRate.Increment = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.numVpbRate.Location = new System.Drawing.Point(168, 171);
            this.numVpbRate.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numVpbRate.Minimum = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.numVpbRate.Name = "numVpbRate";
            this.numVpbRate.Size = new System.Drawing.Size(88, 20);
            this.numVpbRate.TabIndex = 7;
            this.numVpbRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numVpbRate, "Specify the new playback rate.");
            this.numVpbRate.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // chkVInterlace
            // 
            this.chkVInterlace.AutoSize = true;
            this.chkVInterlace.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkVInterlace.Location = new System.Drawing.Point(8, 115);
            this.chkVInterlace.Name = "chkVInterlace";
            this.chkVInterlace.Size = new System.Drawing.Size(148, 18);
            this.chkVInterlace.TabIndex = 5;
            this.chkVInterlace.Text = "Reduce Interlace Flicker";
            this.toolTip1.SetToolTip(this.chkVInterlace, "Set Reduce Interlace Flicker for all selected video events.");
            // 
            // chkVAspect
            // 
            this.chkVAspect.AutoSize = true;
            this.chkVAspect.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkVAspect.Location = new System.Drawing.Point(8, 91);
            this.chkVAspect.Name = "chkVAspect";
            this.chkVAspect.Size = new System.Drawing.Size(136, 18);
            this.chkVAspect.TabIndex = 4;
            this.chkVAspect.Text = "Maintain Aspect Ratio";
            this.toolTip1.SetToolTip(this.chkVAspect, "Set Maintain Aspect Ration for all selected video events.");
            // 
            // chkVLoop
            // 
            this.chkVLoop.AutoSize = true;
            this.chkVLoop.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkVLoop.Location = new System.Drawing.Point(8, 67);
            this.chkVLoop.Name = "chkVLoop";
            this.chkVLoop.Size = new System.Drawing.Size(56, 18);
            this.chkVLoop.TabIndex = 3;
            this.chkVLoop.Text = "Loop";
            this.toolTip1.SetToolTip(this.chkVLoop, "Loop all selected video events.");
            // 
            // chkVLock
            // 
            this.chkVLock.AutoSize = true;
            this.chkVLock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkVLock.Location = new System.Drawing.Point(8, 43);
            this.chkVLock.Name = "chkVLock";
            this.chkVLock.Size = new System.Drawing.Size(56, 18);
            this.chkVLock.TabIndex = 2;
            this.chkVLock.Text = "Lock";
            this.toolTip1.SetToolTip(this.chkVLock, "Lock all selected video events.");
            // 
            // chkVMute
            // 
            this.chkVMute.AutoSize = true;
            this.chkVMute.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkVMute.Location = new System.Drawing.Point(8, 19);
            this.chkVMute.Name = "chkVMute";
            this.chkVMute.Size = new System.Drawing.Size(56, 18);
            this.chkVMute.TabIndex = 1;
            this.chkVMute.Text = "Mute";
            this.toolTip1.SetToolTip(this.chkVMute, "Mute all selected video events.");
            // 
            // btnVideo
            // 
            this.btnVideo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnVideo.Location = new System.Drawing.Point(12, 15);
            this.btnVideo.Name = "btnVideo";
            this.btnVideo.Size = new System.Drawing.Size(152, 32);
            this.btnVideo.TabIndex = 18;
            this.btnVideo.Text = "Set Video Properties";
            this.toolTip1.SetToolTip(this.btnVideo, "Set the properties for all selected video events");
            this.btnVideo.Click += new System.EventHandler(this.btnVideo_Click);
            // 
            // grpAudio
            // 
            this.grpAudio.AutoSize = true;
            this.grpAudio.Controls.Add(this.chkANormal);
            this.grpAudio.Controls.Add(this.chkAInvert);
            this.grpAudio.Controls.Add(this.chkALoop);
            this.grpAudio.Controls.Add(this.chkALock);
            this.grpAudio.Controls.Add(this.chkAMute);
            this.grpAudio.Location = new System.Drawing.Point(585, 17);
            this.grpAudio.Name = "grpAudio";
            this.grpAudio.Size = new System.Drawing.Size(231, 150);
            this.grpAudio.TabIndex = 4;
            this.grpAudio.TabStop = false;
            // 
            // chkANormal
            // 
            this.chkANormal.AutoSize = true;
            this.chkANormal.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkANormal.Location = new System.Drawing.Point(6, 113);
            this.chkANormal.Name = "chkANormal";
            this.chkANormal.Size = new System.Drawing.Size(78, 18);
            this.chkANormal.TabIndex = 5;
            this.chkANormal.Text = "Normalize";
            this.toolTip1.SetToolTip(this.chkANormal, "Normalize all selected audio events.");
            // 
            // chkAInvert
            // 
            this.chkAInvert.AutoSize = true;
            this.chkAInvert.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkAInvert.Location = new System.Drawing.Point(6, 91);
            this.chkAInvert.Name = "chkAInvert";
            this.chkAInvert.Size = new System.Drawing.Size(92, 18);
            this.chkAInvert.TabIndex = 4;
            this.chkAInvert.Text = "Invert Phase";
            this.toolTip1.SetToolTip(this.chkAInvert, "Invert the Phase for all selected audio events.");
            // 
            // chkALoop
            // 
            this.chkALoop.AutoSize = true;
            this.chkALoop.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkALoop.Location = new System.Drawing.Point(6, 67);
            this.chkALoop.Name = "chkALoop";
            this.chkALoop.Size = new System.Drawing.Size(56, 18);
            this.chkALoop.TabIndex = 3;
            this.chkALoop.Text = "Loop";
            this.toolTip1.SetToolTip(this.chkALoop, "Loop all selected audio events.");
            // 
            // chkALock
            // 
            this.chkALock.AutoSize = true;
            this.chkALock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkALock.Location = new System.Drawing.Point(6, 43);
            this.chkALock.Name = "chkALock";
            this.chkALock.Size = new System.Drawing.Size(56, 18);
            this.chkALock.TabIndex = 2;
            this.chkALock.Text = "Lock";
            this.toolTip1.SetToolTip(this.chkALock, "Lock all selected audio events.");
            // 
            // chkAMute
            // 
            this.chkAMute.AutoSize = true;
            this.chkAMute.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkAMute.Location = new System.Drawing.Point(6, 19);
            this.chkAMute.Name = "chkAMute";
            this.chkAMute.Size = new System.Drawing.Size(56, 18);
            this.chkAMute.TabIndex = 1;
            this.chkAMute.Text = "Mute";
            this.toolTip1.SetToolTip(this.chkAMute, "Mute all selected audio events.");
            // 
            // btnAudio
            // 
            this.btnAudio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAudio.Location = new System.Drawing.Point(12, 53);
            this.btnAudio.Name = "btnAudio";
            this.btnAudio.Size = new System.Drawing.Size(152, 32);
            this.btnAudio.TabIndex = 6;
            this.btnAudio.Text = "Set Audio Properties";
            this.toolTip1.SetToolTip(this.btnAudio, "Set the properties for all selected audio events");
            this.btnAudio.Click += new System.EventHandler(this.btnAudio_Click);
            // 
            // rbVideo
            // 
            this.rbVideo.AutoSize = true;
            this.rbVideo.Location = new System.Drawing.Point(178, 25);
            this.rbVideo.Name = "rbVideo";
            this.rbVideo.Size = new System.Drawing.Size(14, 13);
            this.rbVideo.TabIndex = 21;
            this.rbVideo.TabStop = true;
            this.rbVideo.UseVisualStyleBackColor = true;
            this.rbVideo.CheckedChanged += new System.EventHandler(this.rbVideo_CheckedChanged);
            // 
            // rbAudio
            // 
            this.rbAudio.AutoSize = true;
            this.rbAudio.Location = new System.Drawing.Point(178, 63);
            this.rbAudio.Name = "rbAudio";
            this.rbAudio.Size = new System.Drawing.Size(14, 13);
            this.rbAudio.TabIndex = 22;
            this.rbAudio.TabStop = true;
            this.rbAudio.UseVisualStyleBackColor = true;
            this.rbAudio.CheckedChanged += new System.EventHandler(this.rbAudio_CheckedChanged);
            // 
            // btnSaveDefaults
            // 
            this.btnSaveDefaults.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSaveDefaults.Location = new System.Drawing.Point(228, 18);
            this.btnSaveDefaults.Name = "btnSaveDefaults";
            this.btnSaveDefaults.Size = new System.Drawing.Size(101, 23);
            this.btnSaveDefaults.TabIndex = 23;
            this.btnSaveDefaults.Text = "Save Defaults";
            this.btnSaveDefaults.UseVisualStyleBackColor = true;
            this.btnSaveDefaults.Click += new System.EventHandler(this.btnSaveDefaults_Click);
            // 
            // PropertiesForm
            // 
            this.AutoSize = true;
            this.Controls.Add(this.btnSaveDefaults);
            this.Controls.Add(this.rbAudio);
            this.Controls.Add(this.rbVideo);
            this.Controls.Add(this.grpAudio);
            this.Controls.Add(this.grpVideo);
            this.Controls.Add(this.btnAudio);
            this.Controls.Add(this.btnVideo);
            this.Name = "PropertiesForm";
            this.Size = new System.Drawing.Size(838, 550);
            this.grpVideo.ResumeLayout(false);
            this.grpVideo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numVUnderSample)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numVpbRate)).EndInit();
            this.grpAudio.ResumeLayout(false);
            this.grpAudio.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox grpVideo;
        private System.Windows.Forms.ComboBox cmbPixelAspect;
        private System.Windows.Forms.CheckBox chkPA;
        private System.Windows.Forms.ComboBox cmbFieldOrder;
        private System.Windows.Forms.CheckBox chkFieldOrder;
        private System.Windows.Forms.ComboBox cmbResample;
        private System.Windows.Forms.CheckBox chkVResample;
        private System.Windows.Forms.ComboBox cmbAlpha;
        private System.Windows.Forms.CheckBox chkAlpha;
        private System.Windows.Forms.CheckBox chkUSRate;
        private System.Windows.Forms.CheckBox chkPBRate;
        /// <summary>
        /// Designer range runs from 0.1 to 1 in steps of 0.25 (the decimal scale 131072 means two
        /// decimal places), with three decimal places shown.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numVUnderSample;
        /// <summary>
        /// Designer range runs from 0.25 to 4 in steps of 0.25, starting at 1.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numVpbRate;
        private System.Windows.Forms.CheckBox chkVInterlace;
        private System.Windows.Forms.CheckBox chkVAspect;
        private System.Windows.Forms.CheckBox chkVLoop;
        private System.Windows.Forms.CheckBox chkVLock;
        private System.Windows.Forms.CheckBox chkVMute;
        private System.Windows.Forms.Button btnVideo;
        private System.Windows.Forms.GroupBox grpAudio;
        private System.Windows.Forms.CheckBox chkANormal;
        private System.Windows.Forms.CheckBox chkAInvert;
        private System.Windows.Forms.CheckBox chkALoop;
        private System.Windows.Forms.CheckBox chkALock;
        private System.Windows.Forms.CheckBox chkAMute;
        private System.Windows.Forms.Button btnAudio;
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// rbVideo and rbAudio share the same parent, so checking one unchecks the other.
        /// </summary>
        private System.Windows.Forms.RadioButton rbVideo;
        private System.Windows.Forms.RadioButton rbAudio;
        private System.Windows.Forms.Button btnSaveDefaults;
        private System.ComponentModel.IContainer components;

        #endregion

        /// <summary>
        /// The using block disposes the UndoBlock as soon as SetAudio returns or throws. Focus is
        /// handed to Vegas only after a normal return.
        /// </summary>
        private void btnAudio_Click(object sender, EventArgs e)
        {
            Properties aProperties = new Properties(SharedVars.Vegas);

            using (new UndoBlock("Set Audio Properties"))
            {
                aProperties.SetAudio(chkAMute.Checked, chkALock.Checked, chkALoop.Checked, chkAInvert.Checked, chkANormal.Checked);
            }

            new Common(SharedVars.Vegas).FocusToVegas();
        }

        private void btnVideo_Click(object sender, EventArgs e)
        {
            Properties aProperties = new Properties(SharedVars.Vegas);

            using (new UndoBlock("Set Video Properties"))
            {
                // The two rates go as box text, for example "1.000". Alpha, resample and field
                // order go as item indexes, so their combo item order must match what SetVideo
                // expects. Pixel aspect goes as the chosen item's text, such as "1.0926".
                aProperties.SetVideo(chkVMute.Checked, chkVLock.Checked, chkVLoop.Checked, chkVAspect.Checked, chkVInterlace.Checked, chkPBRate.Checked, numVpbRate.Text, chkUSRate.Checked, numVUnderSample.Text, chkAlpha.Checked, cmbAlpha.SelectedIndex, chkVResample.Checked, cmbResample.SelectedIndex, chkFieldOrder.Checked, cmbFieldOrder.SelectedIndex, chkPA.Checked, cmbPixelAspect.Text);
            }

            new Common(SharedVars.Vegas).FocusToVegas();
        }

        /// <summary>
        /// CheckedChanged fires when rbVideo is checked and also when it is unchecked.
        /// </summary>
        private void rbVideo_CheckedChanged(object sender, EventArgs e)
        {
            ShowParms( "grpVideo", false);
        }

        private void rbAudio_CheckedChanged(object sender, EventArgs e)
        {
            // Uses the same flow as rbVideo_CheckedChanged: this also runs on uncheck and saves
            // the shown group each time.
            ShowParms( "grpAudio", false);
        }

        private void btnSaveDefaults_Click(object sender, EventArgs e)
        {
            // Saves only the group that is currently selected, as chosen by the radio buttons.
            SaveDefaults();
        }
    }
}
