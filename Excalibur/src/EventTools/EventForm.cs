/*
 * A user control that runs event-editing operations on the Vegas timeline through the ScriptPortal
 * API. Each action button builds an EventTools over SharedVars.Vegas and runs one of its methods
 * inside an UndoBlock named after the action. It then hands focus back to Vegas through
 * Common.FocusToVegas. Five radio buttons pick which settings group is shown; ShowParms shows that
 * one group at a fixed spot and records the choice in SharedVars.Eventtools and in the config file
 * at SharedVars.ScriptFile. When TabIndexChanged fires, the control reloads saved settings,
 * refills the transition preset list and, if its Tag names an action, runs that action at once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using ScriptPortal.Vegas;
using System.ComponentModel;


namespace Excalibur.EventTools
{
    /// <summary>
    /// Holds no settings of its own beyond its controls; every value it reads or saves goes through
    /// the config file named by SharedVars.ScriptFile.
    /// </summary>
    public class EventForm : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.GroupBox grpOverlap;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.ComboBox cmbOverType;
        private System.Windows.Forms.TextBox txtOverlap;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Button btnOverlap;
        private System.Windows.Forms.GroupBox grpPBS;
        /// <summary>
        /// A NumericUpDown, but it is read and written through its Text, both when recalling
        /// defaults and when parsed with Convert.ToInt32 for the scrapbook action.
        /// </summary>
        private System.Windows.Forms.NumericUpDown txtPctRotate;
        private System.Windows.Forms.TextBox txtMaxAngle;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkRotate;
        private System.Windows.Forms.CheckBox chkRIF;
        private System.Windows.Forms.CheckBox chkAutoPan;
        private System.Windows.Forms.CheckBox chkMatchAspect;
        private System.Windows.Forms.ComboBox cmbPBSDir;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.TextBox txtPBSDist;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Button btnPBS;
        private System.Windows.Forms.GroupBox grpLogo;
        private System.Windows.Forms.TextBox txtYPos;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtXPos;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkDoPos;
        private System.Windows.Forms.Button btnLogo;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnMarker;
        private System.Windows.Forms.Button btnMarkerSplit;
        private System.Windows.Forms.Button btnRandom;
        private System.Windows.Forms.Button btnMA;
        private System.Windows.Forms.Button btnUnsplit;
        private System.Windows.Forms.GroupBox grpFade;
        private System.Windows.Forms.ComboBox cmbOut;
        private System.Windows.Forms.ComboBox cmbIn;
        private System.Windows.Forms.CheckBox chkDoOut;
        private System.Windows.Forms.CheckBox chkDoIn;
        private System.Windows.Forms.CheckBox chkNoEnd;
        private System.Windows.Forms.CheckBox chkNoFront;
        private System.Windows.Forms.CheckBox chkDoEnd;
        private System.Windows.Forms.CheckBox chkDoFront;
        private System.Windows.Forms.TextBox txtFadeOut;
        private System.Windows.Forms.TextBox txtFadeIn;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Button btnFade;
        private System.Windows.Forms.GroupBox grpApplyEffects;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnAdd;
        /// <summary>
        /// The chosen transition presets, in "plugin:preset" form; every item here, selected or
        /// not, is passed to EventTools.Transitions.
        /// </summary>
        private System.Windows.Forms.ListBox cmbVidEff;
        /// <summary>
        /// All available transition presets, filled by SetTransitionPresets and kept sorted by the
        /// list box itself.
        /// </summary>
        private System.Windows.Forms.ListBox cmbAEEffect;
        private System.Windows.Forms.Button btnApplyEffects;
        private System.Windows.Forms.CheckBox chkATFadeIn;
        private System.Windows.Forms.CheckBox chkATFadeOut;
        private System.Windows.Forms.RadioButton rbFade;
        private System.Windows.Forms.RadioButton rbOverlap;
        private System.Windows.Forms.RadioButton rbPBS;
        private System.Windows.Forms.RadioButton rbApplyEffects;
        private System.Windows.Forms.RadioButton rbLogo;
        private System.Windows.Forms.Button btnSaveDefaults;
        private System.Windows.Forms.CheckBox chkSync;
        /// <summary>
        /// Container created in InitializeComponent that owns toolTip1, so disposing it releases
        /// the tooltip as well.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Only builds the controls; saved settings and the preset list are not loaded until
        /// TabIndexChanged fires.
        /// </summary>
        public EventForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Loads every group's saved values into its controls, whichever group is visible, so any
        /// later action or save sees the stored settings. Keys sit under the "event" section;
        /// several keys differ from the control names (MatchAspect, AutoPan, RIF, DoPos), and
        /// SaveDefaults must use the same spellings or values will not round-trip.
        /// </summary>
        void RecallDefaults()
        {
            Common Common = new Common(SharedVars.Vegas);

            Config Cfg = new Config();

            Cfg.cfgFile = SharedVars.ScriptFile;

            // The key and closing bracket are appended per setting, giving for example
            // //event//add[@key='txtFadeIn'].
            string xpath = "//event//add[@key=";

            // Shows the group stored in SharedVars.Eventtools and checks its radio button; this
            // also writes the group name back to the appSettings section before any value is read.
            ShowParms(SharedVars.Eventtools, true);

            // fade
            txtFadeIn.Text = Common.ReadParam(Cfg, xpath + "'txtFadeIn']", "00:00:01:00");
            // Each read passes a fallback string next to the key; the time fields use
            // "00:00:01:00".
            txtFadeOut.Text = Common.ReadParam(Cfg, xpath + "'txtFadeOut']", "00:00:01:00");
            // Stored booleans are the "True"/"False" strings written by bool.ToString in
            // SaveDefaults, which Convert.ToBoolean reads back.
            chkDoFront.Checked = Convert.ToBoolean(Common.ReadParam(Cfg, xpath + "'chkDoFront']", "False"));
            chkDoEnd.Checked = Convert.ToBoolean(Common.ReadParam(Cfg, xpath + "'chkDoEnd']", "False"));
            chkNoFront.Checked = Convert.ToBoolean(Common.ReadParam(Cfg, xpath + "'chkNoFront']", "False"));
            chkNoEnd.Checked = Convert.ToBoolean(Common.ReadParam(Cfg, xpath + "'chkNoEnd']", "False"));
            chkDoIn.Checked = Convert.ToBoolean(Common.ReadParam(Cfg, xpath + "'chkDoIn']", "False"));
            chkDoOut.Checked = Convert.ToBoolean(Common.ReadParam(Cfg, xpath + "'chkDoOut']", "False"));
            // The stored index must lie within the list's items; index 0 here is "Sharp" in the
            // five-entry Sharp/Slow/Linear/Fast/Smooth list.
            cmbIn.SelectedIndex = Convert.ToInt32(Common.ReadParam(Cfg, xpath + "'cmbIn']", "0"));
            cmbOut.SelectedIndex = Convert.ToInt32(Common.ReadParam(Cfg, xpath + "'cmbOut']", "0"));

            // overlap
            txtOverlap.Text = Common.ReadParam(Cfg, xpath + "'txtOverlap']", "00:00:01:00");
            // Index 0 is "Move B" of the Move B / Extend A / Prepend B choices.
            cmbOverType.SelectedIndex = Convert.ToInt32(Common.ReadParam(Cfg, xpath + "'cmbOverType']", "0"));
            chkSync.Checked = Convert.ToBoolean(Common.ReadParam(Cfg, xpath + "'chkSync']", "False"));

            // Processing via Effects
            chkATFadeIn.Checked = Convert.ToBoolean(Common.ReadParam(Cfg, xpath + "'chkATFadeIn']", "True"));
            chkATFadeOut.Checked = Convert.ToBoolean(Common.ReadParam(Cfg, xpath + "'chkATFadeOut']", "False"));

            // pbs
            txtPBSDist.Text = Common.ReadParam(Cfg, xpath + "'txtPBSDist']", "20");
            // Fallback 3 selects "Random", the last of In/Out/Alternate/Random.
            cmbPBSDir.SelectedIndex = Convert.ToInt32(Common.ReadParam(Cfg, xpath + "'cmbPBSDir']", "3"));
            chkMatchAspect.Checked = Convert.ToBoolean(Common.ReadParam(Cfg, xpath + "'MatchAspect']", "True"));
            chkAutoPan.Checked = Convert.ToBoolean(Common.ReadParam(Cfg, xpath + "'AutoPan']", "True"));
            chkRIF.Checked = Convert.ToBoolean(Common.ReadParam(Cfg, xpath + "'RIF']", "True"));
            chkRotate.Checked = Convert.ToBoolean(Common.ReadParam(Cfg, xpath + "'chkRotate']", "True"));
            txtMaxAngle.Text = Common.ReadParam(Cfg, xpath + "'txtMaxAngle']", "15");
            // Sets the NumericUpDown through its text; the fallback 80 lies inside the control's
            // range, since the designer leaves its limits unset.
            txtPctRotate.Text = Common.ReadParam(Cfg, xpath + "'txtPctRotate']", "80");

            // logo
            txtXPos.Text = Common.ReadParam(Cfg, xpath + "'txtXPos']", "500");
            txtYPos.Text = Common.ReadParam(Cfg, xpath + "'txtYPos']", "350");
            chkDoPos.Checked = Convert.ToBoolean(Common.ReadParam(Cfg, xpath + "'DoPos']", "False"));
        }

        /// <summary>
        /// Writes only the settings of the group whose radio button is checked, so values stored
        /// for the other groups stay as they were. Text fields are saved exactly as typed, with no
        /// validation.
        /// </summary>
        void SaveDefaults()
        {
            Config Cfg = new Config();

            // The same file RecallDefaults reads, so a save is seen on the next recall.
            Cfg.cfgFile = SharedVars.ScriptFile;

            string xpath = "//event//add[@key=";

            // Fade
            if (rbFade.Checked)
            {
                Cfg.SetValue(xpath + "'txtFadeIn']", txtFadeIn.Text);
                Cfg.SetValue(xpath + "'txtFadeOut']", txtFadeOut.Text);
                Cfg.SetValue(xpath + "'chkDoFront']", chkDoFront.Checked.ToString());
                Cfg.SetValue(xpath + "'chkDoEnd']", chkDoEnd.Checked.ToString());
                Cfg.SetValue(xpath + "'chkNoFront']", chkNoFront.Checked.ToString());
                Cfg.SetValue(xpath + "'chkNoEnd']", chkNoEnd.Checked.ToString());
                Cfg.SetValue(xpath + "'chkDoIn']", chkDoIn.Checked.ToString());
                Cfg.SetValue(xpath + "'chkDoOut']", chkDoOut.Checked.ToString());
                Cfg.SetValue(xpath + "'cmbIn']", cmbIn.SelectedIndex.ToString());
                Cfg.SetValue(xpath + "'cmbOut']", cmbOut.SelectedIndex.ToString());
            }

            // Overlap
            if (rbOverlap.Checked)
            {
                Cfg.SetValue(xpath + "'txtOverlap']", txtOverlap.Text);
                Cfg.SetValue(xpath + "'cmbOverType']", cmbOverType.SelectedIndex.ToString());
                Cfg.SetValue(xpath + "'chkSync']", chkSync.Checked.ToString());
            }

            // Processing via Effects
            if (rbApplyEffects.Checked)
            {
                Cfg.SetValue(xpath + "'chkATFadeIn']", chkATFadeIn.Checked.ToString());
                Cfg.SetValue(xpath + "'chkATFadeOut']", chkATFadeOut.Checked.ToString());
            }

            // pbs
            if (rbPBS.Checked)
            {
                Cfg.SetValue(xpath + "'txtPBSDist']", txtPBSDist.Text);
                Cfg.SetValue(xpath + "'cmbPBSDir']", cmbPBSDir.SelectedIndex.ToString());
                Cfg.SetValue(xpath + "'MatchAspect']", chkMatchAspect.Checked.ToString());
                Cfg.SetValue(xpath + "'AutoPan']", chkAutoPan.Checked.ToString());
                Cfg.SetValue(xpath + "'RIF']", chkRIF.Checked.ToString());
                Cfg.SetValue(xpath + "'chkRotate']", chkRotate.Checked.ToString());
                Cfg.SetValue(xpath + "'txtMaxAngle']", txtMaxAngle.Text);
                Cfg.SetValue(xpath + "'txtPctRotate']", txtPctRotate.Text);
            }

            // logo
            if (rbLogo.Checked)
            {
                Cfg.SetValue(xpath + "'txtXPos']", txtXPos.Text);
                Cfg.SetValue(xpath + "'txtYPos']", txtYPos.Text);
                Cfg.SetValue(xpath + "'DoPos']", chkDoPos.Checked.ToString());
            }
        }

        /// <summary>
        /// Adds one "PluginName:PresetName" entry to cmbAEEffect for each preset of each transition
        /// plug-in. Containers and packages are skipped, so only plug-ins that are themselves
        /// transitions contribute entries. The caller clears the list first; calling this twice
        /// without clearing would list every preset twice.
        /// </summary>
        void SetTransitionPresets()
        {
            // Loop through all available transitions.
            foreach (PlugInNode plugin in SharedVars.Vegas.Transitions)
            {
                if (!plugin.IsContainer && !plugin.IsPackage)
                {
                    foreach (EffectPreset preset in plugin.Presets)
                    {
                        try
                        {
                            // A preset whose entry cannot be added is skipped by the empty catch,
                            // and the loop moves on to the next one.
                            cmbAEEffect.Items.Add(plugin.Name + ":" + preset.Name);
                        }
                        catch { };
                    }
                }
            }
        }
        
        /// <summary>
        /// Shows the settings group whose name is given and hides the rest, then records that name
        /// as the last group used. checkbutton true also checks the matching radio button; the
        /// CheckedChanged handlers pass false, so ShowParms never sets a radio's Checked from
        /// inside a handler for the named groups.
        /// </summary>
        void ShowParms(string parmlist, bool checkbutton)
        {
            // Stored before the switch, so an unrecognised name is what gets saved, even though
            // the default case shows the fade group.
            SharedVars.Eventtools = parmlist;

            // Every group is hidden first, because all of them are moved to the same spot and only
            // one may show at a time.
            grpFade.Visible = false;
            grpOverlap.Visible = false;
            grpPBS.Visible = false;
            grpApplyEffects.Visible = false;
            grpLogo.Visible = false;

            switch (parmlist)
            {
                case "grpFade":
                    {
                        if (checkbutton)
                        {
                            rbFade.Checked = true;
                        }
                        grpFade.Visible = true;
                        // Top 40 and Left 220 override the designer location (591, 30 for this
                        // group), placing the group to the right of the radio buttons at x 178.
                        grpFade.Top = 40;
                        grpFade.Left = 220;
                    }
                    break;
                case "grpOverlap":
                    {
                        if (checkbutton)
                        {
                            rbOverlap.Checked = true;
                        }
                        grpOverlap.Visible = true;
                        grpOverlap.Top = 40;
                        grpOverlap.Left = 220;
                    }
                    break;
                case "grpPBS":
                    {
                        if (checkbutton)
                        {
                            rbPBS.Checked = true;
                        }
                        grpPBS.Visible = true;
                        grpPBS.Top = 40;
                        grpPBS.Left = 220;
                    }
                    break;
                case "grpApplyEffects":
                    {
                        if (checkbutton)
                        {
                            rbApplyEffects.Checked = true;
                        }
                        grpApplyEffects.Visible = true;
                        grpApplyEffects.Top = 40;
                        grpApplyEffects.Left = 220;
                    }
                    break;
                case "grpLogo":
                    {
                        if (checkbutton)
                        {
                            rbLogo.Checked = true;
                        }
                        grpLogo.Visible = true;
                        grpLogo.Top = 40;
                        grpLogo.Left = 220;
                    }
                    break;
                // Any other name, including one read from a fresh config file, falls back to the
                // fade group, and rbFade is checked even when checkbutton is false.
                default:
                    {
                        rbFade.Checked = true;
                        grpFade.Visible = true;
                        grpFade.Top = 40;
                        grpFade.Left = 220;
                    }
                    break;
            }

            // save the last tab used
            Config Cfg = new Config();

            Cfg.cfgFile = SharedVars.ScriptFile;

            // The last-used group is kept under appSettings, apart from the "event" keys used for
            // the settings themselves.
            string xpath = "//appSettings//add[@key=";

            Cfg.SetValue(xpath + "'Eventtools']", SharedVars.Eventtools);

        }
        /// <summary>
        /// Designer-built layout. Groups are placed at scattered design-time positions, which
        /// ShowParms overrides. The handler wiring here is the only link between controls and code,
        /// including the TabIndexChanged hook that loads settings.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventForm));
            this.grpOverlap = new System.Windows.Forms.GroupBox();
            this.chkSync = new System.Windows.Forms.CheckBox();
            this.label48 = new System.Windows.Forms.Label();
            this.cmbOverType = new System.Windows.Forms.ComboBox();
            this.txtOverlap = new System.Windows.Forms.TextBox();
            this.label47 = new System.Windows.Forms.Label();
            this.btnOverlap = new System.Windows.Forms.Button();
            this.grpPBS = new System.Windows.Forms.GroupBox();
            this.txtPctRotate = new System.Windows.Forms.NumericUpDown();
            this.txtMaxAngle = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.chkRotate = new System.Windows.Forms.CheckBox();
            this.chkRIF = new System.Windows.Forms.CheckBox();
            this.chkAutoPan = new System.Windows.Forms.CheckBox();
            this.chkMatchAspect = new System.Windows.Forms.CheckBox();
            this.cmbPBSDir = new System.Windows.Forms.ComboBox();
            this.label50 = new System.Windows.Forms.Label();
            this.txtPBSDist = new System.Windows.Forms.TextBox();
            this.label49 = new System.Windows.Forms.Label();
            this.btnPBS = new System.Windows.Forms.Button();
            this.grpLogo = new System.Windows.Forms.GroupBox();
            this.txtYPos = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtXPos = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkDoPos = new System.Windows.Forms.CheckBox();
            this.btnLogo = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnMarker = new System.Windows.Forms.Button();
            this.btnMarkerSplit = new System.Windows.Forms.Button();
            this.btnRandom = new System.Windows.Forms.Button();
            this.btnMA = new System.Windows.Forms.Button();
            this.btnUnsplit = new System.Windows.Forms.Button();
            this.cmbOut = new System.Windows.Forms.ComboBox();
            this.cmbIn = new System.Windows.Forms.ComboBox();
            this.chkDoOut = new System.Windows.Forms.CheckBox();
            this.chkDoIn = new System.Windows.Forms.CheckBox();
            this.chkNoEnd = new System.Windows.Forms.CheckBox();
            this.chkNoFront = new System.Windows.Forms.CheckBox();
            this.chkDoEnd = new System.Windows.Forms.CheckBox();
            this.chkDoFront = new System.Windows.Forms.CheckBox();
            this.txtFadeOut = new System.Windows.Forms.TextBox();
            this.txtFadeIn = new System.Windows.Forms.TextBox();
            this.label46 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.btnFade = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.cmbVidEff = new System.Windows.Forms.ListBox();
            this.cmbAEEffect = new System.Windows.Forms.ListBox();
            this.btnApplyEffects = new System.Windows.Forms.Button();
            this.chkATFadeIn = new System.Windows.Forms.CheckBox();
            this.chkATFadeOut = new System.Windows.Forms.CheckBox();
            this.grpFade = new System.Windows.Forms.GroupBox();
            this.grpApplyEffects = new System.Windows.Forms.GroupBox();
            this.rbFade = new System.Windows.Forms.RadioButton();
            this.rbOverlap = new System.Windows.Forms.RadioButton();
            this.rbPBS = new System.Windows.Forms.RadioButton();
            this.rbApplyEffects = new System.Windows.Forms.RadioButton();
            this.rbLogo = new System.Windows.Forms.RadioButton();
            this.btnSaveDefaults = new System.Windows.Forms.Button();
            this.grpOverlap.SuspendLayout();
            this.grpPBS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPctRotate)).BeginInit();
            this.grpLogo.SuspendLayout();
            this.grpFade.SuspendLayout();
            this.grpApplyEffects.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpOverlap
            // 
            this.grpOverlap.AutoSize = true;
            this.grpOverlap.Controls.Add(this.chkSync);
            this.grpOverlap.Controls.Add(this.label48);
            this.grpOverlap.Controls.Add(this.cmbOverType);
            this.grpOverlap.Controls.Add(this.txtOverlap);
            this.grpOverlap.Controls.Add(this.label47);
            this.grpOverlap.Location = new System.Drawing.Point(353, 423);
            this.grpOverlap.Name = "grpOverlap";
            this.grpOverlap.Size = new System.Drawing.Size(231, 110);
            this.grpOverlap.TabIndex = 8;
            this.grpOverlap.TabStop = false;
            // 
            // chkSync
            // 
            this.chkSync.AutoSize = true;
            this.chkSync.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkSync.Location = new System.Drawing.Point(8, 73);
            this.chkSync.Name = "chkSync";
            this.chkSync.Size = new System.Drawing.Size(190, 18);
            this.chkSync.TabIndex = 9;
            this.chkSync.Text = "Automaically Sync selected audio";
            this.toolTip1.SetToolTip(this.chkSync, "When checked, the audio selected will be automatically synced with the selected v" +
                    "ideo");
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(5, 43);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(83, 13);
            this.label48.TabIndex = 4;
            this.label48.Text = "Type of Overlap";
            this.toolTip1.SetToolTip(this.label48, "Whether the clip should move or one of the clips should be extended.");
            // 
            // cmbOverType
            // 
            this.cmbOverType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOverType.Items.AddRange(new object[] {
            "Move B",
            "Extend A",
            "Prepend B"});
            this.cmbOverType.Location = new System.Drawing.Point(126, 39);
            this.cmbOverType.Name = "cmbOverType";
            this.cmbOverType.Size = new System.Drawing.Size(96, 21);
            this.cmbOverType.TabIndex = 2;
            this.toolTip1.SetToolTip(this.cmbOverType, "Whether the clip should move or one of the clips should be extended.");
            // 
            // txtOverlap
            // 
            this.txtOverlap.Location = new System.Drawing.Point(127, 12);
            this.txtOverlap.Name = "txtOverlap";
            this.txtOverlap.Size = new System.Drawing.Size(88, 20);
            this.txtOverlap.TabIndex = 1;
            this.toolTip1.SetToolTip(this.txtOverlap, "The amount by which the clips should overlap.");
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(6, 16);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(83, 13);
            this.label47.TabIndex = 1;
            this.label47.Text = "Overlap Amount";
            this.toolTip1.SetToolTip(this.label47, "The amount by which the clips should overlap.");
            // 
            // btnOverlap
            // 
            this.btnOverlap.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOverlap.Location = new System.Drawing.Point(12, 53);
            this.btnOverlap.Name = "btnOverlap";
            this.btnOverlap.Size = new System.Drawing.Size(152, 32);
            this.btnOverlap.TabIndex = 3;
            this.btnOverlap.Text = "Overlap Previous Event";
            this.toolTip1.SetToolTip(this.btnOverlap, "Overlap the selected clip on the timeline with the previous clip on that same tr" +
                    "ack.");
            this.btnOverlap.Click += new System.EventHandler(this.btnOverlap_Click);
            // 
            // grpPBS
            // 
            this.grpPBS.AutoSize = true;
            this.grpPBS.Controls.Add(this.txtPctRotate);
            this.grpPBS.Controls.Add(this.txtMaxAngle);
            this.grpPBS.Controls.Add(this.label4);
            this.grpPBS.Controls.Add(this.label3);
            this.grpPBS.Controls.Add(this.chkRotate);
            this.grpPBS.Controls.Add(this.chkRIF);
            this.grpPBS.Controls.Add(this.chkAutoPan);
            this.grpPBS.Controls.Add(this.chkMatchAspect);
            this.grpPBS.Controls.Add(this.cmbPBSDir);
            this.grpPBS.Controls.Add(this.label50);
            this.grpPBS.Controls.Add(this.txtPBSDist);
            this.grpPBS.Controls.Add(this.label49);
            this.grpPBS.Location = new System.Drawing.Point(353, 168);
            this.grpPBS.Name = "grpPBS";
            this.grpPBS.Size = new System.Drawing.Size(231, 239);
            this.grpPBS.TabIndex = 9;
            this.grpPBS.TabStop = false;
            // 
            // txtPctRotate
            // 
            this.txtPctRotate.Location = new System.Drawing.Point(134, 150);
            this.txtPctRotate.Name = "txtPctRotate";
            this.txtPctRotate.Size = new System.Drawing.Size(56, 20);
            this.txtPctRotate.TabIndex = 6;
            this.toolTip1.SetToolTip(this.txtPctRotate, "Enter the odds of an image receiving rotation. Because many images rotate a very" +
                    " small amount, this percentage should be fairly high.");
            // 
            // txtMaxAngle
            // 
            this.txtMaxAngle.Location = new System.Drawing.Point(134, 126);
            this.txtMaxAngle.Name = "txtMaxAngle";
            this.txtMaxAngle.Size = new System.Drawing.Size(56, 20);
            this.txtMaxAngle.TabIndex = 5;
            this.toolTip1.SetToolTip(this.txtMaxAngle, "Enter the maximum angle for rotation - images will be randomly rotated from zero" +
                    " degrees up to this angle");
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 154);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(99, 13);
            this.label4.TabIndex = 17;
            this.label4.Text = "Chance of Rotation";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 130);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 13);
            this.label3.TabIndex = 16;
            this.label3.Text = "Max Angle";
            // 
            // chkRotate
            // 
            this.chkRotate.AutoSize = true;
            this.chkRotate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkRotate.Location = new System.Drawing.Point(6, 102);
            this.chkRotate.Name = "chkRotate";
            this.chkRotate.Size = new System.Drawing.Size(126, 18);
            this.chkRotate.TabIndex = 4;
            this.chkRotate.Text = "Add Image Rotation";
            this.toolTip1.SetToolTip(this.chkRotate, "Add an automatic rotation in addition to the panning and zooming");
            // 
            // chkRIF
            // 
            this.chkRIF.AutoSize = true;
            this.chkRIF.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkRIF.Location = new System.Drawing.Point(6, 178);
            this.chkRIF.Name = "chkRIF";
            this.chkRIF.Size = new System.Drawing.Size(148, 18);
            this.chkRIF.TabIndex = 7;
            this.chkRIF.Text = "Reduce Interlace Flicker";
            this.toolTip1.SetToolTip(this.chkRIF, "Set the Reduce Interlace Flicker setting on all events");
            // 
            // chkAutoPan
            // 
            this.chkAutoPan.AutoSize = true;
            this.chkAutoPan.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkAutoPan.Location = new System.Drawing.Point(6, 68);
            this.chkAutoPan.Name = "chkAutoPan";
            this.chkAutoPan.Size = new System.Drawing.Size(209, 18);
            this.chkAutoPan.TabIndex = 3;
            this.chkAutoPan.Text = "Automatically Pan in addition to Zoom";
            this.toolTip1.SetToolTip(this.chkAutoPan, "Apply a Pan at a random distance for all selected events");
            // 
            // chkMatchAspect
            // 
            this.chkMatchAspect.AutoSize = true;
            this.chkMatchAspect.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkMatchAspect.Location = new System.Drawing.Point(6, 202);
            this.chkMatchAspect.Name = "chkMatchAspect";
            this.chkMatchAspect.Size = new System.Drawing.Size(127, 18);
            this.chkMatchAspect.TabIndex = 8;
            this.chkMatchAspect.Text = "Apply Match Aspect";
            this.toolTip1.SetToolTip(this.chkMatchAspect, "Set the Pan/Crop \"Match Aspect\" setting on all events");
            // 
            // cmbPBSDir
            // 
            this.cmbPBSDir.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPBSDir.Items.AddRange(new object[] {
            "In",
            "Out",
            "Alternate",
            "Random"});
            this.cmbPBSDir.Location = new System.Drawing.Point(102, 36);
            this.cmbPBSDir.Name = "cmbPBSDir";
            this.cmbPBSDir.Size = new System.Drawing.Size(96, 21);
            this.cmbPBSDir.TabIndex = 2;
            this.toolTip1.SetToolTip(this.cmbPBSDir, "Specify the direction of the zooms - in/out/alternate/random.");
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(6, 40);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(49, 13);
            this.label50.TabIndex = 3;
            this.label50.Text = "Direction";
            this.toolTip1.SetToolTip(this.label50, "Specify the direction of the zooms - in/out/alternate/random.");
            // 
            // txtPBSDist
            // 
            this.txtPBSDist.Location = new System.Drawing.Point(102, 12);
            this.txtPBSDist.Name = "txtPBSDist";
            this.txtPBSDist.Size = new System.Drawing.Size(88, 20);
            this.txtPBSDist.TabIndex = 1;
            this.txtPBSDist.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.txtPBSDist, "Specify the distance of the zoom. The amount is entered as a percentage.");
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(6, 16);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(49, 13);
            this.label49.TabIndex = 1;
            this.label49.Text = "Distance";
            this.toolTip1.SetToolTip(this.label49, "Specify the distance of the zoom. The amount is entered as a percentage.");
            // 
            // btnPBS
            // 
            this.btnPBS.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnPBS.Location = new System.Drawing.Point(12, 91);
            this.btnPBS.Name = "btnPBS";
            this.btnPBS.Size = new System.Drawing.Size(152, 32);
            this.btnPBS.TabIndex = 9;
            this.btnPBS.Text = "Video Scrapbook";
            this.toolTip1.SetToolTip(this.btnPBS, "Create a motion slide show with movements on images.");
            this.btnPBS.Click += new System.EventHandler(this.btnPBS_Click);
            // 
            // grpLogo
            // 
            this.grpLogo.AutoSize = true;
            this.grpLogo.Controls.Add(this.txtYPos);
            this.grpLogo.Controls.Add(this.label2);
            this.grpLogo.Controls.Add(this.txtXPos);
            this.grpLogo.Controls.Add(this.label1);
            this.grpLogo.Controls.Add(this.chkDoPos);
            this.grpLogo.Location = new System.Drawing.Point(116, 458);
            this.grpLogo.Name = "grpLogo";
            this.grpLogo.Size = new System.Drawing.Size(231, 79);
            this.grpLogo.TabIndex = 11;
            this.grpLogo.TabStop = false;
            // 
            // txtYPos
            // 
            this.txtYPos.Location = new System.Drawing.Point(133, 40);
            this.txtYPos.Name = "txtYPos";
            this.txtYPos.Size = new System.Drawing.Size(56, 20);
            this.txtYPos.TabIndex = 3;
            this.txtYPos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.txtYPos, resources.GetString("txtYPos.ToolTip"));
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(94, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(25, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "/  Y";
            // 
            // txtXPos
            // 
            this.txtXPos.Location = new System.Drawing.Point(30, 40);
            this.txtXPos.Name = "txtXPos";
            this.txtXPos.Size = new System.Drawing.Size(56, 20);
            this.txtXPos.TabIndex = 2;
            this.txtXPos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.txtXPos, resources.GetString("txtXPos.ToolTip"));
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(14, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "X";
            // 
            // chkDoPos
            // 
            this.chkDoPos.AutoSize = true;
            this.chkDoPos.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkDoPos.Location = new System.Drawing.Point(8, 18);
            this.chkDoPos.Name = "chkDoPos";
            this.chkDoPos.Size = new System.Drawing.Size(114, 18);
            this.chkDoPos.TabIndex = 1;
            this.chkDoPos.Text = "Position the Logo";
            this.toolTip1.SetToolTip(this.chkDoPos, "After the logo is resized back to original size, move the logo to the specified p" +
                    "osition.");
            // 
            // btnLogo
            // 
            this.btnLogo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnLogo.Location = new System.Drawing.Point(12, 167);
            this.btnLogo.Name = "btnLogo";
            this.btnLogo.Size = new System.Drawing.Size(152, 32);
            this.btnLogo.TabIndex = 4;
            this.btnLogo.Text = "Logo Resize/Position";
            this.toolTip1.SetToolTip(this.btnLogo, "Resize your logo/bug back to the original size and, opitonally, position the log" +
                    "o/bug.");
            this.btnLogo.Click += new System.EventHandler(this.btnLogo_Click);
            // 
            // btnMarker
            // 
            this.btnMarker.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnMarker.Location = new System.Drawing.Point(12, 356);
            this.btnMarker.Name = "btnMarker";
            this.btnMarker.Size = new System.Drawing.Size(152, 32);
            this.btnMarker.TabIndex = 4;
            this.btnMarker.Text = "Events to Markers";
            this.toolTip1.SetToolTip(this.btnMarker, "Set the selected events to the marker locations and lengths");
            this.btnMarker.Click += new System.EventHandler(this.btnMarker_Click);
            // 
            // btnMarkerSplit
            // 
            this.btnMarkerSplit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnMarkerSplit.Location = new System.Drawing.Point(12, 318);
            this.btnMarkerSplit.Name = "btnMarkerSplit";
            this.btnMarkerSplit.Size = new System.Drawing.Size(152, 32);
            this.btnMarkerSplit.TabIndex = 3;
            this.btnMarkerSplit.Text = "Split at Markers";
            this.toolTip1.SetToolTip(this.btnMarkerSplit, "Will split all selected events at the marker locations");
            this.btnMarkerSplit.Click += new System.EventHandler(this.btnMarkerSplit_Click);
            // 
            // btnRandom
            // 
            this.btnRandom.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRandom.Location = new System.Drawing.Point(12, 279);
            this.btnRandom.Name = "btnRandom";
            this.btnRandom.Size = new System.Drawing.Size(152, 32);
            this.btnRandom.TabIndex = 2;
            this.btnRandom.Text = "Randomize Events";
            this.toolTip1.SetToolTip(this.btnRandom, "Take selected events on the selected track and randomly rearrange their order.");
            this.btnRandom.Click += new System.EventHandler(this.btnRandom_Click);
            // 
            // btnMA
            // 
            this.btnMA.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnMA.Location = new System.Drawing.Point(12, 243);
            this.btnMA.Name = "btnMA";
            this.btnMA.Size = new System.Drawing.Size(152, 32);
            this.btnMA.TabIndex = 1;
            this.btnMA.Text = "Match Aspect";
            this.toolTip1.SetToolTip(this.btnMA, "Set the Match Output Aspect for all selected events.");
            this.btnMA.Click += new System.EventHandler(this.btnMA_Click);
            // 
            // btnUnsplit
            // 
            this.btnUnsplit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnUnsplit.Location = new System.Drawing.Point(12, 204);
            this.btnUnsplit.Name = "btnUnsplit";
            this.btnUnsplit.Size = new System.Drawing.Size(152, 32);
            this.btnUnsplit.TabIndex = 0;
            this.btnUnsplit.Text = "Unsplit Media";
            this.toolTip1.SetToolTip(this.btnUnsplit, "Rejoins an event that has been split into consecutive segments and turns them bac" +
                    "k into a single event.");
            this.btnUnsplit.Click += new System.EventHandler(this.btnUnsplit_Click);
            // 
            // cmbOut
            // 
            this.cmbOut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOut.Items.AddRange(new object[] {
            "Sharp",
            "Slow",
            "Linear",
            "Fast",
            "Smooth"});
            this.cmbOut.Location = new System.Drawing.Point(105, 197);
            this.cmbOut.Name = "cmbOut";
            this.cmbOut.Size = new System.Drawing.Size(128, 21);
            this.cmbOut.TabIndex = 10;
            this.toolTip1.SetToolTip(this.cmbOut, "Specifies the type of fade for the fade out.");
            // 
            // cmbIn
            // 
            this.cmbIn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIn.Items.AddRange(new object[] {
            "Sharp",
            "Slow",
            "Linear",
            "Fast",
            "Smooth"});
            this.cmbIn.Location = new System.Drawing.Point(105, 170);
            this.cmbIn.Name = "cmbIn";
            this.cmbIn.Size = new System.Drawing.Size(128, 21);
            this.cmbIn.TabIndex = 5;
            this.toolTip1.SetToolTip(this.cmbIn, "Specifies the type of fade for the fade in.");
            // 
            // chkDoOut
            // 
            this.chkDoOut.AutoSize = true;
            this.chkDoOut.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkDoOut.Location = new System.Drawing.Point(9, 197);
            this.chkDoOut.Name = "chkDoOut";
            this.chkDoOut.Size = new System.Drawing.Size(95, 18);
            this.chkDoOut.TabIndex = 9;
            this.chkDoOut.Text = "Set Out Type";
            this.toolTip1.SetToolTip(this.chkDoOut, "If checked, the fade type will be changed.");
            // 
            // chkDoIn
            // 
            this.chkDoIn.AutoSize = true;
            this.chkDoIn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkDoIn.Location = new System.Drawing.Point(9, 170);
            this.chkDoIn.Name = "chkDoIn";
            this.chkDoIn.Size = new System.Drawing.Size(87, 18);
            this.chkDoIn.TabIndex = 4;
            this.chkDoIn.Text = "Set In Type";
            this.toolTip1.SetToolTip(this.chkDoIn, "If checked, the fade type will be changed.");
            // 
            // chkNoEnd
            // 
            this.chkNoEnd.AutoSize = true;
            this.chkNoEnd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkNoEnd.Location = new System.Drawing.Point(9, 138);
            this.chkNoEnd.Name = "chkNoEnd";
            this.chkNoEnd.Size = new System.Drawing.Size(133, 18);
            this.chkNoEnd.TabIndex = 8;
            this.chkNoEnd.Text = "No Fade-Out Change";
            this.toolTip1.SetToolTip(this.chkNoEnd, "If checked, the fade out amount of time will not change.");
            // 
            // chkNoFront
            // 
            this.chkNoFront.AutoSize = true;
            this.chkNoFront.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkNoFront.Location = new System.Drawing.Point(9, 116);
            this.chkNoFront.Name = "chkNoFront";
            this.chkNoFront.Size = new System.Drawing.Size(125, 18);
            this.chkNoFront.TabIndex = 3;
            this.chkNoFront.Text = "No Fade-In Change";
            this.toolTip1.SetToolTip(this.chkNoFront, "If checked, the fade in amount of time will not change.");
            // 
            // chkDoEnd
            // 
            this.chkDoEnd.AutoSize = true;
            this.chkDoEnd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkDoEnd.Location = new System.Drawing.Point(9, 94);
            this.chkDoEnd.Name = "chkDoEnd";
            this.chkDoEnd.Size = new System.Drawing.Size(115, 18);
            this.chkDoEnd.TabIndex = 7;
            this.chkDoEnd.Text = "Fade From Cursor";
            this.toolTip1.SetToolTip(this.chkDoEnd, "The fade out will fade all the way from the current cursor position.");
            // 
            // chkDoFront
            // 
            this.chkDoFront.AutoSize = true;
            this.chkDoFront.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkDoFront.Location = new System.Drawing.Point(9, 72);
            this.chkDoFront.Name = "chkDoFront";
            this.chkDoFront.Size = new System.Drawing.Size(105, 18);
            this.chkDoFront.TabIndex = 2;
            this.chkDoFront.Text = "Fade To Cursor";
            this.toolTip1.SetToolTip(this.chkDoFront, "The fade in will fade all the way to the current cursor postion.");
            // 
            // txtFadeOut
            // 
            this.txtFadeOut.Location = new System.Drawing.Point(102, 42);
            this.txtFadeOut.Name = "txtFadeOut";
            this.txtFadeOut.Size = new System.Drawing.Size(88, 20);
            this.txtFadeOut.TabIndex = 6;
            this.toolTip1.SetToolTip(this.txtFadeOut, "The amount of time the selected event(s) should fade out.");
            // 
            // txtFadeIn
            // 
            this.txtFadeIn.Location = new System.Drawing.Point(102, 16);
            this.txtFadeIn.Name = "txtFadeIn";
            this.txtFadeIn.Size = new System.Drawing.Size(88, 20);
            this.txtFadeIn.TabIndex = 1;
            this.toolTip1.SetToolTip(this.txtFadeIn, "The amount of time the selected event(s) should fade in.");
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(6, 46);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(51, 13);
            this.label46.TabIndex = 2;
            this.label46.Text = "Fade Out";
            this.toolTip1.SetToolTip(this.label46, "The amount of time the selected event(s) should fade out.");
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(6, 20);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(43, 13);
            this.label45.TabIndex = 1;
            this.label45.Text = "Fade In";
            this.toolTip1.SetToolTip(this.label45, "The amount of time the selected event(s) should fade in.");
            // 
            // btnFade
            // 
            this.btnFade.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnFade.Location = new System.Drawing.Point(12, 15);
            this.btnFade.Name = "btnFade";
            this.btnFade.Size = new System.Drawing.Size(152, 32);
            this.btnFade.TabIndex = 11;
            this.btnFade.Text = "Fade Events";
            this.toolTip1.SetToolTip(this.btnFade, "Control the fade IN and fade OUT of any video or audio event.");
            this.btnFade.Click += new System.EventHandler(this.btnFade_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.AutoSize = true;
            this.btnRemove.Location = new System.Drawing.Point(151, 104);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(57, 24);
            this.btnRemove.TabIndex = 3;
            this.btnRemove.Text = "Remove";
            this.toolTip1.SetToolTip(this.btnRemove, "Remove the selected effects.");
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.AutoSize = true;
            this.btnAdd.Location = new System.Drawing.Point(22, 104);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(56, 24);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = "Add";
            this.toolTip1.SetToolTip(this.btnAdd, "Select the chosen presets.");
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // cmbVidEff
            // 
            this.cmbVidEff.Location = new System.Drawing.Point(8, 134);
            this.cmbVidEff.Name = "cmbVidEff";
            this.cmbVidEff.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.cmbVidEff.Size = new System.Drawing.Size(216, 82);
            this.cmbVidEff.TabIndex = 4;
            this.toolTip1.SetToolTip(this.cmbVidEff, "Effect(s) and preset(s) to be applied or removed.");
            // 
            // cmbAEEffect
            // 
            this.cmbAEEffect.Location = new System.Drawing.Point(8, 16);
            this.cmbAEEffect.Name = "cmbAEEffect";
            this.cmbAEEffect.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.cmbAEEffect.Size = new System.Drawing.Size(216, 82);
            this.cmbAEEffect.Sorted = true;
            this.cmbAEEffect.TabIndex = 1;
            this.toolTip1.SetToolTip(this.cmbAEEffect, "Choose the effect(s) and preset(s) to be applied or removed.");
            // 
            // btnApplyEffects
            // 
            this.btnApplyEffects.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnApplyEffects.Location = new System.Drawing.Point(12, 129);
            this.btnApplyEffects.Name = "btnApplyEffects";
            this.btnApplyEffects.Size = new System.Drawing.Size(152, 32);
            this.btnApplyEffects.TabIndex = 5;
            this.btnApplyEffects.Text = "Apply Transitions";
            this.toolTip1.SetToolTip(this.btnApplyEffects, "Apply the specified transition(s) to all selected events.");
            this.btnApplyEffects.Click += new System.EventHandler(this.btnApplyEffects_Click);
            // 
            // chkATFadeIn
            // 
            this.chkATFadeIn.AutoSize = true;
            this.chkATFadeIn.Location = new System.Drawing.Point(14, 227);
            this.chkATFadeIn.Name = "chkATFadeIn";
            this.chkATFadeIn.Size = new System.Drawing.Size(62, 17);
            this.chkATFadeIn.TabIndex = 6;
            this.chkATFadeIn.Text = "Fade In";
            this.toolTip1.SetToolTip(this.chkATFadeIn, "Apply the transition to the fade-in on the events");
            // 
            // chkATFadeOut
            // 
            this.chkATFadeOut.AutoSize = true;
            this.chkATFadeOut.Location = new System.Drawing.Point(128, 227);
            this.chkATFadeOut.Name = "chkATFadeOut";
            this.chkATFadeOut.Size = new System.Drawing.Size(70, 17);
            this.chkATFadeOut.TabIndex = 7;
            this.chkATFadeOut.Text = "Fade Out";
            this.toolTip1.SetToolTip(this.chkATFadeOut, "Apply the transition to the fade-out on the events");
            // 
            // grpFade
            // 
            this.grpFade.AutoSize = true;
            this.grpFade.Controls.Add(this.cmbOut);
            this.grpFade.Controls.Add(this.cmbIn);
            this.grpFade.Controls.Add(this.chkDoOut);
            this.grpFade.Controls.Add(this.chkDoIn);
            this.grpFade.Controls.Add(this.chkNoEnd);
            this.grpFade.Controls.Add(this.chkNoFront);
            this.grpFade.Controls.Add(this.chkDoEnd);
            this.grpFade.Controls.Add(this.chkDoFront);
            this.grpFade.Controls.Add(this.txtFadeOut);
            this.grpFade.Controls.Add(this.txtFadeIn);
            this.grpFade.Controls.Add(this.label46);
            this.grpFade.Controls.Add(this.label45);
            this.grpFade.Location = new System.Drawing.Point(591, 30);
            this.grpFade.Name = "grpFade";
            this.grpFade.Size = new System.Drawing.Size(244, 237);
            this.grpFade.TabIndex = 7;
            this.grpFade.TabStop = false;
            // 
            // grpApplyEffects
            // 
            this.grpApplyEffects.AutoSize = true;
            this.grpApplyEffects.Controls.Add(this.chkATFadeOut);
            this.grpApplyEffects.Controls.Add(this.chkATFadeIn);
            this.grpApplyEffects.Controls.Add(this.btnRemove);
            this.grpApplyEffects.Controls.Add(this.btnAdd);
            this.grpApplyEffects.Controls.Add(this.cmbVidEff);
            this.grpApplyEffects.Controls.Add(this.cmbAEEffect);
            this.grpApplyEffects.Location = new System.Drawing.Point(590, 286);
            this.grpApplyEffects.Name = "grpApplyEffects";
            this.grpApplyEffects.Size = new System.Drawing.Size(241, 263);
            this.grpApplyEffects.TabIndex = 10;
            this.grpApplyEffects.TabStop = false;
            // 
            // rbFade
            // 
            this.rbFade.AutoSize = true;
            this.rbFade.Location = new System.Drawing.Point(178, 25);
            this.rbFade.Name = "rbFade";
            this.rbFade.Size = new System.Drawing.Size(14, 13);
            this.rbFade.TabIndex = 21;
            this.rbFade.TabStop = true;
            this.rbFade.UseVisualStyleBackColor = true;
            this.rbFade.CheckedChanged += new System.EventHandler(this.rbFade_CheckedChanged);
            // 
            // rbOverlap
            // 
            this.rbOverlap.AutoSize = true;
            this.rbOverlap.Location = new System.Drawing.Point(178, 63);
            this.rbOverlap.Name = "rbOverlap";
            this.rbOverlap.Size = new System.Drawing.Size(14, 13);
            this.rbOverlap.TabIndex = 22;
            this.rbOverlap.TabStop = true;
            this.rbOverlap.UseVisualStyleBackColor = true;
            this.rbOverlap.CheckedChanged += new System.EventHandler(this.rbOverlap_CheckedChanged);
            // 
            // rbPBS
            // 
            this.rbPBS.AutoSize = true;
            this.rbPBS.Location = new System.Drawing.Point(178, 101);
            this.rbPBS.Name = "rbPBS";
            this.rbPBS.Size = new System.Drawing.Size(14, 13);
            this.rbPBS.TabIndex = 23;
            this.rbPBS.TabStop = true;
            this.rbPBS.UseVisualStyleBackColor = true;
            this.rbPBS.CheckedChanged += new System.EventHandler(this.rbPBS_CheckedChanged);
            // 
            // rbApplyEffects
            // 
            this.rbApplyEffects.AutoSize = true;
            this.rbApplyEffects.Location = new System.Drawing.Point(178, 139);
            this.rbApplyEffects.Name = "rbApplyEffects";
            this.rbApplyEffects.Size = new System.Drawing.Size(14, 13);
            this.rbApplyEffects.TabIndex = 24;
            this.rbApplyEffects.TabStop = true;
            this.rbApplyEffects.UseVisualStyleBackColor = true;
            this.rbApplyEffects.CheckedChanged += new System.EventHandler(this.rbApplyEffects_CheckedChanged);
            // 
            // rbLogo
            // 
            this.rbLogo.AutoSize = true;
            this.rbLogo.Location = new System.Drawing.Point(178, 177);
            this.rbLogo.Name = "rbLogo";
            this.rbLogo.Size = new System.Drawing.Size(14, 13);
            this.rbLogo.TabIndex = 25;
            this.rbLogo.TabStop = true;
            this.rbLogo.UseVisualStyleBackColor = true;
            this.rbLogo.CheckedChanged += new System.EventHandler(this.rbLogo_CheckedChanged);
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
            // EventForm
            // 
            this.AutoSize = true;
            this.Controls.Add(this.btnSaveDefaults);
            this.Controls.Add(this.rbLogo);
            this.Controls.Add(this.rbApplyEffects);
            this.Controls.Add(this.rbPBS);
            this.Controls.Add(this.rbOverlap);
            this.Controls.Add(this.rbFade);
            this.Controls.Add(this.btnLogo);
            this.Controls.Add(this.btnUnsplit);
            this.Controls.Add(this.btnMA);
            this.Controls.Add(this.btnRandom);
            this.Controls.Add(this.btnOverlap);
            this.Controls.Add(this.btnMarkerSplit);
            this.Controls.Add(this.btnMarker);
            this.Controls.Add(this.btnApplyEffects);
            this.Controls.Add(this.grpPBS);
            this.Controls.Add(this.grpLogo);
            this.Controls.Add(this.grpFade);
            this.Controls.Add(this.grpApplyEffects);
            this.Controls.Add(this.btnFade);
            this.Controls.Add(this.grpOverlap);
            this.Controls.Add(this.btnPBS);
            this.Name = "EventForm";
            this.Size = new System.Drawing.Size(838, 552);
            this.TabIndexChanged += new System.EventHandler(this.EventForm_TabIndexChanged);
            this.grpOverlap.ResumeLayout(false);
            this.grpOverlap.PerformLayout();
            this.grpPBS.ResumeLayout(false);
            this.grpPBS.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPctRotate)).EndInit();
            this.grpLogo.ResumeLayout(false);
            this.grpLogo.PerformLayout();
            this.grpFade.ResumeLayout(false);
            this.grpFade.PerformLayout();
            this.grpApplyEffects.ResumeLayout(false);
            this.grpApplyEffects.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void btnMA_Click(object sender, EventArgs e)
        {
            // A new EventTools is built for every click, so no state carries from one action to
            // the next.
            EventTools EventTools = new EventTools(SharedVars.Vegas);

            // The using block makes the call a single undo step named "Match Aspect", and the
            // block is disposed even if the call throws.
            using (new UndoBlock("Match Aspect"))
            {
                EventTools.MatchAspect();
            }

            // Runs after the undo block has closed, so focus returns to Vegas only once the edits
            // are complete.
            new Common(SharedVars.Vegas).FocusToVegas();
        }

        private void btnUnsplit_Click(object sender, EventArgs e)
        {
            EventTools EventTools = new EventTools(SharedVars.Vegas);

            using (new UndoBlock("Unsplit Media"))
            {
                EventTools.Unsplit();
            }

            new Common(SharedVars.Vegas).FocusToVegas();
        }

        private void btnRandom_Click(object sender, EventArgs e)
        {
            EventTools EventTools = new EventTools(SharedVars.Vegas);

            using (new UndoBlock("Randomize Events"))
            {
                EventTools.Randomize();
            }

            new Common(SharedVars.Vegas).FocusToVegas();
        }


        private void btnFade_Click(object sender, EventArgs e)
        {
            EventTools EventTools = new EventTools(SharedVars.Vegas);

            using (new UndoBlock("Fade Events"))
            {
                // Fade lengths are passed as raw text for FadeWiz to parse. The two indices use
                // the Sharp/Slow/Linear/Fast/Smooth order, e.g. 2 means "Linear".
                EventTools.FadeWiz(txtFadeIn.Text, txtFadeOut.Text, chkDoFront.Checked, chkDoEnd.Checked, chkNoFront.Checked, chkNoEnd.Checked, chkDoIn.Checked, cmbIn.SelectedIndex, chkDoOut.Checked, cmbOut.SelectedIndex);
            }

            new Common(SharedVars.Vegas).FocusToVegas();
        }

        private void btnOverlap_Click(object sender, EventArgs e)
        {
            EventTools EventTools = new EventTools(SharedVars.Vegas);

            using (new UndoBlock("Overlap Previous Event"))
            {
                // The index follows the combo order: 0 Move B, 1 Extend A, 2 Prepend B.
                EventTools.Overlap(txtOverlap.Text, cmbOverType.SelectedIndex, chkSync.Checked);
            }

            new Common(SharedVars.Vegas).FocusToVegas();
        }

        private void btnPBS_Click(object sender, EventArgs e)
        {
            EventTools EventTools = new EventTools(SharedVars.Vegas);

            // The rotation chance comes from the NumericUpDown text and is converted directly,
            // with no TryParse check.
            int ipctRotate = Convert.ToInt32(txtPctRotate.Text);
            int iMaxAngle;
            // An unparsable max angle shows a message and returns before any undo block opens, so
            // the timeline is left untouched.
            if (!int.TryParse(txtMaxAngle.Text, out iMaxAngle))
            {
                System.Windows.Forms.MessageBox.Show("The max angle is not a valid number");

                return;
            }

            using (new UndoBlock("Video Scrapbook"))
            {
                // The zoom distance goes through as text, e.g. "20" for a 20 percent zoom. The
                // direction index runs 0 In, 1 Out, 2 Alternate, 3 Random.
                EventTools.ZoomWizard(txtPBSDist.Text, cmbPBSDir.SelectedIndex, chkMatchAspect.Checked, chkAutoPan.Checked, chkRIF.Checked, chkRotate.Checked, iMaxAngle, ipctRotate);
            }

            new Common(SharedVars.Vegas).FocusToVegas();

        }


        private void btnApplyEffects_Click(object sender, EventArgs e)
        {
            // Checks the count of chosen presets, not the selection, because the whole list is
            // applied.
            if (cmbVidEff.Items.Count < 1)
            {
                System.Windows.Forms.MessageBox.Show("No transitions were selected");

                return;
            }

            EventTools EventTools = new EventTools(SharedVars.Vegas);

            using (new UndoBlock("Apply Transitions"))
            {
                EventTools.Transitions(chkATFadeIn.Checked, chkATFadeOut.Checked, cmbVidEff.Items);
            }

            new Common(SharedVars.Vegas).FocusToVegas();
        }

        private void btnLogo_Click(object sender, EventArgs e)
        {
            EventTools EventTools = new EventTools(SharedVars.Vegas);

            float xpos, ypos;
            // The || stops at the first failed parse, so an invalid X shows the message without
            // reading Y. Both values must parse, e.g. the fallbacks "500" and "350", before the
            // undo block opens.
            if (!float.TryParse(txtXPos.Text, out xpos) || !float.TryParse(txtYPos.Text, out ypos))
            {
                System.Windows.Forms.MessageBox.Show("The logo position is not a valid number");

                return;
            }

            using (new UndoBlock("Logo Resize/Position"))
            {
                EventTools.Logo(chkDoPos.Checked, xpos, ypos);
            }

            new Common(SharedVars.Vegas).FocusToVegas();

        }

        private void btnMarkerSplit_Click(object sender, EventArgs e)
        {
            EventTools EventTools = new EventTools(SharedVars.Vegas);

            using (new UndoBlock("Split at Markers"))
            {
                EventTools.MarkerSplit();
            }

            new Common(SharedVars.Vegas).FocusToVegas();
        }

        private void btnMarker_Click(object sender, EventArgs e)
        {
            EventTools EventTools = new EventTools(SharedVars.Vegas);

            using (new UndoBlock("Events to Markers"))
            {
                EventTools.EventsToMarkers();
            }

            new Common(SharedVars.Vegas).FocusToVegas();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {

            // Copies each highlighted preset into the chosen list; ListBox does not reject
            // duplicates, so adding a preset twice lists and applies it twice.
            foreach (string s in cmbAEEffect.SelectedItems)
            {
                cmbVidEff.Items.Add(s);
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // Removes one selected item per pass until none are selected, rather than looping over
            // SelectedItems while it shrinks under the removals.
            while (cmbVidEff.SelectedItems.Count > 0)
            {
                cmbVidEff.Items.Remove(cmbVidEff.SelectedItem);
            }

        }


        /// <summary>
        /// Runs whenever TabIndexChanged fires. Defaults are recalled first, so an action run here
        /// uses the saved settings. The preset list is cleared before it is refilled, so entries do
        /// not pile up. Tag must be set, or ToString throws.
        /// </summary>
        private void EventForm_TabIndexChanged(object sender, EventArgs e)
        {
            // recall saved settings
            RecallDefaults();

            cmbAEEffect.Items.Clear();

            SetTransitionPresets();

            #region Run as EVF selected in AudioTools scripts

            // The Tag is upper-cased before comparing, so "Evt-Fade Events" matches too. Seven Tag
            // values map to actions; Overlap, Apply Transitions and Logo cannot be started this
            // way.
            if (this.Tag.ToString().ToUpper() == "EVT-FADE EVENTS")
            {
                // call the function on the tab selected invocation
                btnFade_Click(this, EventArgs.Empty);
            }

            if (this.Tag.ToString().ToUpper() == "EVT-VIDEO SCRAPBOOK")
            {
                // call the function on the tab selected invocation
                btnPBS_Click(this, EventArgs.Empty);
            }

            if (this.Tag.ToString().ToUpper() == "EVT-UNSPLIT MEDIA")
            {
                // call the function on the tab selected invocation
                btnUnsplit_Click(this, EventArgs.Empty);
            }

            if (this.Tag.ToString().ToUpper() == "EVT-MATCH ASPECT")
            {
                // call the function on the tab selected invocation
                btnMA_Click(this, EventArgs.Empty);
            }

            if (this.Tag.ToString().ToUpper() == "EVT-RANDOMIZE EVENTS")
            {
                // call the function on the tab selected invocation
                btnRandom_Click(this, EventArgs.Empty);
            }

            if (this.Tag.ToString().ToUpper() == "EVT-SPLIT AT MARKERS")
            {
                // call the function on the tab selected invocation
                btnMarkerSplit_Click(this, EventArgs.Empty);
            }

            if (this.Tag.ToString().ToUpper() == "EVT-EVENTS TO MARKERS")
            {
                // call the function on the tab selected invocation
                btnMarker_Click(this, EventArgs.Empty);
            }
            #endregion

        }

        /// <summary>
        /// All five radio handlers route to ShowParms with their own group name and false.
        /// </summary>
        private void rbFade_CheckedChanged(object sender, EventArgs e)
        {
            ShowParms("grpFade", false);
        }

        private void rbOverlap_CheckedChanged(object sender, EventArgs e)
        {
            ShowParms("grpOverlap", false);
        }

        private void rbPBS_CheckedChanged(object sender, EventArgs e)
        {
            ShowParms("grpPBS", false);
        }

        private void rbApplyEffects_CheckedChanged(object sender, EventArgs e)
        {
            ShowParms("grpApplyEffects", false);
        }

        private void rbLogo_CheckedChanged(object sender, EventArgs e)
        {
            ShowParms("grpLogo", false);
        }

        /// <summary>
        /// Saves only the group that is showing; see SaveDefaults.
        /// </summary>
        private void btnSaveDefaults_Click(object sender, EventArgs e)
        {
            SaveDefaults();

        }
    }
}
