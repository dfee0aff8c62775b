/*
 * A panel of repair buttons for Vegas, where each button runs one RepairTools operation inside a
 * named UndoBlock and then returns focus to Vegas. Three radio buttons choose which of three
 * option groups is shown. ShowParms hides all three groups, shows the chosen one at a fixed spot,
 * stores the choice in SharedVars.RepairMaint and writes it to the appSettings section of the
 * script's config file. Saved option values live under "repair" keys in the same file. Whenever
 * TabIndex changes, the panel reloads them and may run a tool named by its Tag.
 */
using System;
using System.Windows.Forms;
using ScriptPortal.Vegas;
namespace Excalibur.RepairMaint
{
    public class RepairMaintForm : UserControl
    {
        private GroupBox grpSmooth;
        private Label label2;
        private NumericUpDown txtSmooth;
        private Button btnSmooth;
        private GroupBox grpUnused;
        private CheckBox chkFBin;
        private CheckBox chkFTrack;
        private Button btnUnused;
        private ToolTip toolTip1;
        private Button btnRemTrans;
        private Button btnReg;
        private Button btnStitch;
        private Button btnOrphan;
        private Button btnAlignAV;
        private Button btnRPC;
        private Button btnRAE;
        private GroupBox grpFrameFix;
        private RadioButton RFNext;
        private RadioButton RFPrev;
        private Button btnFrameFix;
        private RadioButton rbFrameFix;
        private RadioButton rbUnused;
        private RadioButton rbSmooth;
        private Button btnSaveDefaults;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public RepairMaintForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Restores the last shown group first, then reads each saved option, falling back to the
        /// literal default when a key is missing. Convert.ToBoolean throws on any stored text other
        /// than true or false.
        /// </summary>
        private void RecallDefaults()
        {
            Common CC = new Common(SharedVars.Vegas);
            Config config = new Config();
            config.cfgFile = SharedVars.ScriptFile;
            string strOption = "//repair//add[@key=";
            ShowParms(SharedVars.RepairMaint,true);
            RFPrev.Checked = System.Convert.ToBoolean(CC.ReadParam(config, strOption + "'RFPrev']","True"));
            RFNext.Checked = System.Convert.ToBoolean(CC.ReadParam(config, strOption + "'RFNext']","False"));
            chkFTrack.Checked = System.Convert.ToBoolean(CC.ReadParam(config, strOption + "'FTrack']","True"));
            chkFBin.Checked = System.Convert.ToBoolean(CC.ReadParam(config, strOption + "'FBin']","False"));
            // The control's range is 0 to 1 with three decimals, and NumericUpDown throws if the
            // stored value falls outside that range.
            txtSmooth.Value = System.Convert.ToDecimal(CC.ReadParam(config, strOption + "'txtSmooth']", "0"));
        }
        /// <summary>
        /// Writes only the options of the group whose radio button is checked, so values in the
        /// other groups stay as last saved.
        /// </summary>
        private void SaveDefaults()
        {
             Config config = new Config();
            config.cfgFile = SharedVars.ScriptFile;
            string strOption = "//repair//add[@key=";
            if (rbFrameFix.Checked == true)
            {
                config.SetValue(strOption + "'RFPrev']", RFPrev.Checked.ToString());
                config.SetValue(strOption + "'RFNext']", RFNext.Checked.ToString());
            }
            if (rbUnused.Checked == true)
            {
                config.SetValue(strOption + "'FTrack']", chkFTrack.Checked.ToString());
                config.SetValue(strOption + "'FBin']", chkFBin.Checked.ToString());
            }
            if (rbSmooth.Checked == true)
            {
                config.SetValue(strOption + "'txtSmooth']", txtSmooth.Value.ToString());
            }
        }
        /// <summary>
        /// checkbutton is true only when called from RecallDefaults; the radio handlers pass false
        /// because their button is already set.
        /// </summary>
        private void ShowParms(string parmlist, bool checkbutton)
        {
            SharedVars.RepairMaint = parmlist;
            grpFrameFix.Visible = false;
            grpUnused.Visible = false;
            grpSmooth.Visible = false;
            switch (parmlist)
            {
                case "grpFrameFix":
                    // Setting Checked raises CheckedChanged when the value actually changes, so
                    // ShowParms is re-entered with false before this call finishes.
                    if (checkbutton == true)
                    {
                        rbFrameFix.Checked = true;
                    }
                    grpFrameFix.Visible = true;
                    grpFrameFix.Top = 40;
                    grpFrameFix.Left = 220;
                    break;
                case "grpUnused":
                    if (checkbutton == true)
                    {
                        rbUnused.Checked = true;
                    }
                    grpUnused.Visible = true;
                    grpUnused.Top = 40;
                    grpUnused.Left = 220;
                    break;
                case "grpSmooth":
                    if (checkbutton == true)
                    {
                        rbSmooth.Checked = true;
                    }
                    grpSmooth.Visible = true;
                    grpSmooth.Top = 40;
                    grpSmooth.Left = 220;
                    break;
                // An empty or unknown name falls back to the frame-fix group. If checking
                // rbFrameFix changes it, the nested ShowParms call sets SharedVars.RepairMaint to
                // "grpFrameFix", and that value, not the unknown name, is what gets written below.
                default:
                    rbFrameFix.Checked = true;
                    grpFrameFix.Visible = true;
                    grpFrameFix.Top = 40;
                    grpFrameFix.Left = 220;
                    break;

            }
            // Written on every call, including nested ones, so the last group shown is what
            // RecallDefaults restores next time.
            Config config = new Config();
            config.cfgFile = SharedVars.ScriptFile;
            string strOption = "//appSettings//add[@key=";
            config.SetValue(strOption + "'RepairMaint']", SharedVars.RepairMaint);
        }
        #region Component Designer generated code
        /// <summary>
        /// The three option groups are placed at designer coordinates here, but ShowParms moves
        /// whichever group is visible to a fixed position.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpSmooth = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSmooth = new System.Windows.Forms.NumericUpDown();
            this.btnSmooth = new System.Windows.Forms.Button();
            this.grpUnused = new System.Windows.Forms.GroupBox();
            this.chkFBin = new System.Windows.Forms.CheckBox();
            this.chkFTrack = new System.Windows.Forms.CheckBox();
            this.btnUnused = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnReg = new System.Windows.Forms.Button();
            this.btnStitch = new System.Windows.Forms.Button();
            this.btnOrphan = new System.Windows.Forms.Button();
            this.btnAlignAV = new System.Windows.Forms.Button();
            this.btnRPC = new System.Windows.Forms.Button();
            this.btnRAE = new System.Windows.Forms.Button();
            this.RFNext = new System.Windows.Forms.RadioButton();
            this.RFPrev = new System.Windows.Forms.RadioButton();
            this.btnFrameFix = new System.Windows.Forms.Button();
            this.btnRemTrans = new System.Windows.Forms.Button();
            this.grpFrameFix = new System.Windows.Forms.GroupBox();
            this.rbFrameFix = new System.Windows.Forms.RadioButton();
            this.rbUnused = new System.Windows.Forms.RadioButton();
            this.rbSmooth = new System.Windows.Forms.RadioButton();
            this.btnSaveDefaults = new System.Windows.Forms.Button();
            this.grpSmooth.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSmooth)).BeginInit();
            this.grpUnused.SuspendLayout();
            this.grpFrameFix.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpSmooth
            // 
            this.grpSmooth.AutoSize = true;
            this.grpSmooth.Controls.Add(this.label2);
            this.grpSmooth.Controls.Add(this.txtSmooth);
            this.grpSmooth.Location = new System.Drawing.Point(303, 459);
            this.grpSmooth.Name = "grpSmooth";
            this.grpSmooth.Size = new System.Drawing.Size(232, 56);
            this.grpSmooth.TabIndex = 8;
            this.grpSmooth.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(126, 13);
            this.label2.TabIndex = 13;
            this.label2.Text = "New Smoothness Setting";
            this.toolTip1.SetToolTip(this.label2, "Pick the Smoothness value for all keyframes.");
            // 
            // txtSmooth
            // 
            this.txtSmooth.DecimalPlaces = 3;
            this.txtSmooth.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.txtSmooth.Location = new System.Drawing.Point(150, 12);
            this.txtSmooth.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtSmooth.Name = "txtSmooth";
            this.txtSmooth.Size = new System.Drawing.Size(64, 20);
            this.txtSmooth.TabIndex = 0;
            this.txtSmooth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btnSmooth
            // 
            this.btnSmooth.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSmooth.Location = new System.Drawing.Point(12, 91);
            this.btnSmooth.Name = "btnSmooth";
            this.btnSmooth.Size = new System.Drawing.Size(152, 32);
            this.btnSmooth.TabIndex = 1;
            this.btnSmooth.Text = "Keyframe Smoothness";
            this.toolTip1.SetToolTip(this.btnSmooth, "Set the \"Smoothness\" setting for all keyframes on all selected events.");
            this.btnSmooth.Click += new System.EventHandler(this.btnSmooth_Click);
            // 
            // grpUnused
            // 
            this.grpUnused.AutoSize = true;
            this.grpUnused.Controls.Add(this.chkFBin);
            this.grpUnused.Controls.Add(this.chkFTrack);
            this.grpUnused.Location = new System.Drawing.Point(303, 366);
            this.grpUnused.Name = "grpUnused";
            this.grpUnused.Size = new System.Drawing.Size(232, 78);
            this.grpUnused.TabIndex = 7;
            this.grpUnused.TabStop = false;
            // 
            // chkFBin
            // 
            this.chkFBin.AutoSize = true;
            this.chkFBin.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkFBin.Location = new System.Drawing.Point(6, 41);
            this.chkFBin.Name = "chkFBin";
            this.chkFBin.Size = new System.Drawing.Size(185, 18);
            this.chkFBin.TabIndex = 1;
            this.chkFBin.Text = "Place Unused in New Media Bin";
            // 
            // chkFTrack
            // 
            this.chkFTrack.AutoSize = true;
            this.chkFTrack.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkFTrack.Location = new System.Drawing.Point(6, 19);
            this.chkFTrack.Name = "chkFTrack";
            this.chkFTrack.Size = new System.Drawing.Size(175, 18);
            this.chkFTrack.TabIndex = 0;
            this.chkFTrack.Text = "Place Unused on New Tracks";
            // 
            // btnUnused
            // 
            this.btnUnused.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnUnused.Location = new System.Drawing.Point(12, 53);
            this.btnUnused.Name = "btnUnused";
            this.btnUnused.Size = new System.Drawing.Size(152, 32);
            this.btnUnused.TabIndex = 2;
            this.btnUnused.Text = "Find Unused Media";
            this.toolTip1.SetToolTip(this.btnUnused, "Find all unused items in the media pool and add them to a new track.");
            this.btnUnused.Click += new System.EventHandler(this.btnUnused_Click);
            // 
            // btnReg
            // 
            this.btnReg.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnReg.Location = new System.Drawing.Point(12, 465);
            this.btnReg.Name = "btnReg";
            this.btnReg.Size = new System.Drawing.Size(152, 32);
            this.btnReg.TabIndex = 5;
            this.btnReg.Text = "Regions to Command Markers";
            this.toolTip1.SetToolTip(this.btnReg, "Will copy the sub-title information from Regions into a series of Command Markers" +
                    " in preparation for WMV output.");
            this.btnReg.Visible = false;
            this.btnReg.Click += new System.EventHandler(this.btnReg_Click);
            // 
            // btnStitch
            // 
            this.btnStitch.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnStitch.Location = new System.Drawing.Point(12, 319);
            this.btnStitch.Name = "btnStitch";
            this.btnStitch.Size = new System.Drawing.Size(152, 32);
            this.btnStitch.TabIndex = 6;
            this.btnStitch.Text = "Stitch Failed Net Render";
            this.toolTip1.SetToolTip(this.btnStitch, "Will aid in the assembly of the timeline in the event of a failed network render.");
            this.btnStitch.Click += new System.EventHandler(this.btnStitch_Click);
            // 
            // btnOrphan
            // 
            this.btnOrphan.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOrphan.Location = new System.Drawing.Point(12, 129);
            this.btnOrphan.Name = "btnOrphan";
            this.btnOrphan.Size = new System.Drawing.Size(152, 32);
            this.btnOrphan.TabIndex = 2;
            this.btnOrphan.Text = "Restore Missing A/V";
            this.toolTip1.SetToolTip(this.btnOrphan, "Return the missing audio or video portion of the selected event.");
            this.btnOrphan.Click += new System.EventHandler(this.btnOrphan_Click);
            // 
            // btnAlignAV
            // 
            this.btnAlignAV.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAlignAV.Location = new System.Drawing.Point(12, 281);
            this.btnAlignAV.Name = "btnAlignAV";
            this.btnAlignAV.Size = new System.Drawing.Size(152, 32);
            this.btnAlignAV.TabIndex = 1;
            this.btnAlignAV.Text = "Align Audio/Video";
            this.toolTip1.SetToolTip(this.btnAlignAV, "Realign an audio clip to a video clip.");
            this.btnAlignAV.Click += new System.EventHandler(this.btnAlignAV_Click);
            // 
            // btnRPC
            // 
            this.btnRPC.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRPC.Location = new System.Drawing.Point(12, 167);
            this.btnRPC.Name = "btnRPC";
            this.btnRPC.Size = new System.Drawing.Size(152, 32);
            this.btnRPC.TabIndex = 4;
            this.btnRPC.Text = "Reset Pan/Crop";
            this.toolTip1.SetToolTip(this.btnRPC, "Reset Pan/Crop on all selected events");
            this.btnRPC.Click += new System.EventHandler(this.btnRPC_Click);
            // 
            // btnRAE
            // 
            this.btnRAE.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRAE.Location = new System.Drawing.Point(12, 205);
            this.btnRAE.Name = "btnRAE";
            this.btnRAE.Size = new System.Drawing.Size(152, 32);
            this.btnRAE.TabIndex = 3;
            this.btnRAE.Text = "Remove All Effects";
            this.toolTip1.SetToolTip(this.btnRAE, "Remove all effects that have been applied to the selected events.");
            this.btnRAE.Click += new System.EventHandler(this.btnRAE_Click);
            // 
            // RFNext
            // 
            this.RFNext.AutoSize = true;
            this.RFNext.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.RFNext.Location = new System.Drawing.Point(9, 41);
            this.RFNext.Name = "RFNext";
            this.RFNext.Size = new System.Drawing.Size(107, 18);
            this.RFNext.TabIndex = 2;
            this.RFNext.Text = "Use Next Frame";
            this.toolTip1.SetToolTip(this.RFNext, "Duplicate the frame after the bad frame in place of the bad frame (second frame a" +
                    "fter the cursor)");
            // 
            // RFPrev
            // 
            this.RFPrev.AutoSize = true;
            this.RFPrev.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.RFPrev.Location = new System.Drawing.Point(9, 19);
            this.RFPrev.Name = "RFPrev";
            this.RFPrev.Size = new System.Drawing.Size(126, 18);
            this.RFPrev.TabIndex = 1;
            this.RFPrev.Text = "Use Previous Frame";
            this.toolTip1.SetToolTip(this.RFPrev, "Duplicate the frame before the bad frame in place of the bad frame (frame before " +
                    "the cursor)");
            // 
            // btnFrameFix
            // 
            this.btnFrameFix.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnFrameFix.Location = new System.Drawing.Point(12, 15);
            this.btnFrameFix.Name = "btnFrameFix";
            this.btnFrameFix.Size = new System.Drawing.Size(152, 32);
            this.btnFrameFix.TabIndex = 3;
            this.btnFrameFix.Text = "Hide Bad Frame";
            this.toolTip1.SetToolTip(this.btnFrameFix, "Fix a bad frame by using an adjacent good frame.");
            this.btnFrameFix.Click += new System.EventHandler(this.btnFrameFix_Click);
            // 
            // btnRemTrans
            // 
            this.btnRemTrans.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRemTrans.Location = new System.Drawing.Point(12, 243);
            this.btnRemTrans.Name = "btnRemTrans";
            this.btnRemTrans.Size = new System.Drawing.Size(152, 32);
            this.btnRemTrans.TabIndex = 19;
            this.btnRemTrans.Text = "Remove Transitions";
            this.btnRemTrans.Click += new System.EventHandler(this.btnRemTrans_Click);
            // 
            // grpFrameFix
            // 
            this.grpFrameFix.AutoSize = true;
            this.grpFrameFix.Controls.Add(this.RFNext);
            this.grpFrameFix.Controls.Add(this.RFPrev);
            this.grpFrameFix.Location = new System.Drawing.Point(303, 281);
            this.grpFrameFix.Name = "grpFrameFix";
            this.grpFrameFix.Size = new System.Drawing.Size(232, 79);
            this.grpFrameFix.TabIndex = 6;
            this.grpFrameFix.TabStop = false;
            // 
            // rbFrameFix
            // 
            this.rbFrameFix.AutoSize = true;
            this.rbFrameFix.Location = new System.Drawing.Point(178, 25);
            this.rbFrameFix.Name = "rbFrameFix";
            this.rbFrameFix.Size = new System.Drawing.Size(14, 13);
            this.rbFrameFix.TabIndex = 21;
            this.rbFrameFix.TabStop = true;
            this.rbFrameFix.UseVisualStyleBackColor = true;
            this.rbFrameFix.CheckedChanged += new System.EventHandler(this.rbFrameFix_CheckedChanged);
            // 
            // rbUnused
            // 
            this.rbUnused.AutoSize = true;
            this.rbUnused.Location = new System.Drawing.Point(178, 63);
            this.rbUnused.Name = "rbUnused";
            this.rbUnused.Size = new System.Drawing.Size(14, 13);
            this.rbUnused.TabIndex = 22;
            this.rbUnused.TabStop = true;
            this.rbUnused.UseVisualStyleBackColor = true;
            this.rbUnused.CheckedChanged += new System.EventHandler(this.rbUnused_CheckedChanged);
            // 
            // rbSmooth
            // 
            this.rbSmooth.AutoSize = true;
            this.rbSmooth.Location = new System.Drawing.Point(178, 101);
            this.rbSmooth.Name = "rbSmooth";
            this.rbSmooth.Size = new System.Drawing.Size(14, 13);
            this.rbSmooth.TabIndex = 23;
            this.rbSmooth.TabStop = true;
            this.rbSmooth.UseVisualStyleBackColor = true;
            this.rbSmooth.CheckedChanged += new System.EventHandler(this.rbSmooth_CheckedChanged);
            // 
            // btnSaveDefaults
            // 
            this.btnSaveDefaults.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSaveDefaults.Location = new System.Drawing.Point(228, 18);
            this.btnSaveDefaults.Name = "btnSaveDefaults";
            this.btnSaveDefaults.Size = new System.Drawing.Size(101, 23);
            this.btnSaveDefaults.TabIndex = 24;
            this.btnSaveDefaults.Text = "Save Defaults";
            this.btnSaveDefaults.UseVisualStyleBackColor = true;
            this.btnSaveDefaults.Click += new System.EventHandler(this.btnSaveDefaults_Click);
            // 
            // RepairMaintForm
            // 
            this.AutoSize = true;
            this.Controls.Add(this.btnSaveDefaults);
            this.Controls.Add(this.rbSmooth);
            this.Controls.Add(this.rbUnused);
            this.Controls.Add(this.rbFrameFix);
            this.Controls.Add(this.btnOrphan);
            this.Controls.Add(this.btnReg);
            this.Controls.Add(this.btnFrameFix);
            this.Controls.Add(this.btnUnused);
            this.Controls.Add(this.btnSmooth);
            this.Controls.Add(this.btnRPC);
            this.Controls.Add(this.btnAlignAV);
            this.Controls.Add(this.btnRAE);
            this.Controls.Add(this.btnRemTrans);
            this.Controls.Add(this.btnStitch);
            this.Controls.Add(this.grpUnused);
            this.Controls.Add(this.grpFrameFix);
            this.Controls.Add(this.grpSmooth);
            this.Name = "RepairMaintForm";
            this.Size = new System.Drawing.Size(838, 550);
            this.TabIndexChanged += new System.EventHandler(this.RepairMaintForm_TabIndexChanged);
            this.grpSmooth.ResumeLayout(false);
            this.grpSmooth.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSmooth)).EndInit();
            this.grpUnused.ResumeLayout(false);
            this.grpUnused.PerformLayout();
            this.grpFrameFix.ResumeLayout(false);
            this.grpFrameFix.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void btnRPC_Click(object sender, System.EventArgs e)
        {
            RepairTools REP = new RepairTools(SharedVars.Vegas);
            // Every tool button uses the same pattern: the work runs inside an UndoBlock so it
            // forms one undo step named after the action. The using statement closes that block
            // even if the tool throws, but FocusToVegas then does not run.
            using (UndoBlock undo = new UndoBlock("Remove Pan/Crop"))
            {
                REP.RemPanCrop();
            }
            new Common(SharedVars.Vegas).FocusToVegas();
        }

        private void btnRAE_Click(object sender, System.EventArgs e)
        {
            RepairTools REP = new RepairTools(SharedVars.Vegas);
            using (UndoBlock undo = new UndoBlock("Remove All Effects"))
            {
                REP.RemAllEffects();
            }
            new Common(SharedVars.Vegas).FocusToVegas();
        }

        private void btnOrphan_Click(object sender, System.EventArgs e)
        {
            RepairTools REP = new RepairTools(SharedVars.Vegas);
            using (UndoBlock undo = new UndoBlock("Restore Missing A/V"))
            {
                REP.OrphanWizard();
            }
            new Common(SharedVars.Vegas).FocusToVegas();
        }

        private void btnUnused_Click(object sender, System.EventArgs e)
        {
            RepairTools REP = new RepairTools(SharedVars.Vegas);
            using (UndoBlock undo = new UndoBlock("Find Unused Media"))
            {
                REP.FindWizard(chkFTrack.Checked, chkFBin.Checked);
            }
            new Common(SharedVars.Vegas).FocusToVegas();
        }

        private void btnAlignAV_Click(object sender, System.EventArgs e)
        {
            RepairTools REP = new RepairTools(SharedVars.Vegas);
            using (UndoBlock undo = new UndoBlock("Align A/V"))
            {
                REP.AlignWizard();
            }
            new Common(SharedVars.Vegas).FocusToVegas();
        }

        private void btnFrameFix_Click(object sender, System.EventArgs e)
        {
            RepairTools REP = new RepairTools(SharedVars.Vegas);
            using (UndoBlock undo = new UndoBlock("Hide Bad Frame"))
            {
                REP.ReplaceFrameWizard(RFPrev.Checked, RFNext.Checked);
            }
            new Common(SharedVars.Vegas).FocusToVegas();
        }

        private void btnStitch_Click(object sender, System.EventArgs e)
        {
            RepairTools REP = new RepairTools(SharedVars.Vegas);
            using (UndoBlock undo = new UndoBlock("Stitch Failed Net Render"))
            {
                REP.Stitch();
            }
            new Common(SharedVars.Vegas).FocusToVegas();
        }

        private void btnReg_Click(object sender, System.EventArgs e)
        {
            RepairTools REP = new RepairTools(SharedVars.Vegas);

            using (UndoBlock undo = new UndoBlock("Regions to Command Markers"))
            {
                REP.RegToCM();
            }
            new Common(SharedVars.Vegas).FocusToVegas();
        }

        private void btnSmooth_Click(object sender, System.EventArgs e)
        {
            RepairTools REP = new RepairTools(SharedVars.Vegas);
            using (UndoBlock undo = new UndoBlock("Keyframe Smoothness"))
            {
                // The decimal value, 0 to 1 in steps the control allows, is narrowed to float for
                // RepairTools.Smooth.
                REP.Smooth((float)txtSmooth.Value);
            }
            new Common(SharedVars.Vegas).FocusToVegas();
        }

        private void btnRemTrans_Click(object sender, System.EventArgs e)
        {
            RepairTools REP = new RepairTools(SharedVars.Vegas);
            using (UndoBlock undo = new UndoBlock("Remove Transitions"))
            {
                REP.RemTrans();
            }
            new Common(SharedVars.Vegas).FocusToVegas();
        }

        /// <summary>
        /// Runs RecallDefaults each time TabIndex changes. It then runs one of three tools if Tag
        /// names it, compared case-insensitively after upper-casing. Tag must be non-null here,
        /// because Tag.ToString() is called on it directly.
        /// </summary>
        private void RepairMaintForm_TabIndexChanged(object sender, System.EventArgs e)
        {
            RecallDefaults();
            // Handle Tool Button executions
            if (this.Tag.ToString().ToUpper() == "REP-RESTORE MISSING A/V")
            {
                btnOrphan_Click(this, EventArgs.Empty);
            }
            if (Tag.ToString().ToUpper() == "REP-REMOVE ALL EFFECTS")
            {
                btnRAE_Click(this, EventArgs.Empty);
            }
            if (this.Tag.ToString().ToUpper() == "REP-RESET PAN/CROP")
            {
                btnRPC_Click(this, EventArgs.Empty);
            }
        }

        private void rbFrameFix_CheckedChanged(object sender, System.EventArgs e)
        {
            // CheckedChanged fires on both check and uncheck, and this handler does not test which
            // happened.
            ShowParms("grpFrameFix", false);
        }

        private void rbUnused_CheckedChanged(object sender, System.EventArgs e)
        {
            ShowParms("grpUnused", false);
        }

        private void rbSmooth_CheckedChanged(object sender, System.EventArgs e)
        {
            ShowParms("grpSmooth", false);
        }

        private void btnSaveDefaults_Click(object sender, System.EventArgs e)
        {
            SaveDefaults();
        }

    }
}
