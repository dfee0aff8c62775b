/*
 * Hosts the timeline tools panel. Seven radio buttons each pick one operation, and ShowParms hides
 * every option group box except the chosen one, moves it to (220, 40) and records the choice in
 * SharedVars.Timeline and in the script's config file. RecallDefaults reads every option from that
 * config file when TabIndexChanged fires, and that event can then run one operation straight away
 * depending on Tag. SaveDefaults writes back only the options of the panel whose radio button is
 * checked. Each run button that proceeds builds a Timeline over SharedVars.Vegas, calls one of its
 * methods inside a named UndoBlock and returns focus to Vegas; all but Select Events also zero the
 * project ruler's start time around the call and restore it afterwards.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ScriptPortal.Vegas;
using System.Collections.Generic;
using System.Diagnostics;

namespace Excalibur.Timeline {
    /// <summary>
    /// No stored settings are applied at construction; the controls keep their designer values
    /// until TabIndexChanged calls RecallDefaults.
    /// </summary>
    public class TimelineForm : System.Windows.Forms.UserControl {
        #region Generated Form Code
        private System.Windows.Forms.GroupBox grpFourPts;
        private System.Windows.Forms.CheckBox chkSelTrack;
        private System.Windows.Forms.CheckBox chkTrk;
        private System.Windows.Forms.CheckBox chkComposite;
        private System.Windows.Forms.CheckBox chkVelocity;
        private System.Windows.Forms.CheckBox chkVolume;
        private System.Windows.Forms.TextBox txtFPDist;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.GroupBox grpSelEvents;
        private System.Windows.Forms.CheckBox chkSPC;
        private System.Windows.Forms.CheckBox chkIUC;
        private System.Windows.Forms.CheckBox chkSTR;
        private System.Windows.Forms.CheckBox chkAAC;
        private System.Windows.Forms.CheckBox chkSEL;
        private System.Windows.Forms.CheckBox chkABC;
        private System.Windows.Forms.GroupBox grpMarkerWiz;
        private System.Windows.Forms.CheckBox chkComment;
        private System.Windows.Forms.TextBox txtMFill;
        private System.Windows.Forms.CheckBox chkMFill;
        private System.Windows.Forms.CheckBox chkCD;
        private System.Windows.Forms.CheckBox chkSelArea;
        private System.Windows.Forms.CheckBox chkSplit;
        private System.Windows.Forms.CheckBox chkTake;
        private System.Windows.Forms.CheckBox chkRegions;
        private System.Windows.Forms.CheckBox chkMarkCursor;
        private System.Windows.Forms.CheckBox chkMarkRenum;
        private System.Windows.Forms.TextBox MarkerIntBox;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.CheckBox chkMarkEvents;
        private System.Windows.Forms.GroupBox grpGapWiz;
        private System.Windows.Forms.CheckBox chkIgnoreCommand;
        private System.Windows.Forms.CheckBox chkGapSel;
        private System.Windows.Forms.CheckBox chkMO;
        private System.Windows.Forms.TextBox GWDefaultDissolveBox;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.CheckBox chkDoDissolve;
        private System.Windows.Forms.CheckBox chkDG;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.GroupBox grpDelMark;
        private System.Windows.Forms.CheckBox chkDMAllTypes;
        private System.Windows.Forms.CheckBox chkDMAll;
        private System.Windows.Forms.CheckBox chkdmCD;
        private System.Windows.Forms.CheckBox chkdmReg;
        private System.Windows.Forms.CheckBox chkdmCMrk;
        private System.Windows.Forms.CheckBox chkdmMrk;
        private System.Windows.Forms.CheckBox chkdmAAC;
        private System.Windows.Forms.CheckBox chkdmSel;
        private System.Windows.Forms.CheckBox chkdmABC;
        private System.Windows.Forms.GroupBox grpEGC;
        /// <summary>
        /// Playback-rate spinner. Its Text, not its Value, is what EGC receives and what is saved
        /// and restored.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numPBRate;
        private System.Windows.Forms.Label lblPBRate;
        private System.Windows.Forms.CheckBox chkEGCPBRate;
        private System.Windows.Forms.CheckBox chkEGCSubClip;
        private System.Windows.Forms.Label lblGapLen;
        private System.Windows.Forms.TextBox txtEGCGapLen;
        private System.Windows.Forms.CheckBox chkEGCCursor;
        private System.Windows.Forms.CheckBox chkEGCDeGap;
        private System.Windows.Forms.CheckBox chkEGCMC;
        private System.Windows.Forms.CheckBox chkEGCDelMarks;
        private System.Windows.Forms.CheckBox chkEGCKeepOrg;
        private System.Windows.Forms.Button btnGapWiz;
        private System.Windows.Forms.Button btnSelEvents;
        private System.Windows.Forms.Button btnEGC;
        private System.Windows.Forms.Button btnMarkerWiz;
        private System.Windows.Forms.Button btnDelMark;
        private System.Windows.Forms.Button btnFourPts;
        /// <summary>
        /// The rb* radio buttons share this control as parent, so checking one clears the others.
        /// Each one's CheckedChanged handler switches the visible group box through ShowParms.
        /// </summary>
        private System.Windows.Forms.RadioButton rbSelEvents;
        private System.Windows.Forms.RadioButton rbGapWiz;
        private System.Windows.Forms.RadioButton rbEGC;
        private System.Windows.Forms.RadioButton rbMarkerWiz;
        private System.Windows.Forms.RadioButton rbDelMark;
        private System.Windows.Forms.RadioButton rbFourPts;
        private System.Windows.Forms.Button btnSaveDefaults;
        private System.Windows.Forms.RadioButton rbConvMark;
        private System.Windows.Forms.Button btnConvMark;
        private System.Windows.Forms.GroupBox grpConvMark;
        private System.Windows.Forms.CheckBox chkDelOldMarkers;
        /// <summary>
        /// Both convert combo boxes list Markers, Regions, Command Markers and CD Tracks in that
        /// order. The index 0 to 3 is what ConvertMarkers receives and what the config stores.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbConvTo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbConvFrom;
        private System.Windows.Forms.CheckBox chkCopyText;
        private System.Windows.Forms.CheckBox chkPSelArea;
        /// <summary>
        /// Container that owns toolTip1 and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;



        /// <summary>
        /// Only builds the controls; stored defaults are applied later by RecallDefaults.
        /// </summary>
        public TimelineForm() {
            InitializeComponent();
        }


        //UserControl overrides dispose to clean up the component list.
        protected override void Dispose( bool disposing )
        {
            // The components container, and with it the tooltip, is disposed only on an explicit
            // dispose; the base call then releases the control and its children.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Restores the last chosen panel, then every option of all seven panels, from the config
        /// file at SharedVars.ScriptFile. Each ReadParam call gets a key path and a fallback
        /// string.
        /// </summary>
        void RecallDefaults() {
            // Used here only for ReadParam; the Config instance carries the file path.
            Common cm = new Common(SharedVars.Vegas);
            Config config = new Config();
            config.cfgFile = SharedVars.ScriptFile;
            // Every option key sits under the timeline section as an add element whose key
            // attribute is the control name. The panel choice itself is stored under appSettings
            // by ShowParms.
            string cfgSym = "//timeline//add[@key=";

            // Runs before the options load, with checkbutton true so that the stored panel's radio
            // button becomes checked. An unknown or missing name falls back to Select Events.
            ShowParms(SharedVars.Timeline, true);

            // Each assignment that changes a box fires its CheckedChanged handler, so the
            // exclusion rules run during loading and a later line can undo an earlier one. A
            // stored chkSEL True clears chkABC and chkAAC, but the chkAAC line then applies its
            // own value (default True), and True there clears chkSEL again. Convert.ToBoolean
            // accepts True in any letter case and throws FormatException for other text.
            chkABC.Checked = Convert.ToBoolean(cm.ReadParam(config, cfgSym + "'chkABC']", "False"));
            chkSEL.Checked = Convert.ToBoolean(cm.ReadParam(config, cfgSym + "'chkSEL']", "False"));
            chkAAC.Checked = Convert.ToBoolean(cm.ReadParam(config, cfgSym + "'chkAAC']", "True"));
            chkSTR.Checked = Convert.ToBoolean(cm.ReadParam(config, cfgSym + "'chkSTR']", "False"));
            chkIUC.Checked = Convert.ToBoolean(cm.ReadParam(config, cfgSym + "'chkIUC']", "True"));
            chkSPC.Checked = Convert.ToBoolean(cm.ReadParam(config, cfgSym + "'chkSPC']", "False"));

            chkEGCKeepOrg.Checked = Convert.ToBoolean(cm.ReadParam(config, cfgSym + "'chkEGCKeepOrg']", "True"));
            chkEGCDelMarks.Checked = Convert.ToBoolean(cm.ReadParam(config, cfgSym + "'chkEGCDelMarks']", "True"));
            chkEGCMC.Checked = Convert.ToBoolean(cm.ReadParam(config, cfgSym + "'chkEGCMC']", "False"));
            chkEGCDeGap.Checked = Convert.ToBoolean(cm.ReadParam(config, cfgSym + "'chkEGCDeGap']", "True"));
            chkEGCCursor.Checked = Convert.ToBoolean(cm.ReadParam(config, cfgSym + "'chkEGCCursor']", "False"));
            // Timecode options are kept as raw text and handed on unparsed; whatever is stored
            // appears in the box as is.
            txtEGCGapLen.Text = cm.ReadParam(config, cfgSym + "'txtEGCGapLen']", "00:00:00:00");
            chkEGCSubClip.Checked = Convert.ToBoolean(cm.ReadParam(config, cfgSym + "'chkEGCSubClip']", "False"));
            chkEGCPBRate.Checked = Convert.ToBoolean(cm.ReadParam(config, cfgSym + "'chkEGCPBRate']", "False"));
            // Set through Text to match what SaveDefaults writes and what EGC is given.
            numPBRate.Text = cm.ReadParam(config, cfgSym + "'numPBRate']", ".50");
            chkPSelArea.Checked = Convert.ToBoolean(cm.ReadParam(config, cfgSym + "'chkPSelArea']", "False"));

            // chkDMAll and chkDMAllTypes are not part of the stored settings; only the individual
            // area and type boxes are.
            chkdmABC.Checked = Convert.ToBoolean(cm.ReadParam(config, cfgSym + "'chkdmABC']", "False"));
            chkdmSel.Checked = Convert.ToBoolean(cm.ReadParam(config, cfgSym + "'chkdmSel']", "False"));
            chkdmAAC.Checked = Convert.ToBoolean(cm.ReadParam(config, cfgSym + "'chkdmAAC']", "True"));
            chkdmMrk.Checked = Convert.ToBoolean(cm.ReadParam(config, cfgSym + "'chkdmMrk']", "True"));
            chkdmCMrk.Checked = Convert.ToBoolean(cm.ReadParam(config, cfgSym + "'chkdmCMrk']", "False"));
            chkdmReg.Checked = Convert.ToBoolean(cm.ReadParam(config, cfgSym + "'chkdmReg']", "False"));
            chkdmCD.Checked = Convert.ToBoolean(cm.ReadParam(config, cfgSym + "'chkdmCD']", "False"));

            // Events and renumber exclude each other through their handlers. If both are stored
            // True, the renumber line runs second, stays checked and clears chkMarkEvents.
            chkMarkEvents.Checked = Convert.ToBoolean(cm.ReadParam(config, cfgSym + "'chkMarkEvents']", "False"));
            chkMarkRenum.Checked = Convert.ToBoolean(cm.ReadParam(config, cfgSym + "'chkMarkRenum']", "False"));
            MarkerIntBox.Text = cm.ReadParam(config, cfgSym + "'MarkerIntBox']", "00:00:05:00");
            chkMarkCursor.Checked = Convert.ToBoolean(cm.ReadParam(config, cfgSym + "'chkMarkCursor']", "False"));
            // The same ordering decides other exclusive pairs: chkCD loads after chkRegions and
            // chkComment after chkTake, so the later one wins when both are stored True.
            chkRegions.Checked = Convert.ToBoolean(cm.ReadParam(config, cfgSym + "'chkRegions']", "False"));
            chkCD.Checked = Convert.ToBoolean(cm.ReadParam(config, cfgSym + "'chkCD']", "False"));
            chkTake.Checked = Convert.ToBoolean(cm.ReadParam(config, cfgSym + "'chkTake']", "False"));
            chkSplit.Checked = Convert.ToBoolean(cm.ReadParam(config, cfgSym + "'chkSplit']", "False"));
            chkSelArea.Checked = Convert.ToBoolean(cm.ReadParam(config, cfgSym + "'chkSelArea']", "False"));
            chkMFill.Checked = Convert.ToBoolean(cm.ReadParam(config, cfgSym + "'chkMFill']", "False"));
            txtMFill.Text = cm.ReadParam(config, cfgSym + "'txtMFill']", "10");
            chkComment.Checked = Convert.ToBoolean(cm.ReadParam(config, cfgSym + "'chkComment']", "False"));

            // chkDoDissolve loads after chkDG with default True. When both end up True,
            // chkDoDissolve stays checked and chkDG is cleared.
            chkDG.Checked = Convert.ToBoolean(cm.ReadParam(config, cfgSym + "'chkDG']", "False"));
            chkDoDissolve.Checked = Convert.ToBoolean(cm.ReadParam(config, cfgSym + "'chkDoDissolve']", "True"));
            chkMO.Checked = Convert.ToBoolean(cm.ReadParam(config, cfgSym + "'chkMO']", "False"));
            GWDefaultDissolveBox.Text = cm.ReadParam(config, cfgSym + "'GWDefaultDissolveBox']", "00:00:01:00");
            chkGapSel.Checked = Convert.ToBoolean(cm.ReadParam(config, cfgSym + "'chkGapSel']", "False"));
            chkIgnoreCommand.Checked = Convert.ToBoolean(cm.ReadParam(config, cfgSym + "'chkIgnoreCommand']", "False"));

            // Lower-case defaults parse the same as True.
            chkVolume.Checked = Convert.ToBoolean(cm.ReadParam(config, cfgSym + "'chkVolume']", "true"));
            chkVelocity.Checked = Convert.ToBoolean(cm.ReadParam(config, cfgSym + "'chkVelocity']", "true"));
            chkComposite.Checked = Convert.ToBoolean(cm.ReadParam(config, cfgSym + "'chkComposite']", "False"));
            txtFPDist.Text = cm.ReadParam(config, cfgSym + "'txtFPDist']", "00:00:01:00");
            chkTrk.Checked = Convert.ToBoolean(cm.ReadParam(config, cfgSym + "'chkTrk']", "False"));
            chkSelTrack.Checked = Convert.ToBoolean(cm.ReadParam(config, cfgSym + "'chkSelTrack']", "true"));

            // A stored index outside -1 to 3 makes the SelectedIndex setter throw
            // ArgumentOutOfRangeException. Non-numeric text makes Convert.ToInt32 throw
            // FormatException.
            cmbConvFrom.SelectedIndex = Convert.ToInt32(cm.ReadParam(config, cfgSym + "'cmbConvFrom']", "0"));
            cmbConvTo.SelectedIndex = Convert.ToInt32(cm.ReadParam(config, cfgSym + "'cmbConvTo']", "1"));
            chkDelOldMarkers.Checked = Convert.ToBoolean(cm.ReadParam(config, cfgSym + "'chkDelOldMarkers']", "False"));
            chkCopyText.Checked = Convert.ToBoolean(cm.ReadParam(config, cfgSym + "'chkCopyText']", "False"));
        }

        /// <summary>
        /// Writes only the options of the panel whose radio button is checked. Keys of other panels
        /// keep what the file already holds, so saving on one panel never resets another. Booleans
        /// go out through bool.ToString as True or False, which RecallDefaults parses back.
        /// </summary>
        void SaveDefaults() {
            Config config = new Config();
            config.cfgFile = SharedVars.ScriptFile;
            string cfgSym = "//timeline//add[@key=";
            if (rbSelEvents.Checked) {
                config.SetValue(cfgSym + "'chkABC']", chkABC.Checked.ToString());
                config.SetValue(cfgSym + "'chkSEL']", chkSEL.Checked.ToString());
                config.SetValue(cfgSym + "'chkAAC']", chkAAC.Checked.ToString());
                config.SetValue(cfgSym + "'chkSTR']", chkSTR.Checked.ToString());
                config.SetValue(cfgSym + "'chkIUC']", chkIUC.Checked.ToString());
                config.SetValue(cfgSym + "'chkSPC']", chkSPC.Checked.ToString());
            }
            if (rbEGC.Checked) {
                config.SetValue(cfgSym + "'chkEGCKeepOrg']", chkEGCKeepOrg.Checked.ToString());
                config.SetValue(cfgSym + "'chkEGCDelMarks']", chkEGCDelMarks.Checked.ToString());
                config.SetValue(cfgSym + "'chkEGCMC']", chkEGCMC.Checked.ToString());
                config.SetValue(cfgSym + "'chkEGCDeGap']", chkEGCDeGap.Checked.ToString());
                config.SetValue(cfgSym + "'chkEGCCursor']", chkEGCCursor.Checked.ToString());
                config.SetValue(cfgSym + "'txtEGCGapLen']", txtEGCGapLen.Text);
                config.SetValue(cfgSym + "'chkEGCSubClip']", chkEGCSubClip.Checked.ToString());
                config.SetValue(cfgSym + "'chkEGCPBRate']", chkEGCPBRate.Checked.ToString());
                config.SetValue(cfgSym + "'numPBRate']", numPBRate.Text);
                config.SetValue(cfgSym + "'chkPSelArea']", chkPSelArea.Checked.ToString());
            }
            if (rbDelMark.Checked) {
                config.SetValue(cfgSym + "'chkdmABC']", chkdmABC.Checked.ToString());
                config.SetValue(cfgSym + "'chkdmSel']", chkdmSel.Checked.ToString());
                config.SetValue(cfgSym + "'chkdmAAC']", chkdmAAC.Checked.ToString());
                config.SetValue(cfgSym + "'chkdmMrk']", chkdmMrk.Checked.ToString());
                config.SetValue(cfgSym + "'chkdmCMrk']", chkdmCMrk.Checked.ToString());
                config.SetValue(cfgSym + "'chkdmReg']", chkdmReg.Checked.ToString());
                config.SetValue(cfgSym + "'chkdmCD']", chkdmCD.Checked.ToString());
            }
            if (rbMarkerWiz.Checked) {
                config.SetValue(cfgSym + "'chkMarkEvents']", chkMarkEvents.Checked.ToString());
                config.SetValue(cfgSym + "'chkMarkRenum']", chkMarkRenum.Checked.ToString());
                config.SetValue(cfgSym + "'MarkerIntBox']", MarkerIntBox.Text);
                config.SetValue(cfgSym + "'chkMarkCursor']", chkMarkCursor.Checked.ToString());
                config.SetValue(cfgSym + "'chkRegions']", chkRegions.Checked.ToString());
                config.SetValue(cfgSym + "'chkCD']", chkCD.Checked.ToString());
                config.SetValue(cfgSym + "'chkTake']", chkTake.Checked.ToString());
                config.SetValue(cfgSym + "'chkSplit']", chkSplit.Checked.ToString());
                config.SetValue(cfgSym + "'chkSelArea']", chkSelArea.Checked.ToString());
                config.SetValue(cfgSym + "'chkMFill']", chkMFill.Checked.ToString());
                config.SetValue(cfgSym + "'txtMFill']", txtMFill.Text);
                config.SetValue(cfgSym + "'chkComment']", chkComment.Checked.ToString());
            }
            if (rbGapWiz.Checked) {
                config.SetValue(cfgSym + "'chkDG']", chkDG.Checked.ToString());
                config.SetValue(cfgSym + "'chkDoDissolve']", chkDoDissolve.Checked.ToString());
                config.SetValue(cfgSym + "'chkMO']", chkMO.Checked.ToString());
                config.SetValue(cfgSym + "'GWDefaultDissolveBox']", GWDefaultDissolveBox.Text);
                config.SetValue(cfgSym + "'chkGapSel']", chkGapSel.Checked.ToString());
                config.SetValue(cfgSym + "'chkIgnoreCommand']", chkIgnoreCommand.Checked.ToString());
            }
            if (rbFourPts.Checked) {
                config.SetValue(cfgSym + "'chkVolume']", chkVolume.Checked.ToString());
                config.SetValue(cfgSym + "'chkVelocity']", chkVelocity.Checked.ToString());
                config.SetValue(cfgSym + "'chkComposite']", chkComposite.Checked.ToString());
                config.SetValue(cfgSym + "'txtFPDist']", txtFPDist.Text);
                config.SetValue(cfgSym + "'chkTrk']", chkTrk.Checked.ToString());
                config.SetValue(cfgSym + "'chkSelTrack']", chkSelTrack.Checked.ToString());
            }
            if (rbConvMark.Checked) {
                // Indexes, not item texts, are stored, so reordering the combo items would change
                // what an existing stored value means.
                config.SetValue(cfgSym + "'cmbConvFrom']", cmbConvFrom.SelectedIndex.ToString());
                config.SetValue(cfgSym + "'cmbConvTo']", cmbConvTo.SelectedIndex.ToString());
                config.SetValue(cfgSym + "'chkDelOldMarkers']", chkDelOldMarkers.Checked.ToString());
                config.SetValue(cfgSym + "'chkCopyText']", chkCopyText.Checked.ToString());
            }
        }

        /// <summary>
        /// Makes the panel named by parmlist the only visible option group, records it in
        /// SharedVars.Timeline and persists it under appSettings 'Timeline'. With checkbutton true
        /// it also checks the matching radio button, which RecallDefaults needs. The radio handlers
        /// pass false, so ShowParms does not set Checked on their button again.
        /// </summary>
        void ShowParms(string parmlist, bool checkbutton) {
            // Set first, so a nested call triggered by checking a radio button below can overwrite
            // it with that button's panel name.
            SharedVars.Timeline = parmlist;
            // All seven are hidden first; every branch below then shows exactly one.
            grpSelEvents.Visible = false;
            grpMarkerWiz.Visible = false;
            grpGapWiz.Visible = false;
            grpFourPts.Visible = false;
            grpEGC.Visible = false;
            grpDelMark.Visible = false;
            grpConvMark.Visible = false;

            switch (parmlist) {
                case "grpSelEvents":
                    if (checkbutton) rbSelEvents.Checked = true;
                    grpSelEvents.Visible = true;
                    // Every panel is moved to the same spot, so the designer locations of the
                    // group boxes do not decide where they appear.
                    grpSelEvents.Top = 40;
                    grpSelEvents.Left = 220;
                    break;
                case "grpGapWiz":
                    if (checkbutton) rbGapWiz.Checked = true;
                    grpGapWiz.Visible = true;
                    grpGapWiz.Top = 40;
                    grpGapWiz.Left = 220;
                    break;
                case "grpEGC":
                    if (checkbutton) rbEGC.Checked = true;
                    grpEGC.Visible = true;
                    grpEGC.Top = 40;
                    grpEGC.Left = 220;
                    break;
                case "grpMarkerWiz":
                    if (checkbutton) rbMarkerWiz.Checked = true;
                    grpMarkerWiz.Visible = true;
                    grpMarkerWiz.Top = 40;
                    grpMarkerWiz.Left = 220;
                    break;
                case "grpDelMark":
                    if (checkbutton) rbDelMark.Checked = true;
                    grpDelMark.Visible = true;
                    grpDelMark.Top = 40;
                    grpDelMark.Left = 220;
                    break;
                case "grpConvMark":
                    if (checkbutton) rbConvMark.Checked = true;
                    grpConvMark.Visible = true;
                    grpConvMark.Top = 40;
                    grpConvMark.Left = 220;
                    break;
                case "grpFourPts":
                    if (checkbutton) rbFourPts.Checked = true;
                    grpFourPts.Visible = true;
                    grpFourPts.Top = 40;
                    grpFourPts.Left = 220;
                    break;
                // Any other name, including null, lands here, and the radio button is checked
                // whatever checkbutton says. Example: parmlist "foo" sets SharedVars.Timeline to
                // "foo". Checking rbSelEvents, if it was not already checked, runs
                // ShowParms("grpSelEvents", false), which sets it to "grpSelEvents", so that name
                // is what the SetValue below stores.
                default:
                    rbSelEvents.Checked = true;
                    grpSelEvents.Visible = true;
                    grpSelEvents.Top = 40;
                    grpSelEvents.Left = 220;
                    break;
            }
            // Saved on every call, including those from the radio handlers, so the panel shown
            // last is the one RecallDefaults restores.
            Config config = new Config();
            config.cfgFile = SharedVars.ScriptFile;
            string cfgSym = "//appSettings//add[@key=";
            config.SetValue(cfgSym + "'Timeline']", SharedVars.Timeline);
        }
        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.
        //Do not modify it using the code editor.
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.grpFourPts = new System.Windows.Forms.GroupBox();
            this.chkSelTrack = new System.Windows.Forms.CheckBox();
            this.chkTrk = new System.Windows.Forms.CheckBox();
            this.chkComposite = new System.Windows.Forms.CheckBox();
            this.chkVelocity = new System.Windows.Forms.CheckBox();
            this.chkVolume = new System.Windows.Forms.CheckBox();
            this.txtFPDist = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.grpSelEvents = new System.Windows.Forms.GroupBox();
            this.chkSPC = new System.Windows.Forms.CheckBox();
            this.chkIUC = new System.Windows.Forms.CheckBox();
            this.chkSTR = new System.Windows.Forms.CheckBox();
            this.chkAAC = new System.Windows.Forms.CheckBox();
            this.chkSEL = new System.Windows.Forms.CheckBox();
            this.chkABC = new System.Windows.Forms.CheckBox();
            this.grpMarkerWiz = new System.Windows.Forms.GroupBox();
            this.chkComment = new System.Windows.Forms.CheckBox();
            this.txtMFill = new System.Windows.Forms.TextBox();
            this.chkMFill = new System.Windows.Forms.CheckBox();
            this.chkCD = new System.Windows.Forms.CheckBox();
            this.chkSelArea = new System.Windows.Forms.CheckBox();
            this.chkSplit = new System.Windows.Forms.CheckBox();
            this.chkTake = new System.Windows.Forms.CheckBox();
            this.chkRegions = new System.Windows.Forms.CheckBox();
            this.chkMarkCursor = new System.Windows.Forms.CheckBox();
            this.chkMarkRenum = new System.Windows.Forms.CheckBox();
            this.MarkerIntBox = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.chkMarkEvents = new System.Windows.Forms.CheckBox();
            this.grpGapWiz = new System.Windows.Forms.GroupBox();
            this.chkIgnoreCommand = new System.Windows.Forms.CheckBox();
            this.chkGapSel = new System.Windows.Forms.CheckBox();
            this.chkMO = new System.Windows.Forms.CheckBox();
            this.GWDefaultDissolveBox = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.chkDoDissolve = new System.Windows.Forms.CheckBox();
            this.chkDG = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.chkDMAllTypes = new System.Windows.Forms.CheckBox();
            this.chkDMAll = new System.Windows.Forms.CheckBox();
            this.chkdmCD = new System.Windows.Forms.CheckBox();
            this.chkdmReg = new System.Windows.Forms.CheckBox();
            this.chkdmCMrk = new System.Windows.Forms.CheckBox();
            this.chkdmMrk = new System.Windows.Forms.CheckBox();
            this.chkdmAAC = new System.Windows.Forms.CheckBox();
            this.chkdmSel = new System.Windows.Forms.CheckBox();
            this.chkdmABC = new System.Windows.Forms.CheckBox();
            this.numPBRate = new System.Windows.Forms.NumericUpDown();
            this.lblPBRate = new System.Windows.Forms.Label();
            this.chkEGCPBRate = new System.Windows.Forms.CheckBox();
            this.chkEGCSubClip = new System.Windows.Forms.CheckBox();
            this.lblGapLen = new System.Windows.Forms.Label();
            this.txtEGCGapLen = new System.Windows.Forms.TextBox();
            this.chkEGCCursor = new System.Windows.Forms.CheckBox();
            this.chkEGCDeGap = new System.Windows.Forms.CheckBox();
            this.chkEGCMC = new System.Windows.Forms.CheckBox();
            this.chkEGCDelMarks = new System.Windows.Forms.CheckBox();
            this.chkEGCKeepOrg = new System.Windows.Forms.CheckBox();
            this.btnSelEvents = new System.Windows.Forms.Button();
            this.btnGapWiz = new System.Windows.Forms.Button();
            this.btnEGC = new System.Windows.Forms.Button();
            this.btnMarkerWiz = new System.Windows.Forms.Button();
            this.btnDelMark = new System.Windows.Forms.Button();
            this.btnFourPts = new System.Windows.Forms.Button();
            this.btnConvMark = new System.Windows.Forms.Button();
            this.cmbConvFrom = new System.Windows.Forms.ComboBox();
            this.cmbConvTo = new System.Windows.Forms.ComboBox();
            this.chkDelOldMarkers = new System.Windows.Forms.CheckBox();
            this.chkCopyText = new System.Windows.Forms.CheckBox();
            this.grpDelMark = new System.Windows.Forms.GroupBox();
            this.grpEGC = new System.Windows.Forms.GroupBox();
            this.rbSelEvents = new System.Windows.Forms.RadioButton();
            this.rbGapWiz = new System.Windows.Forms.RadioButton();
            this.rbEGC = new System.Windows.Forms.RadioButton();
            this.rbMarkerWiz = new System.Windows.Forms.RadioButton();
            this.rbDelMark = new System.Windows.Forms.RadioButton();
            this.rbFourPts = new System.Windows.Forms.RadioButton();
            this.btnSaveDefaults = new System.Windows.Forms.Button();
            this.rbConvMark = new System.Windows.Forms.RadioButton();
            this.grpConvMark = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.chkPSelArea = new System.Windows.Forms.CheckBox();
            this.grpFourPts.SuspendLayout();
            this.grpSelEvents.SuspendLayout();
            this.grpMarkerWiz.SuspendLayout();
            this.grpGapWiz.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPBRate)).BeginInit();
            this.grpDelMark.SuspendLayout();
            this.grpEGC.SuspendLayout();
            this.grpConvMark.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpFourPts
            // 
            this.grpFourPts.AutoSize = true;
            this.grpFourPts.Controls.Add(this.chkSelTrack);
            this.grpFourPts.Controls.Add(this.chkTrk);
            this.grpFourPts.Controls.Add(this.chkComposite);
            this.grpFourPts.Controls.Add(this.chkVelocity);
            this.grpFourPts.Controls.Add(this.chkVolume);
            this.grpFourPts.Controls.Add(this.txtFPDist);
            this.grpFourPts.Controls.Add(this.label35);
            this.grpFourPts.Location = new System.Drawing.Point(8, 370);
            this.grpFourPts.Name = "grpFourPts";
            this.grpFourPts.Size = new System.Drawing.Size(231, 173);
            this.grpFourPts.TabIndex = 12;
            this.grpFourPts.TabStop = false;
            // 
            // chkSelTrack
            // 
            this.chkSelTrack.AutoSize = true;
            this.chkSelTrack.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkSelTrack.Location = new System.Drawing.Point(9, 134);
            this.chkSelTrack.Name = "chkSelTrack";
            this.chkSelTrack.Size = new System.Drawing.Size(134, 18);
            this.chkSelTrack.TabIndex = 6;
            this.chkSelTrack.Text = "Selected Tracks Only";
            this.toolTip1.SetToolTip(this.chkSelTrack, "Change envelopes ONLY on the selected tracks.");
            // 
            // chkTrk
            // 
            this.chkTrk.AutoSize = true;
            this.chkTrk.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkTrk.Location = new System.Drawing.Point(9, 112);
            this.chkTrk.Name = "chkTrk";
            this.chkTrk.Size = new System.Drawing.Size(190, 18);
            this.chkTrk.TabIndex = 5;
            this.chkTrk.Text = "All Applied Track-level Envelopes";
            this.toolTip1.SetToolTip(this.chkTrk, "Add four points on all Envelopes on all specified tracks");
            // 
            // chkComposite
            // 
            this.chkComposite.AutoSize = true;
            this.chkComposite.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkComposite.Location = new System.Drawing.Point(8, 60);
            this.chkComposite.Name = "chkComposite";
            this.chkComposite.Size = new System.Drawing.Size(81, 18);
            this.chkComposite.TabIndex = 3;
            this.chkComposite.Text = "Composite";
            this.toolTip1.SetToolTip(this.chkComposite, "Add four points on a Composite Envelope on all specified tracks");
            // 
            // chkVelocity
            // 
            this.chkVelocity.AutoSize = true;
            this.chkVelocity.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkVelocity.Location = new System.Drawing.Point(8, 38);
            this.chkVelocity.Name = "chkVelocity";
            this.chkVelocity.Size = new System.Drawing.Size(69, 18);
            this.chkVelocity.TabIndex = 2;
            this.chkVelocity.Text = "Velocity";
            this.toolTip1.SetToolTip(this.chkVelocity, "Add four points on a Velocity Envelope on all specified tracks");
            // 
            // chkVolume
            // 
            this.chkVolume.AutoSize = true;
            this.chkVolume.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkVolume.Location = new System.Drawing.Point(8, 16);
            this.chkVolume.Name = "chkVolume";
            this.chkVolume.Size = new System.Drawing.Size(67, 18);
            this.chkVolume.TabIndex = 1;
            this.chkVolume.Text = "Volume";
            this.toolTip1.SetToolTip(this.chkVolume, "Add four points on a Volume Envelope on all specified tracks");
            // 
            // txtFPDist
            // 
            this.txtFPDist.Location = new System.Drawing.Point(79, 84);
            this.txtFPDist.Name = "txtFPDist";
            this.txtFPDist.Size = new System.Drawing.Size(80, 20);
            this.txtFPDist.TabIndex = 4;
            this.toolTip1.SetToolTip(this.txtFPDist, "Specify the distance between the two points on each end.");
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(6, 84);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(49, 13);
            this.label35.TabIndex = 3;
            this.label35.Text = "Distance";
            this.toolTip1.SetToolTip(this.label35, "Specify the distance between the two points on each end.");
            // 
            // grpSelEvents
            // 
            this.grpSelEvents.AutoSize = true;
            this.grpSelEvents.Controls.Add(this.chkSPC);
            this.grpSelEvents.Controls.Add(this.chkIUC);
            this.grpSelEvents.Controls.Add(this.chkSTR);
            this.grpSelEvents.Controls.Add(this.chkAAC);
            this.grpSelEvents.Controls.Add(this.chkSEL);
            this.grpSelEvents.Controls.Add(this.chkABC);
            this.grpSelEvents.Location = new System.Drawing.Point(220, 40);
            this.grpSelEvents.Name = "grpSelEvents";
            this.grpSelEvents.Size = new System.Drawing.Size(231, 179);
            this.grpSelEvents.TabIndex = 7;
            this.grpSelEvents.TabStop = false;
            // 
            // chkSPC
            // 
            this.chkSPC.AutoSize = true;
            this.chkSPC.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkSPC.Location = new System.Drawing.Point(8, 142);
            this.chkSPC.Name = "chkSPC";
            this.chkSPC.Size = new System.Drawing.Size(137, 18);
            this.chkSPC.TabIndex = 6;
            this.chkSPC.Text = "Split at Cursor location";
            this.toolTip1.SetToolTip(this.chkSPC, "Split any events under the cursor at the cursor position.");
            // 
            // chkIUC
            // 
            this.chkIUC.AutoSize = true;
            this.chkIUC.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIUC.Location = new System.Drawing.Point(8, 120);
            this.chkIUC.Name = "chkIUC";
            this.chkIUC.Size = new System.Drawing.Size(168, 18);
            this.chkIUC.TabIndex = 5;
            this.chkIUC.Text = "Include Events Under Cursor";
            this.toolTip1.SetToolTip(this.chkIUC, "Also select any events that happen to cross the current cursor position.");
            // 
            // chkSTR
            // 
            this.chkSTR.AutoSize = true;
            this.chkSTR.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkSTR.Location = new System.Drawing.Point(8, 98);
            this.chkSTR.Name = "chkSTR";
            this.chkSTR.Size = new System.Drawing.Size(134, 18);
            this.chkSTR.TabIndex = 4;
            this.chkSTR.Text = "Selected Tracks Only";
            this.toolTip1.SetToolTip(this.chkSTR, "Only select events on currently selected tracks.");
            // 
            // chkAAC
            // 
            this.chkAAC.AutoSize = true;
            this.chkAAC.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkAAC.Location = new System.Drawing.Point(8, 61);
            this.chkAAC.Name = "chkAAC";
            this.chkAAC.Size = new System.Drawing.Size(101, 18);
            this.chkAAC.TabIndex = 3;
            this.chkAAC.Text = "All After Cursor";
            this.toolTip1.SetToolTip(this.chkAAC, "Select all events that are after the cursor.");
            this.chkAAC.CheckedChanged += new System.EventHandler(this.chkAAC_CheckedChanged);
            // 
            // chkSEL
            // 
            this.chkSEL.AutoSize = true;
            this.chkSEL.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkSEL.Location = new System.Drawing.Point(8, 38);
            this.chkSEL.Name = "chkSEL";
            this.chkSEL.Size = new System.Drawing.Size(125, 18);
            this.chkSEL.TabIndex = 2;
            this.chkSEL.Text = "Selection Area Only";
            this.toolTip1.SetToolTip(this.chkSEL, "Select all events inside the current selection area.");
            this.chkSEL.CheckedChanged += new System.EventHandler(this.chkSEL_CheckedChanged);
            // 
            // chkABC
            // 
            this.chkABC.AutoSize = true;
            this.chkABC.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkABC.Location = new System.Drawing.Point(8, 16);
            this.chkABC.Name = "chkABC";
            this.chkABC.Size = new System.Drawing.Size(110, 18);
            this.chkABC.TabIndex = 1;
            this.chkABC.Text = "All Before Cursor";
            this.toolTip1.SetToolTip(this.chkABC, "Select all events that are before the cursor.");
            this.chkABC.CheckedChanged += new System.EventHandler(this.chkABC_CheckedChanged);
            // 
            // grpMarkerWiz
            // 
            this.grpMarkerWiz.AutoSize = true;
            this.grpMarkerWiz.Controls.Add(this.chkComment);
            this.grpMarkerWiz.Controls.Add(this.txtMFill);
            this.grpMarkerWiz.Controls.Add(this.chkMFill);
            this.grpMarkerWiz.Controls.Add(this.chkCD);
            this.grpMarkerWiz.Controls.Add(this.chkSelArea);
            this.grpMarkerWiz.Controls.Add(this.chkSplit);
            this.grpMarkerWiz.Controls.Add(this.chkTake);
            this.grpMarkerWiz.Controls.Add(this.chkRegions);
            this.grpMarkerWiz.Controls.Add(this.chkMarkCursor);
            this.grpMarkerWiz.Controls.Add(this.chkMarkRenum);
            this.grpMarkerWiz.Controls.Add(this.MarkerIntBox);
            this.grpMarkerWiz.Controls.Add(this.label32);
            this.grpMarkerWiz.Controls.Add(this.chkMarkEvents);
            this.grpMarkerWiz.Location = new System.Drawing.Point(507, 255);
            this.grpMarkerWiz.Name = "grpMarkerWiz";
            this.grpMarkerWiz.Size = new System.Drawing.Size(316, 296);
            this.grpMarkerWiz.TabIndex = 10;
            this.grpMarkerWiz.TabStop = false;
            // 
            // chkComment
            // 
            this.chkComment.AutoSize = true;
            this.chkComment.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkComment.Location = new System.Drawing.Point(7, 158);
            this.chkComment.Name = "chkComment";
            this.chkComment.Size = new System.Drawing.Size(181, 18);
            this.chkComment.TabIndex = 13;
            this.chkComment.Text = "Name using the Take Comment";
            this.toolTip1.SetToolTip(this.chkComment, "Name the marker/region the same as the active take media comment.");
            this.chkComment.CheckedChanged += new System.EventHandler(this.chkComment_CheckedChanged);
            // 
            // txtMFill
            // 
            this.txtMFill.Location = new System.Drawing.Point(243, 257);
            this.txtMFill.Name = "txtMFill";
            this.txtMFill.Size = new System.Drawing.Size(56, 20);
            this.txtMFill.TabIndex = 8;
            this.txtMFill.Text = "10";
            this.toolTip1.SetToolTip(this.txtMFill, "Enter the number of markers to fill the selection area.");
            // 
            // chkMFill
            // 
            this.chkMFill.AutoSize = true;
            this.chkMFill.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkMFill.Location = new System.Drawing.Point(6, 257);
            this.chkMFill.Name = "chkMFill";
            this.chkMFill.Size = new System.Drawing.Size(201, 18);
            this.chkMFill.TabIndex = 7;
            this.chkMFill.Text = "Fill with specified number of markers";
            this.toolTip1.SetToolTip(this.chkMFill, "When checked, the selection area or project will be filled with the entered number of markers");
            // 
            // chkCD
            // 
            this.chkCD.AutoSize = true;
            this.chkCD.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkCD.Location = new System.Drawing.Point(8, 110);
            this.chkCD.Name = "chkCD";
            this.chkCD.Size = new System.Drawing.Size(207, 18);
            this.chkCD.TabIndex = 10;
            this.chkCD.Text = "Create CD Tracks instead of Markers";
            this.toolTip1.SetToolTip(this.chkCD, "If checked, CD Tracks will be created instead of markers.");
            this.chkCD.CheckedChanged += new System.EventHandler(this.chkCD_CheckedChanged);
            // 
            // chkSelArea
            // 
            this.chkSelArea.AutoSize = true;
            this.chkSelArea.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkSelArea.Location = new System.Drawing.Point(6, 206);
            this.chkSelArea.Name = "chkSelArea";
            this.chkSelArea.Size = new System.Drawing.Size(116, 18);
            this.chkSelArea.TabIndex = 6;
            this.chkSelArea.Text = "Fill Selection Area";
            // 
            // chkSplit
            // 
            this.chkSplit.AutoSize = true;
            this.chkSplit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkSplit.Location = new System.Drawing.Point(6, 232);
            this.chkSplit.Name = "chkSplit";
            this.chkSplit.Size = new System.Drawing.Size(191, 18);
            this.chkSplit.TabIndex = 3;
            this.chkSplit.Text = "Split events at new marker/region";
            this.toolTip1.SetToolTip(this.chkSplit, "Split all events at each added marker/region location");
            // 
            // chkTake
            // 
            this.chkTake.AutoSize = true;
            this.chkTake.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkTake.Location = new System.Drawing.Point(7, 136);
            this.chkTake.Name = "chkTake";
            this.chkTake.Size = new System.Drawing.Size(165, 18);
            this.chkTake.TabIndex = 11;
            this.chkTake.Text = "Name using the Take Name";
            this.toolTip1.SetToolTip(this.chkTake, "Name the marker/region the same as the active take name.");
            this.chkTake.CheckedChanged += new System.EventHandler(this.chkTake_CheckedChanged);
            // 
            // chkRegions
            // 
            this.chkRegions.AutoSize = true;
            this.chkRegions.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkRegions.Location = new System.Drawing.Point(8, 88);
            this.chkRegions.Name = "chkRegions";
            this.chkRegions.Size = new System.Drawing.Size(195, 18);
            this.chkRegions.TabIndex = 9;
            this.chkRegions.Text = "Create Regions instead of Markers";
            this.toolTip1.SetToolTip(this.chkRegions, "If checked, regions will be created instead of markers.");
            this.chkRegions.CheckedChanged += new System.EventHandler(this.chkRegions_CheckedChanged);
            // 
            // chkMarkCursor
            // 
            this.chkMarkCursor.AutoSize = true;
            this.chkMarkCursor.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkMarkCursor.Location = new System.Drawing.Point(6, 184);
            this.chkMarkCursor.Name = "chkMarkCursor";
            this.chkMarkCursor.Size = new System.Drawing.Size(99, 18);
            this.chkMarkCursor.TabIndex = 5;
            this.chkMarkCursor.Text = "Start at Cursor";
            this.toolTip1.SetToolTip(this.chkMarkCursor, "Begin marker placements only after the cursor position. For Marker Interval, the first marker will be at the cursor location.");
            // 
            // chkMarkRenum
            // 
            this.chkMarkRenum.AutoSize = true;
            this.chkMarkRenum.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkMarkRenum.Location = new System.Drawing.Point(8, 62);
            this.chkMarkRenum.Name = "chkMarkRenum";
            this.chkMarkRenum.Size = new System.Drawing.Size(196, 18);
            this.chkMarkRenum.TabIndex = 2;
            this.chkMarkRenum.Text = "Renumber All Markers Sequentially";
            this.toolTip1.SetToolTip(this.chkMarkRenum, "Take all markers on the timeline and renumber them so they are sequential.");
            this.chkMarkRenum.CheckedChanged += new System.EventHandler(this.chkMarkRenum_CheckedChanged);
            // 
            // MarkerIntBox
            // 
            this.MarkerIntBox.Location = new System.Drawing.Point(102, 13);
            this.MarkerIntBox.Name = "MarkerIntBox";
            this.MarkerIntBox.Size = new System.Drawing.Size(72, 20);
            this.MarkerIntBox.TabIndex = 1;
            this.toolTip1.SetToolTip(this.MarkerIntBox, "Place markers on the timeline at a set interval. This could be useful when creating a DVD if you want a chapter point every 5 minutes, for example.)");
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(6, 17);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(78, 13);
            this.label32.TabIndex = 2;
            this.label32.Text = "Marker Interval";
            this.toolTip1.SetToolTip(this.label32, "Place markers on the timeline at a set interval. This could be useful when creating a DVD if you want a chapter point every 5 minutes, for example.)");
            // 
            // chkMarkEvents
            // 
            this.chkMarkEvents.AutoSize = true;
            this.chkMarkEvents.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkMarkEvents.Location = new System.Drawing.Point(8, 40);
            this.chkMarkEvents.Name = "chkMarkEvents";
            this.chkMarkEvents.Size = new System.Drawing.Size(166, 18);
            this.chkMarkEvents.TabIndex = 4;
            this.chkMarkEvents.Text = "Place Marker at Each Event";
            this.toolTip1.SetToolTip(this.chkMarkEvents, "Place a marker at the beginning of each event.");
            this.chkMarkEvents.CheckedChanged += new System.EventHandler(this.chkMarkEvents_CheckedChanged);
            // 
            // grpGapWiz
            // 
            this.grpGapWiz.AutoSize = true;
            this.grpGapWiz.Controls.Add(this.chkIgnoreCommand);
            this.grpGapWiz.Controls.Add(this.chkGapSel);
            this.grpGapWiz.Controls.Add(this.chkMO);
            this.grpGapWiz.Controls.Add(this.GWDefaultDissolveBox);
            this.grpGapWiz.Controls.Add(this.label30);
            this.grpGapWiz.Controls.Add(this.chkDoDissolve);
            this.grpGapWiz.Controls.Add(this.chkDG);
            this.grpGapWiz.Location = new System.Drawing.Point(372, 11);
            this.grpGapWiz.Name = "grpGapWiz";
            this.grpGapWiz.Size = new System.Drawing.Size(231, 151);
            this.grpGapWiz.TabIndex = 8;
            this.grpGapWiz.TabStop = false;
            // 
            // chkIgnoreCommand
            // 
            this.chkIgnoreCommand.AutoSize = true;
            this.chkIgnoreCommand.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIgnoreCommand.Location = new System.Drawing.Point(8, 114);
            this.chkIgnoreCommand.Name = "chkIgnoreCommand";
            this.chkIgnoreCommand.Size = new System.Drawing.Size(153, 18);
            this.chkIgnoreCommand.TabIndex = 6;
            this.chkIgnoreCommand.Text = "Ignore Command Markers";
            this.toolTip1.SetToolTip(this.chkIgnoreCommand, "Ignore any command markers that may be on the track. Otherwise the first event wil" +
                    "l start at the first Command Marker.");
            // 
            // chkGapSel
            // 
            this.chkGapSel.AutoSize = true;
            this.chkGapSel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkGapSel.Location = new System.Drawing.Point(8, 69);
            this.chkGapSel.Name = "chkGapSel";
            this.chkGapSel.Size = new System.Drawing.Size(134, 18);
            this.chkGapSel.TabIndex = 4;
            this.chkGapSel.Text = "Selected Events Only";
            this.toolTip1.SetToolTip(this.chkGapSel, "Only work on selected events. Otherwise, the entire track is processed.");
            // 
            // chkMO
            // 
            this.chkMO.AutoSize = true;
            this.chkMO.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkMO.Location = new System.Drawing.Point(8, 91);
            this.chkMO.Name = "chkMO";
            this.chkMO.Size = new System.Drawing.Size(156, 18);
            this.chkMO.TabIndex = 5;
            this.chkMO.Text = "Maintain Existing Overlaps";
            this.toolTip1.SetToolTip(this.chkMO, "Maintain any existing dissolves and do not change them to the amount specified in" +
                    " the Amount box.");
            // 
            // GWDefaultDissolveBox
            // 
            this.GWDefaultDissolveBox.Location = new System.Drawing.Point(70, 37);
            this.GWDefaultDissolveBox.Name = "GWDefaultDissolveBox";
            this.GWDefaultDissolveBox.Size = new System.Drawing.Size(80, 20);
            this.GWDefaultDissolveBox.TabIndex = 3;
            this.toolTip1.SetToolTip(this.GWDefaultDissolveBox, "The amount of the overlap or gap (00:00:00:00 = cuts)");
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(6, 40);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(43, 13);
            this.label30.TabIndex = 3;
            this.label30.Text = "Amount";
            this.toolTip1.SetToolTip(this.label30, "The amount of the overlap or gap (00:00:00:00 = cuts)");
            // 
            // chkDoDissolve
            // 
            this.chkDoDissolve.AutoSize = true;
            this.chkDoDissolve.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkDoDissolve.Location = new System.Drawing.Point(80, 15);
            this.chkDoDissolve.Name = "chkDoDissolve";
            this.chkDoDissolve.Size = new System.Drawing.Size(69, 18);
            this.chkDoDissolve.TabIndex = 2;
            this.chkDoDissolve.Text = "Overlap";
            this.toolTip1.SetToolTip(this.chkDoDissolve, "Overlap the events by the amount specified creating dissolves between the events." +
                    "");
            this.chkDoDissolve.CheckedChanged += new System.EventHandler(this.chkDoDissolve_CheckedChanged);
            // 
            // chkDG
            // 
            this.chkDG.AutoSize = true;
            this.chkDG.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkDG.Location = new System.Drawing.Point(8, 16);
            this.chkDG.Name = "chkDG";
            this.chkDG.Size = new System.Drawing.Size(52, 18);
            this.chkDG.TabIndex = 1;
            this.chkDG.Text = "Gap";
            this.toolTip1.SetToolTip(this.chkDG, "Separate the events by the amount specified creating gaps between the events.");
            this.chkDG.CheckedChanged += new System.EventHandler(this.chkDG_CheckedChanged);
            // 
            // chkDMAllTypes
            // 
            this.chkDMAllTypes.AutoSize = true;
            this.chkDMAllTypes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkDMAllTypes.Location = new System.Drawing.Point(8, 108);
            this.chkDMAllTypes.Name = "chkDMAllTypes";
            this.chkDMAllTypes.Size = new System.Drawing.Size(111, 18);
            this.chkDMAllTypes.TabIndex = 5;
            this.chkDMAllTypes.Text = "All Marker Types";
            this.toolTip1.SetToolTip(this.chkDMAllTypes, "Delete all marker types");
            this.chkDMAllTypes.CheckedChanged += new System.EventHandler(this.chkDMAllTypes_CheckedChanged);
            // 
            // chkDMAll
            // 
            this.chkDMAll.AutoSize = true;
            this.chkDMAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkDMAll.Location = new System.Drawing.Point(8, 16);
            this.chkDMAll.Name = "chkDMAll";
            this.chkDMAll.Size = new System.Drawing.Size(84, 18);
            this.chkDMAll.TabIndex = 1;
            this.chkDMAll.Text = "All Markers";
            this.toolTip1.SetToolTip(this.chkDMAll, "Delete all markers");
            this.chkDMAll.CheckedChanged += new System.EventHandler(this.chkDMAll_CheckedChanged);
            // 
            // chkdmCD
            // 
            this.chkdmCD.AutoSize = true;
            this.chkdmCD.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkdmCD.Location = new System.Drawing.Point(9, 196);
            this.chkdmCD.Name = "chkdmCD";
            this.chkdmCD.Size = new System.Drawing.Size(83, 18);
            this.chkdmCD.TabIndex = 9;
            this.chkdmCD.Text = "CD Tracks";
            this.toolTip1.SetToolTip(this.chkdmCD, "Remove CD track indicators.");
            this.chkdmCD.CheckedChanged += new System.EventHandler(this.chkdmCD_CheckedChanged);
            // 
            // chkdmReg
            // 
            this.chkdmReg.AutoSize = true;
            this.chkdmReg.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkdmReg.Location = new System.Drawing.Point(8, 174);
            this.chkdmReg.Name = "chkdmReg";
            this.chkdmReg.Size = new System.Drawing.Size(71, 18);
            this.chkdmReg.TabIndex = 8;
            this.chkdmReg.Text = "Regions";
            this.toolTip1.SetToolTip(this.chkdmReg, "Remove Regions.");
            this.chkdmReg.CheckedChanged += new System.EventHandler(this.chkdmReg_CheckedChanged);
            // 
            // chkdmCMrk
            // 
            this.chkdmCMrk.AutoSize = true;
            this.chkdmCMrk.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkdmCMrk.Location = new System.Drawing.Point(8, 152);
            this.chkdmCMrk.Name = "chkdmCMrk";
            this.chkdmCMrk.Size = new System.Drawing.Size(120, 18);
            this.chkdmCMrk.TabIndex = 7;
            this.chkdmCMrk.Text = "Command Markers";
            this.toolTip1.SetToolTip(this.chkdmCMrk, "Remove Command Markers");
            this.chkdmCMrk.CheckedChanged += new System.EventHandler(this.chkdmCMrk_CheckedChanged);
            // 
            // chkdmMrk
            // 
            this.chkdmMrk.AutoSize = true;
            this.chkdmMrk.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkdmMrk.Location = new System.Drawing.Point(8, 130);
            this.chkdmMrk.Name = "chkdmMrk";
            this.chkdmMrk.Size = new System.Drawing.Size(70, 18);
            this.chkdmMrk.TabIndex = 6;
            this.chkdmMrk.Text = "Markers";
            this.toolTip1.SetToolTip(this.chkdmMrk, "Remove standard markers.");
            this.chkdmMrk.CheckedChanged += new System.EventHandler(this.chkdmMrk_CheckedChanged);
            // 
            // chkdmAAC
            // 
            this.chkdmAAC.AutoSize = true;
            this.chkdmAAC.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkdmAAC.Location = new System.Drawing.Point(8, 82);
            this.chkdmAAC.Name = "chkdmAAC";
            this.chkdmAAC.Size = new System.Drawing.Size(101, 18);
            this.chkdmAAC.TabIndex = 4;
            this.chkdmAAC.Text = "All After Cursor";
            this.toolTip1.SetToolTip(this.chkdmAAC, "Remove all markers after the cursor on the timeline.");
            this.chkdmAAC.CheckedChanged += new System.EventHandler(this.chkdmAAC_CheckedChanged);
            // 
            // chkdmSel
            // 
            this.chkdmSel.AutoSize = true;
            this.chkdmSel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkdmSel.Location = new System.Drawing.Point(8, 60);
            this.chkdmSel.Name = "chkdmSel";
            this.chkdmSel.Size = new System.Drawing.Size(125, 18);
            this.chkdmSel.TabIndex = 3;
            this.chkdmSel.Text = "Selection Area Only";
            this.toolTip1.SetToolTip(this.chkdmSel, "Remove markers only in the current selection area.");
            this.chkdmSel.CheckedChanged += new System.EventHandler(this.chkdmSel_CheckedChanged);
            // 
            // chkdmABC
            // 
            this.chkdmABC.AutoSize = true;
            this.chkdmABC.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkdmABC.Location = new System.Drawing.Point(8, 38);
            this.chkdmABC.Name = "chkdmABC";
            this.chkdmABC.Size = new System.Drawing.Size(110, 18);
            this.chkdmABC.TabIndex = 2;
            this.chkdmABC.Text = "All Before Cursor";
            this.toolTip1.SetToolTip(this.chkdmABC, "Remove all markers before the cursor on the timeline.");
            this.chkdmABC.CheckedChanged += new System.EventHandler(this.chkdmABC_CheckedChanged);
            // 
            // numPBRate
            // 
            this.numPBRate.DecimalPlaces = 2;
            this.numPBRate.Increment = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.numPBRate.Location = new System.Drawing.Point(126, 232);
            this.numPBRate.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numPBRate.Minimum = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.numPBRate.Name = "numPBRate";
            this.numPBRate.Size = new System.Drawing.Size(88, 20);
            this.numPBRate.TabIndex = 9;
            this.numPBRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numPBRate, "Amount the playback rate is to be adjusted.");
            this.numPBRate.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblPBRate
            // 
            this.lblPBRate.AutoSize = true;
            this.lblPBRate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblPBRate.Location = new System.Drawing.Point(6, 232);
            this.lblPBRate.Name = "lblPBRate";
            this.lblPBRate.Size = new System.Drawing.Size(80, 13);
            this.lblPBRate.TabIndex = 12;
            this.lblPBRate.Text = "Playback Rate:";
            this.toolTip1.SetToolTip(this.lblPBRate, "Amount the playback rate is to be adjusted.");
            // 
            // chkEGCPBRate
            // 
            this.chkEGCPBRate.AutoSize = true;
            this.chkEGCPBRate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkEGCPBRate.Location = new System.Drawing.Point(8, 205);
            this.chkEGCPBRate.Name = "chkEGCPBRate";
            this.chkEGCPBRate.Size = new System.Drawing.Size(121, 18);
            this.chkEGCPBRate.TabIndex = 6;
            this.chkEGCPBRate.Text = "Set Playback Rate";
            this.toolTip1.SetToolTip(this.chkEGCPBRate, "Change the playback rate on all extracted events.");
            // 
            // chkEGCSubClip
            // 
            this.chkEGCSubClip.AutoSize = true;
            this.chkEGCSubClip.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkEGCSubClip.Location = new System.Drawing.Point(8, 82);
            this.chkEGCSubClip.Name = "chkEGCSubClip";
            this.chkEGCSubClip.Size = new System.Drawing.Size(109, 18);
            this.chkEGCSubClip.TabIndex = 3;
            this.chkEGCSubClip.Text = "Create Sub-clips";
            this.toolTip1.SetToolTip(this.chkEGCSubClip, "Create sub-clips instead ");
            // 
            // lblGapLen
            // 
            this.lblGapLen.AutoSize = true;
            this.lblGapLen.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblGapLen.Location = new System.Drawing.Point(6, 179);
            this.lblGapLen.Name = "lblGapLen";
            this.lblGapLen.Size = new System.Drawing.Size(83, 13);
            this.lblGapLen.TabIndex = 8;
            this.lblGapLen.Text = "Overlap Length:";
            this.toolTip1.SetToolTip(this.lblGapLen, "Amount to overlap the clips when removing gaps.");
            // 
            // txtEGCGapLen
            // 
            this.txtEGCGapLen.Location = new System.Drawing.Point(126, 179);
            this.txtEGCGapLen.Name = "txtEGCGapLen";
            this.txtEGCGapLen.Size = new System.Drawing.Size(88, 20);
            this.txtEGCGapLen.TabIndex = 8;
            this.txtEGCGapLen.Text = "00:00:00:00";
            this.toolTip1.SetToolTip(this.txtEGCGapLen, "Amount to overlap the clips when removing gaps.");
            // 
            // chkEGCCursor
            // 
            this.chkEGCCursor.AutoSize = true;
            this.chkEGCCursor.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkEGCCursor.Location = new System.Drawing.Point(8, 152);
            this.chkEGCCursor.Name = "chkEGCCursor";
            this.chkEGCCursor.Size = new System.Drawing.Size(174, 18);
            this.chkEGCCursor.TabIndex = 5;
            this.chkEGCCursor.Text = "Start \'Remove Gaps\' at Cursor";
            this.toolTip1.SetToolTip(this.chkEGCCursor, "When removing gaps, start the first event at the cursor.");
            // 
            // chkEGCDeGap
            // 
            this.chkEGCDeGap.AutoSize = true;
            this.chkEGCDeGap.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkEGCDeGap.Location = new System.Drawing.Point(8, 132);
            this.chkEGCDeGap.Name = "chkEGCDeGap";
            this.chkEGCDeGap.Size = new System.Drawing.Size(100, 18);
            this.chkEGCDeGap.TabIndex = 2;
            this.chkEGCDeGap.Text = "Remove Gaps";
            this.toolTip1.SetToolTip(this.chkEGCDeGap, "Remove gaps from between the good clips once extracted.");
            // 
            // chkEGCMC
            // 
            this.chkEGCMC.AutoSize = true;
            this.chkEGCMC.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkEGCMC.Location = new System.Drawing.Point(8, 60);
            this.chkEGCMC.Name = "chkEGCMC";
            this.chkEGCMC.Size = new System.Drawing.Size(166, 18);
            this.chkEGCMC.TabIndex = 7;
            this.chkEGCMC.Text = "Use MC Markers ilo Regions";
            this.toolTip1.SetToolTip(this.chkEGCMC, "Use Markers/Command markers to indicate the good clips instead of regions.");
            // 
            // chkEGCDelMarks
            // 
            this.chkEGCDelMarks.AutoSize = true;
            this.chkEGCDelMarks.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkEGCDelMarks.Location = new System.Drawing.Point(8, 38);
            this.chkEGCDelMarks.Name = "chkEGCDelMarks";
            this.chkEGCDelMarks.Size = new System.Drawing.Size(174, 18);
            this.chkEGCDelMarks.TabIndex = 4;
            this.chkEGCDelMarks.Text = "Delete Markers on Completion";
            this.toolTip1.SetToolTip(this.chkEGCDelMarks, "Remove all markers after the clips have been extracted.");
            // 
            // chkEGCKeepOrg
            // 
            this.chkEGCKeepOrg.AutoSize = true;
            this.chkEGCKeepOrg.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkEGCKeepOrg.Location = new System.Drawing.Point(8, 16);
            this.chkEGCKeepOrg.Name = "chkEGCKeepOrg";
            this.chkEGCKeepOrg.Size = new System.Drawing.Size(127, 18);
            this.chkEGCKeepOrg.TabIndex = 1;
            this.chkEGCKeepOrg.Text = "Keep Original Uncut";
            this.toolTip1.SetToolTip(this.chkEGCKeepOrg, "Don\'t slice the original clip when extracting the good clips.");
            // 
            // btnSelEvents
            // 
            this.btnSelEvents.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSelEvents.Location = new System.Drawing.Point(12, 15);
            this.btnSelEvents.Name = "btnSelEvents";
            this.btnSelEvents.Size = new System.Drawing.Size(152, 32);
            this.btnSelEvents.TabIndex = 13;
            this.btnSelEvents.Text = "Select Events";
            this.toolTip1.SetToolTip(this.btnSelEvents, "Select specified events on the timeline.");
            this.btnSelEvents.Click += new System.EventHandler(this.btnSelEvents_Click);
            // 
            // btnGapWiz
            // 
            this.btnGapWiz.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnGapWiz.Location = new System.Drawing.Point(12, 53);
            this.btnGapWiz.Name = "btnGapWiz";
            this.btnGapWiz.Size = new System.Drawing.Size(152, 32);
            this.btnGapWiz.TabIndex = 14;
            this.btnGapWiz.Text = "Gap/Overlap";
            this.toolTip1.SetToolTip(this.btnGapWiz, "Create Gaps, cuts, or dissolves/overlaps between events on the selected track.");
            this.btnGapWiz.Click += new System.EventHandler(this.btnGapWiz_Click);
            // 
            // btnEGC
            // 
            this.btnEGC.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEGC.Location = new System.Drawing.Point(12, 91);
            this.btnEGC.Name = "btnEGC";
            this.btnEGC.Size = new System.Drawing.Size(152, 32);
            this.btnEGC.TabIndex = 15;
            this.btnEGC.Text = "Extract Good Clips";
            this.toolTip1.SetToolTip(this.btnEGC, "Extract the good clips and separate them from the full clip.");
            this.btnEGC.Click += new System.EventHandler(this.btnEGC_Click);
            // 
            // btnMarkerWiz
            // 
            this.btnMarkerWiz.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnMarkerWiz.Location = new System.Drawing.Point(12, 130);
            this.btnMarkerWiz.Name = "btnMarkerWiz";
            this.btnMarkerWiz.Size = new System.Drawing.Size(152, 32);
            this.btnMarkerWiz.TabIndex = 16;
            this.btnMarkerWiz.Text = "Create Markers";
            this.toolTip1.SetToolTip(this.btnMarkerWiz, "Place markers or regions on the timeline at specified locations.");
            this.btnMarkerWiz.Click += new System.EventHandler(this.btnMarkerWiz_Click);
            // 
            // btnDelMark
            // 
            this.btnDelMark.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDelMark.Location = new System.Drawing.Point(12, 168);
            this.btnDelMark.Name = "btnDelMark";
            this.btnDelMark.Size = new System.Drawing.Size(152, 32);
            this.btnDelMark.TabIndex = 17;
            this.btnDelMark.Text = "Delete Markers";
            this.toolTip1.SetToolTip(this.btnDelMark, "Delete all markers of the specified type in the specified area.");
            this.btnDelMark.Click += new System.EventHandler(this.btnDelMark_Click);
            // 
            // btnFourPts
            // 
            this.btnFourPts.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnFourPts.Location = new System.Drawing.Point(12, 244);
            this.btnFourPts.Name = "btnFourPts";
            this.btnFourPts.Size = new System.Drawing.Size(152, 32);
            this.btnFourPts.TabIndex = 18;
            this.btnFourPts.Text = "Four Points";
            this.toolTip1.SetToolTip(this.btnFourPts, "Add a grouping of four envelope points around the current selection area.");
            this.btnFourPts.Click += new System.EventHandler(this.btnFourPts_Click);
            // 
            // btnConvMark
            // 
            this.btnConvMark.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnConvMark.Location = new System.Drawing.Point(12, 206);
            this.btnConvMark.Name = "btnConvMark";
            this.btnConvMark.Size = new System.Drawing.Size(152, 32);
            this.btnConvMark.TabIndex = 27;
            this.btnConvMark.Text = "Convert Markers";
            this.toolTip1.SetToolTip(this.btnConvMark, "Convert from one type of markers to another type of markers.");
            this.btnConvMark.Click += new System.EventHandler(this.btnConvMark_Click);
            // 
            // cmbConvFrom
            // 
            this.cmbConvFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbConvFrom.FormattingEnabled = true;
            this.cmbConvFrom.Items.AddRange(new object[] {
            "Markers",
            "Regions",
            "Command Markers",
            "CD Tracks"});
            this.cmbConvFrom.Location = new System.Drawing.Point(9, 33);
            this.cmbConvFrom.Name = "cmbConvFrom";
            this.cmbConvFrom.Size = new System.Drawing.Size(199, 21);
            this.cmbConvFrom.TabIndex = 0;
            this.toolTip1.SetToolTip(this.cmbConvFrom, "Convert this type of marker to aonther type of marker");
            // 
            // cmbConvTo
            // 
            this.cmbConvTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbConvTo.FormattingEnabled = true;
            this.cmbConvTo.Items.AddRange(new object[] {
            "Markers",
            "Regions",
            "Command Markers",
            "CD Tracks"});
            this.cmbConvTo.Location = new System.Drawing.Point(9, 75);
            this.cmbConvTo.Name = "cmbConvTo";
            this.cmbConvTo.Size = new System.Drawing.Size(199, 21);
            this.cmbConvTo.TabIndex = 3;
            this.toolTip1.SetToolTip(this.cmbConvTo, "Convert all markers to this type of marker");
            // 
            // chkDelOldMarkers
            // 
            this.chkDelOldMarkers.AutoSize = true;
            this.chkDelOldMarkers.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkDelOldMarkers.Location = new System.Drawing.Point(9, 102);
            this.chkDelOldMarkers.Name = "chkDelOldMarkers";
            this.chkDelOldMarkers.Size = new System.Drawing.Size(157, 18);
            this.chkDelOldMarkers.TabIndex = 7;
            this.chkDelOldMarkers.Text = "Delete the original markers";
            this.toolTip1.SetToolTip(this.chkDelOldMarkers, "This will delete all of the makers of the type specified in the \"Convert From\" sel" +
                    "ection.");
            // 
            // chkCopyText
            // 
            this.chkCopyText.AutoSize = true;
            this.chkCopyText.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkCopyText.Location = new System.Drawing.Point(9, 126);
            this.chkCopyText.Name = "chkCopyText";
            this.chkCopyText.Size = new System.Drawing.Size(162, 18);
            this.chkCopyText.TabIndex = 8;
            this.chkCopyText.Text = "Copy the original maker text";
            this.toolTip1.SetToolTip(this.chkCopyText, "This will copy the original label text to the new marker type.");
            // 
            // grpDelMark
            // 
            this.grpDelMark.AutoSize = true;
            this.grpDelMark.Controls.Add(this.chkDMAllTypes);
            this.grpDelMark.Controls.Add(this.chkDMAll);
            this.grpDelMark.Controls.Add(this.chkdmCD);
            this.grpDelMark.Controls.Add(this.chkdmReg);
            this.grpDelMark.Controls.Add(this.chkdmCMrk);
            this.grpDelMark.Controls.Add(this.chkdmMrk);
            this.grpDelMark.Controls.Add(this.chkdmAAC);
            this.grpDelMark.Controls.Add(this.chkdmSel);
            this.grpDelMark.Controls.Add(this.chkdmABC);
            this.grpDelMark.Location = new System.Drawing.Point(252, 304);
            this.grpDelMark.Name = "grpDelMark";
            this.grpDelMark.Size = new System.Drawing.Size(231, 239);
            this.grpDelMark.TabIndex = 11;
            this.grpDelMark.TabStop = false;
            // 
            // grpEGC
            // 
            this.grpEGC.AutoSize = true;
            this.grpEGC.Controls.Add(this.chkPSelArea);
            this.grpEGC.Controls.Add(this.numPBRate);
            this.grpEGC.Controls.Add(this.lblPBRate);
            this.grpEGC.Controls.Add(this.chkEGCPBRate);
            this.grpEGC.Controls.Add(this.chkEGCMC);
            this.grpEGC.Controls.Add(this.lblGapLen);
            this.grpEGC.Controls.Add(this.txtEGCGapLen);
            this.grpEGC.Controls.Add(this.chkEGCDelMarks);
            this.grpEGC.Controls.Add(this.chkEGCKeepOrg);
            this.grpEGC.Controls.Add(this.chkEGCSubClip);
            this.grpEGC.Controls.Add(this.chkEGCCursor);
            this.grpEGC.Controls.Add(this.chkEGCDeGap);
            this.grpEGC.Location = new System.Drawing.Point(609, 5);
            this.grpEGC.Name = "grpEGC";
            this.grpEGC.Size = new System.Drawing.Size(231, 271);
            this.grpEGC.TabIndex = 9;
            this.grpEGC.TabStop = false;
            // 
            // rbSelEvents
            // 
            this.rbSelEvents.AutoSize = true;
            this.rbSelEvents.Location = new System.Drawing.Point(178, 25);
            this.rbSelEvents.Name = "rbSelEvents";
            this.rbSelEvents.Size = new System.Drawing.Size(14, 13);
            this.rbSelEvents.TabIndex = 20;
            this.rbSelEvents.TabStop = true;
            this.rbSelEvents.UseVisualStyleBackColor = true;
            this.rbSelEvents.CheckedChanged += new System.EventHandler(this.rbSelEvents_CheckedChanged);
            // 
            // rbGapWiz
            // 
            this.rbGapWiz.AutoSize = true;
            this.rbGapWiz.Location = new System.Drawing.Point(178, 63);
            this.rbGapWiz.Name = "rbGapWiz";
            this.rbGapWiz.Size = new System.Drawing.Size(14, 13);
            this.rbGapWiz.TabIndex = 21;
            this.rbGapWiz.TabStop = true;
            this.rbGapWiz.UseVisualStyleBackColor = true;
            this.rbGapWiz.CheckedChanged += new System.EventHandler(this.rbGapWiz_CheckedChanged);
            // 
            // rbEGC
            // 
            this.rbEGC.AutoSize = true;
            this.rbEGC.Location = new System.Drawing.Point(178, 101);
            this.rbEGC.Name = "rbEGC";
            this.rbEGC.Size = new System.Drawing.Size(14, 13);
            this.rbEGC.TabIndex = 22;
            this.rbEGC.TabStop = true;
            this.rbEGC.UseVisualStyleBackColor = true;
            this.rbEGC.CheckedChanged += new System.EventHandler(this.rbEGC_CheckedChanged);
            // 
            // rbMarkerWiz
            // 
            this.rbMarkerWiz.AutoSize = true;
            this.rbMarkerWiz.Location = new System.Drawing.Point(178, 140);
            this.rbMarkerWiz.Name = "rbMarkerWiz";
            this.rbMarkerWiz.Size = new System.Drawing.Size(14, 13);
            this.rbMarkerWiz.TabIndex = 23;
            this.rbMarkerWiz.TabStop = true;
            this.rbMarkerWiz.UseVisualStyleBackColor = true;
            this.rbMarkerWiz.CheckedChanged += new System.EventHandler(this.rbMarkerWiz_CheckedChanged);
            // 
            // rbDelMark
            // 
            this.rbDelMark.AutoSize = true;
            this.rbDelMark.Location = new System.Drawing.Point(178, 178);
            this.rbDelMark.Name = "rbDelMark";
            this.rbDelMark.Size = new System.Drawing.Size(14, 13);
            this.rbDelMark.TabIndex = 24;
            this.rbDelMark.TabStop = true;
            this.rbDelMark.UseVisualStyleBackColor = true;
            this.rbDelMark.CheckedChanged += new System.EventHandler(this.rbDelMark_CheckedChanged);
            // 
            // rbFourPts
            // 
            this.rbFourPts.AutoSize = true;
            this.rbFourPts.Location = new System.Drawing.Point(178, 254);
            this.rbFourPts.Name = "rbFourPts";
            this.rbFourPts.Size = new System.Drawing.Size(14, 13);
            this.rbFourPts.TabIndex = 25;
            this.rbFourPts.TabStop = true;
            this.rbFourPts.UseVisualStyleBackColor = true;
            this.rbFourPts.CheckedChanged += new System.EventHandler(this.rbFourPts_CheckedChanged);
            // 
            // btnSaveDefaults
            // 
            this.btnSaveDefaults.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSaveDefaults.Location = new System.Drawing.Point(228, 18);
            this.btnSaveDefaults.Name = "btnSaveDefaults";
            this.btnSaveDefaults.Size = new System.Drawing.Size(101, 23);
            this.btnSaveDefaults.TabIndex = 26;
            this.btnSaveDefaults.Text = "Save Defaults";
            this.btnSaveDefaults.UseVisualStyleBackColor = true;
            this.btnSaveDefaults.Click += new System.EventHandler(this.btnSaveDefaults_Click);
            // 
            // rbConvMark
            // 
            this.rbConvMark.AutoSize = true;
            this.rbConvMark.Location = new System.Drawing.Point(178, 216);
            this.rbConvMark.Name = "rbConvMark";
            this.rbConvMark.Size = new System.Drawing.Size(14, 13);
            this.rbConvMark.TabIndex = 28;
            this.rbConvMark.TabStop = true;
            this.rbConvMark.UseVisualStyleBackColor = true;
            this.rbConvMark.CheckedChanged += new System.EventHandler(this.rbConvMark_CheckedChanged);
            // 
            // grpConvMark
            // 
            this.grpConvMark.Controls.Add(this.chkCopyText);
            this.grpConvMark.Controls.Add(this.chkDelOldMarkers);
            this.grpConvMark.Controls.Add(this.cmbConvTo);
            this.grpConvMark.Controls.Add(this.label2);
            this.grpConvMark.Controls.Add(this.label1);
            this.grpConvMark.Controls.Add(this.cmbConvFrom);
            this.grpConvMark.Location = new System.Drawing.Point(360, 226);
            this.grpConvMark.Name = "grpConvMark";
            this.grpConvMark.Size = new System.Drawing.Size(231, 165);
            this.grpConvMark.TabIndex = 29;
            this.grpConvMark.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 60);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Convert To";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Convert From";
            // 
            // chkPSelArea
            // 
            this.chkPSelArea.AutoSize = true;
            this.chkPSelArea.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkPSelArea.Location = new System.Drawing.Point(8, 104);
            this.chkPSelArea.Name = "chkPSelArea";
            this.chkPSelArea.Size = new System.Drawing.Size(164, 18);
            this.chkPSelArea.TabIndex = 13;
            this.chkPSelArea.Text = "Process only Selection Area";
            this.toolTip1.SetToolTip(this.chkPSelArea, "Process only the current selection area");
            // 
            // TimelineForm
            // 
            this.AutoSize = true;
            this.Controls.Add(this.grpConvMark);
            this.Controls.Add(this.rbConvMark);
            this.Controls.Add(this.btnConvMark);
            this.Controls.Add(this.btnSaveDefaults);
            this.Controls.Add(this.rbFourPts);
            this.Controls.Add(this.rbDelMark);
            this.Controls.Add(this.rbMarkerWiz);
            this.Controls.Add(this.rbEGC);
            this.Controls.Add(this.rbGapWiz);
            this.Controls.Add(this.rbSelEvents);
            this.Controls.Add(this.btnFourPts);
            this.Controls.Add(this.btnDelMark);
            this.Controls.Add(this.btnMarkerWiz);
            this.Controls.Add(this.btnEGC);
            this.Controls.Add(this.btnGapWiz);
            this.Controls.Add(this.btnSelEvents);
            this.Controls.Add(this.grpGapWiz);
            this.Controls.Add(this.grpSelEvents);
            this.Controls.Add(this.grpMarkerWiz);
            this.Controls.Add(this.grpEGC);
            this.Controls.Add(this.grpDelMark);
            this.Controls.Add(this.grpFourPts);
            this.Name = "TimelineForm";
            this.Size = new System.Drawing.Size(843, 554);
            this.TabIndexChanged += new System.EventHandler(this.TimelineForm_TabIndexChanged);
            this.grpFourPts.ResumeLayout(false);
            this.grpFourPts.PerformLayout();
            this.grpSelEvents.ResumeLayout(false);
            this.grpSelEvents.PerformLayout();
            this.grpMarkerWiz.ResumeLayout(false);
            this.grpMarkerWiz.PerformLayout();
            this.grpGapWiz.ResumeLayout(false);
            this.grpGapWiz.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPBRate)).EndInit();
            this.grpDelMark.ResumeLayout(false);
            this.grpDelMark.PerformLayout();
            this.grpEGC.ResumeLayout(false);
            this.grpEGC.PerformLayout();
            this.grpConvMark.ResumeLayout(false);
            this.grpConvMark.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Button Events
        /// <summary>
        /// Passes the six selection options in positional order to SelEvents as one undo step. This
        /// is the only run button that leaves the ruler start time untouched.
        /// </summary>
        void btnSelEvents_Click(object sender, System.EventArgs e) {
            Timeline tm = new Timeline(SharedVars.Vegas);
            using (UndoBlock undo = new UndoBlock("Select Events")) {
                tm.SelEvents(chkABC.Checked, chkSEL.Checked, chkAAC.Checked, chkSTR.Checked, chkIUC.Checked, chkSPC.Checked);
            }
            // Called after the undo block is disposed, so the step is closed before focus moves.
            new Common(SharedVars.Vegas).FocusToVegas();
        }

        /// <summary>
        /// Selection-area-only cannot combine with before- or after-cursor. Checking it clears
        /// both, and checking either of them clears it through the two handlers below.
        /// </summary>
        void chkSEL_CheckedChanged(object sender, System.EventArgs e) {
            if (chkSEL.Checked) {
                chkABC.Checked = false;
                chkAAC.Checked = false;
            }
        }

        void chkABC_CheckedChanged(object sender, System.EventArgs e) {
            if (chkABC.Checked) {
                chkSEL.Checked = false;
            }
        }

        void chkAAC_CheckedChanged(object sender, System.EventArgs e) {
            if (chkAAC.Checked) {
                chkSEL.Checked = false;
            }
        }

        /// <summary>
        /// The ruler start is saved, set to zero for the call and restored in finally. If EGC
        /// throws, the project's ruler offset is still put back, and the restore happens inside the
        /// undo block.
        /// </summary>
        void btnEGC_Click(object sender, System.EventArgs e) {
            Timeline tm = new Timeline(SharedVars.Vegas);
            using (UndoBlock undo = new UndoBlock("Extract Good Clips")) {
                Timecode StartTime = SharedVars.Vegas.Project.Ruler.StartTime;
                SharedVars.Vegas.Project.Ruler.StartTime = new Timecode(0.00);
                try {
                    // All ten options go in positional order; the gap length and the playback rate
                    // travel as text.
                    tm.EGC(chkEGCKeepOrg.Checked, chkEGCDelMarks.Checked, chkEGCMC.Checked, chkEGCDeGap.Checked, chkEGCCursor.Checked, txtEGCGapLen.Text, chkEGCSubClip.Checked, chkEGCPBRate.Checked, numPBRate.Text, chkPSelArea.Checked);
                } finally {
                    SharedVars.Vegas.Project.Ruler.StartTime = StartTime;
                }
            }
            new Common(SharedVars.Vegas).FocusToVegas();
        }

        /// <summary>
        /// Same pattern as Extract Good Clips: one undo step with the ruler start zeroed during the
        /// call and restored after it.
        /// </summary>
        void btnDelMark_Click(object sender, System.EventArgs e) {
            Timeline tm = new Timeline(SharedVars.Vegas);
            using (UndoBlock undo = new UndoBlock("Delete Markers")) {
                Timecode StartTime = SharedVars.Vegas.Project.Ruler.StartTime;
                SharedVars.Vegas.Project.Ruler.StartTime = new Timecode(0.00);
                // Three area flags come first, then the four marker-type flags.
                tm.DelMarks(chkdmABC.Checked, chkdmSel.Checked, chkdmAAC.Checked, chkdmMrk.Checked, chkdmCMrk.Checked, chkdmReg.Checked, chkdmCD.Checked);
                SharedVars.Vegas.Project.Ruler.StartTime = StartTime;
            }
            new Common(SharedVars.Vegas).FocusToVegas();
        }

        /// <summary>
        /// Before-cursor excludes selection-only. Clearing it also clears All Markers, because All
        /// Markers means both cursor sides.
        /// </summary>
        void chkdmABC_CheckedChanged(object sender, System.EventArgs e) {
            if (chkdmABC.Checked) {
                chkdmSel.Checked = false;
            }
            else chkDMAll.Checked = false;
        }

        /// <summary>
        /// Mirror of the before-cursor rule for the after-cursor box.
        /// </summary>
        void chkdmAAC_CheckedChanged(object sender, System.EventArgs e) {
            if (chkdmAAC.Checked) {
                chkdmSel.Checked = false;
            }
            else chkDMAll.Checked = false;
        }

        /// <summary>
        /// Selection-only drops both cursor sides and All Markers. Unchecking it restores none of
        /// them.
        /// </summary>
        void chkdmSel_CheckedChanged(object sender, System.EventArgs e) {
            if (chkdmSel.Checked) {
                chkdmABC.Checked = false;
                chkdmAAC.Checked = false;
                chkDMAll.Checked = false;
            }
        }

        /// <summary>
        /// Gap and Overlap exclude each other. Unchecking one does not check the other, so both can
        /// be off.
        /// </summary>
        void chkDG_CheckedChanged(object sender, System.EventArgs e) {
            if (chkDG.Checked) {
                chkDoDissolve.Checked = false;
            }
        }

        void chkDoDissolve_CheckedChanged(object sender, System.EventArgs e) {
            if (chkDoDissolve.Checked) {
                chkDG.Checked = false;
            }
        }

        /// <summary>
        /// Marker options are passed in positional order; the interval and the fill count go as raw
        /// text for MarkerWizard to interpret.
        /// </summary>
        void btnMarkerWiz_Click(object sender, System.EventArgs e) {
            Timeline tm = new Timeline(SharedVars.Vegas);
            using (UndoBlock undo = new UndoBlock("Create Markers")) {
                Timecode StartTime = SharedVars.Vegas.Project.Ruler.StartTime;
                SharedVars.Vegas.Project.Ruler.StartTime = new Timecode(0.00);
                try {
                    tm.MarkerWizard(chkMarkEvents.Checked, chkMarkRenum.Checked, MarkerIntBox.Text, chkMarkCursor.Checked, chkRegions.Checked, chkTake.Checked, chkSplit.Checked, chkSelArea.Checked, chkCD.Checked, chkMFill.Checked, txtMFill.Text, chkComment.Checked);
                } finally {
                    SharedVars.Vegas.Project.Ruler.StartTime = StartTime;
                }
            }
            new Common(SharedVars.Vegas).FocusToVegas();
        }

        /// <summary>
        /// The ruler is zeroed before the amount text is parsed. The failure path puts the old
        /// start back before showing the message and returning, so nothing is changed and no undo
        /// step is made.
        /// </summary>
        void btnGapWiz_Click(object sender, System.EventArgs e) {
            Timeline tm = new Timeline(SharedVars.Vegas);
            Timecode StartTime = SharedVars.Vegas.Project.Ruler.StartTime;
            SharedVars.Vegas.Project.Ruler.StartTime = new Timecode(0.00);
            Timecode tempAmt;
            try { tempAmt = new Timecode(GWDefaultDissolveBox.Text); }
            catch { SharedVars.Vegas.Project.Ruler.StartTime = StartTime; MessageBox.Show("The amount is not a valid timecode."); return; }
            // A gap is expressed as a negative overlap. Example: 00:00:01:00 with Gap checked
            // becomes 0 minus one second, so minus one second is passed. With Gap clear the
            // positive value goes through unchanged, including when Overlap is also clear.
            if (chkDG.Checked) tempAmt = new Timecode(0.00) - tempAmt;
            using (UndoBlock undo = new UndoBlock("Gap/Overlap")) {
                // The first two flags are fixed at false and true here; the remaining options come
                // from the panel.
                tm.GapWizard(false, true, chkMO.Checked, tempAmt, chkGapSel.Checked, chkIgnoreCommand.Checked);
            }
            // Here the restore comes after the undo block has closed, not inside it.
            SharedVars.Vegas.Project.Ruler.StartTime = StartTime;
            new Common(SharedVars.Vegas).FocusToVegas();
        }

        /// <summary>
        /// The distance is passed as text, and the ruler start is restored in finally even if
        /// FPWizard throws.
        /// </summary>
        void btnFourPts_Click(object sender, System.EventArgs e) {
            Timeline tm = new Timeline(SharedVars.Vegas);
            using (UndoBlock undo = new UndoBlock("Four Points")) {
                Timecode StartTime = SharedVars.Vegas.Project.Ruler.StartTime;
                SharedVars.Vegas.Project.Ruler.StartTime = new Timecode(0.00);
                try {
                    tm.FPWizard(chkVolume.Checked, chkVelocity.Checked, chkComposite.Checked, txtFPDist.Text, chkTrk.Checked, chkSelTrack.Checked);
                } finally {
                    SharedVars.Vegas.Project.Ruler.StartTime = StartTime;
                }
            }
            new Common(SharedVars.Vegas).FocusToVegas();
        }

        /// <summary>
        /// Equal indexes mean the same marker type, for example 2 and 2, Command Markers to Command
        /// Markers. The handler stops with a message before any undo block or ruler change.
        /// </summary>
        void btnConvMark_Click(object sender, EventArgs e) {
            if (cmbConvFrom.SelectedIndex == cmbConvTo.SelectedIndex) {
                MessageBox.Show("You cannot convert from and to the same type of marker.");
                return;
            }
            Timeline tm = new Timeline(SharedVars.Vegas);
            using (UndoBlock undo = new UndoBlock("Convert Markers")) {
                Timecode StartTime = SharedVars.Vegas.Project.Ruler.StartTime;
                SharedVars.Vegas.Project.Ruler.StartTime = new Timecode(0.00);
                // Passes combo indexes, so 0 to 1 converts Markers to Regions, the recalled
                // default.
                tm.ConvertMarkers(cmbConvFrom.SelectedIndex, cmbConvTo.SelectedIndex, chkDelOldMarkers.Checked, chkCopyText.Checked);
                SharedVars.Vegas.Project.Ruler.StartTime = StartTime;
            }
            new Common(SharedVars.Vegas).FocusToVegas();
        }

        void ChkGapSelCheckedChanged(object sender, EventArgs e) {

        }

        /// <summary>
        /// Placing markers at each event and renumbering all markers exclude each other; checking
        /// either clears the other.
        /// </summary>
        void chkMarkEvents_CheckedChanged(object sender, System.EventArgs e) {
            if (chkMarkEvents.Checked) {
                chkMarkRenum.Checked = false;
            }
        }

        void chkMarkRenum_CheckedChanged(object sender, System.EventArgs e) {
            if (chkMarkRenum.Checked) {
                chkMarkEvents.Checked = false;
            }
        }
        /// <summary>
        /// Checking All Markers turns on both cursor sides and clears selection-only; the chkdmABC
        /// handler it triggers also clears chkdmSel. Unchecking it changes nothing else.
        /// </summary>
        void chkDMAll_CheckedChanged(object sender, System.EventArgs e) {
            if (chkDMAll.Checked) {
                chkdmABC.Checked = true;
                chkdmSel.Checked = false;
                chkdmAAC.Checked = true;
            }
        }
        /// <summary>
        /// Checks all four type boxes. Their handlers react only to unchecking, so this does not
        /// loop back.
        /// </summary>
        void chkDMAllTypes_CheckedChanged(object sender, System.EventArgs e) {
            if (chkDMAllTypes.Checked) {
                chkdmMrk.Checked = true;
                chkdmCMrk.Checked = true;
                chkdmReg.Checked = true;
                chkdmCD.Checked = true;
            }
        }
        /// <summary>
        /// Clearing any type box drops All Marker Types, so it stays checked only while all four
        /// remain checked.
        /// </summary>
        void chkdmMrk_CheckedChanged(object sender, System.EventArgs e) {
            if (!chkdmMrk.Checked) chkDMAllTypes.Checked = false;
        }
        void chkdmCMrk_CheckedChanged(object sender, System.EventArgs e) {
            if (!chkdmCMrk.Checked) chkDMAllTypes.Checked = false;
        }
        void chkdmReg_CheckedChanged(object sender, System.EventArgs e) {
            if (!chkdmReg.Checked) chkDMAllTypes.Checked = false;
        }
        void chkdmCD_CheckedChanged(object sender, System.EventArgs e) {
            if (!chkdmCD.Checked) chkDMAllTypes.Checked = false;
        }

        /// <summary>
        /// Regions and CD tracks are exclusive output kinds; checking one clears the other.
        /// </summary>
        void chkRegions_CheckedChanged(object sender, System.EventArgs e) {
            if (chkRegions.Checked) chkCD.Checked = false;
        }
        void chkCD_CheckedChanged(object sender, System.EventArgs e) {
            if (chkCD.Checked) chkRegions.Checked = false;
        }
        /// <summary>
        /// Naming by take comment and by take name exclude each other.
        /// </summary>
        void chkComment_CheckedChanged(object sender, System.EventArgs e) {
            if (chkComment.Checked) chkTake.Checked = false;
        }
        void chkTake_CheckedChanged(object sender, System.EventArgs e) {
            if (chkTake.Checked) chkComment.Checked = false;
        }
        /// <summary>
        /// Whenever TabIndex changes, the stored defaults are reloaded. If Tag names one of four
        /// operations, that operation then runs at once with the reloaded options. The comparison
        /// is upper-cased, so "tml-four points" also matches. Tag must be non-null here because
        /// ToString is called on it.
        /// </summary>
        void TimelineForm_TabIndexChanged(object sender, System.EventArgs e) {
            RecallDefaults();
            if (this.Tag.ToString().ToUpper() == "TML-SELECT EVENTS") btnSelEvents_Click(this, System.EventArgs.Empty);
            if (this.Tag.ToString().ToUpper() == "TML-GAP/OVERLAP") btnGapWiz_Click(this, System.EventArgs.Empty);
            if (this.Tag.ToString().ToUpper() == "TML-DELETE MARKERS") btnDelMark_Click(this, System.EventArgs.Empty);
            if (this.Tag.ToString().ToUpper() == "TML-FOUR POINTS") btnFourPts_Click(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Runs when this button is checked and when it is cleared, since Checked is not tested;
        /// either way it shows this button's panel.
        /// </summary>
        private void rbSelEvents_CheckedChanged(object sender, EventArgs e) {
            ShowParms("grpSelEvents", false);
        }

        private void rbGapWiz_CheckedChanged(object sender, EventArgs e) {
            ShowParms("grpGapWiz", false);
        }

        private void rbEGC_CheckedChanged(object sender, EventArgs e) {
            ShowParms("grpEGC", false);
        }

        private void rbMarkerWiz_CheckedChanged(object sender, EventArgs e) {
            ShowParms("grpMarkerWiz", false);
        }

        private void rbDelMark_CheckedChanged(object sender, EventArgs e) {
            ShowParms("grpDelMark", false);
        }

        private void rbConvMark_CheckedChanged(object sender, EventArgs e) {
            ShowParms("grpConvMark", false);
        }

        private void rbFourPts_CheckedChanged(object sender, EventArgs e) {
            ShowParms("grpFourPts", false);
        }

        /// <summary>
        /// Saves only the options of the panel now shown; the panel choice itself was already saved
        /// by ShowParms.
        /// </summary>
        private void btnSaveDefaults_Click(object sender, EventArgs e) {
            SaveDefaults();
        }

        #endregion
    }
}
