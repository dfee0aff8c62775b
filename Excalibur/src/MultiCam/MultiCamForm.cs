/*
 * Hosts the options panel for three multi-camera jobs in a Vegas script: syncing camera media,
 * building a Master-track mix from markers, and creating a project from a list of camera clips.
 * Each button reads the current controls and passes them to a MultiCam method inside a Vegas undo
 * block, then hands focus back to Vegas. Radio buttons pick which of three group boxes is shown
 * through ShowParms, which also records the choice in SharedVars.Multicam and the config file at
 * SharedVars.ScriptFile. The TabIndexChanged handler is the refresh entry: it reloads saved
 * options, rebuilds the transition, tally and renderer lists, sizes the PIP grid from the video
 * track count, and then runs any command left in Tag. RecallDefaults and SaveDefaults read and
 * write the same keys under the //multicam config section.
 */
namespace Excalibur.MultiCam
{
    using System;
    using System.Windows.Forms;
    
    
    /// <summary>
    /// The user control holds no state beyond its controls and the fields below; every action
    /// creates a fresh MultiCam or Common bound to SharedVars.Vegas.
    /// </summary>
    public class MultiCamForm : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.GroupBox grpMultiCam;
        private System.Windows.Forms.TextBox txtTallyCam;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox chkRemTracks;
        private System.Windows.Forms.ComboBox cmbDissPos;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkClearMaster;
        private System.Windows.Forms.CheckBox chkLMark;
        private System.Windows.Forms.CheckBox chkMCSelArea;
        private System.Windows.Forms.CheckBox chkAltCams;
        private System.Windows.Forms.TextBox DefaultDissolveBox;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Button btnMultiCam;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.ComboBox t1box;
        private System.Windows.Forms.ComboBox t4box;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.ComboBox t3box;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.ComboBox t2box;
        private System.Windows.Forms.CheckBox chkConsec;
        private System.Windows.Forms.CheckBox chkMTTakes;
        private System.Windows.Forms.CheckBox chkRemMark;
        private System.Windows.Forms.CheckBox chkRemPIP;
        private System.Windows.Forms.CheckBox chkStartPos;
        private System.Windows.Forms.GroupBox grpSetTracks;
        private System.Windows.Forms.Button btnTalleyWiz;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.GroupBox grpSync;
        private System.Windows.Forms.Button btnTallyReset;
        private System.Windows.Forms.ComboBox cmbSRenderType;
        private System.Windows.Forms.CheckBox chkSRenderPIP;
        private System.Windows.Forms.CheckBox chkCamName;
        private System.Windows.Forms.Button btnSetTracks;
        private System.Windows.Forms.Button btnRem;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ListBox lstCams;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkVolEnv;
        private System.Windows.Forms.ComboBox cmbTColor;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkAddOverlay;
        private System.Windows.Forms.CheckBox chkSAutoSel;
        private System.Windows.Forms.ComboBox PIPBox;
        private System.Windows.Forms.CheckBox chkAutoPIP;
        private System.Windows.Forms.Button btnSync;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RadioButton rbSync;
        private System.Windows.Forms.RadioButton rbMultiCam;
        private System.Windows.Forms.RadioButton rbSetTracks;
        private System.Windows.Forms.Button btnSaveDefaults;
        private System.Windows.Forms.CheckBox chkShowCount;
        
        /// <summary>
        /// These four strings carry the saved transition choices from RecallDefaults to
        /// buildTransList, because the combo boxes are emptied and refilled before a saved choice
        /// can be selected.
        /// </summary>
        private string t1boxText = "";
        private string t2boxText = "";
        private string t3boxText = "";
        private string t4boxText = "";
        
        /// <summary>
        /// Holds the saved tally file name until buildTallyList refills cmbTColor and selects the
        /// matching entry.
        /// </summary>
        private string tcolor = "";
        
        /// <summary>
        /// Holds the saved "renderer - template" text until SetRenderersAndTemplates refills
        /// cmbSRenderType and selects the matching entry.
        /// </summary>
        private string RendType = "";
        
        /// <summary>
        /// Slot i of this array and of FullVTemplate belongs to item i of cmbSRenderType, so
        /// btnSync_Click can look up the renderer and template from the selected index; the
        /// capacity is fixed at 999 entries.
        /// </summary>
        private ScriptPortal.Vegas.Renderer[] FullVRenderer = new ScriptPortal.Vegas.Renderer[999];
        
        private ScriptPortal.Vegas.RenderTemplate[] FullVTemplate = new ScriptPortal.Vegas.RenderTemplate[999];
        
        public MultiCamForm()
        {
            this.InitializeComponent();
        }
        
        /// <summary>
        /// Each option is read through ReadParam, which takes the default given as its last
        /// argument when the key is absent. Convert.ToBoolean and Convert.ToInt32 throw
        /// FormatException on stored text they cannot parse, and setting SelectedIndex outside the
        /// item range throws ArgumentOutOfRangeException.
        /// </summary>
        private void RecallDefaults()
        {
            Common vCommon = new Common(SharedVars.Vegas);
            Config wCfg = new Config();
            wCfg.cfgFile = SharedVars.ScriptFile;
            // Keys are built from this prefix, so the key "chkAutoPIP" becomes
            // "//multicam//add[@key='chkAutoPIP']".
            string xBase = "//multicam//add[@key=";
            // Restores the last shown group first; setting its radio button raises CheckedChanged,
            // which calls ShowParms again with false.
            ShowParms(SharedVars.Multicam, true);
            chkAutoPIP.Checked = Convert.ToBoolean(vCommon.ReadParam(wCfg, (xBase + "\'chkAutoPIP\']"), "True"));
            // In the refresh handler countVidTracks runs after this method, so the index read here
            // is replaced by one derived from the project's video track count.
            PIPBox.SelectedIndex = Convert.ToInt32(vCommon.ReadParam(wCfg, (xBase + "\'PIPBox\']"), "0"));
            chkSAutoSel.Checked = Convert.ToBoolean(vCommon.ReadParam(wCfg, (xBase + "\'chkSAutoSel\']"), "True"));
            chkAddOverlay.Checked = Convert.ToBoolean(vCommon.ReadParam(wCfg, (xBase + "\'chkAddOverlay\']"), "True"));
            // Combo box choices whose lists are built later are kept in fields here rather than
            // applied straight to the controls.
            tcolor = vCommon.ReadParam(wCfg, (xBase + "\'cmbTColor\']"), "");
            chkVolEnv.Checked = Convert.ToBoolean(vCommon.ReadParam(wCfg, (xBase + "\'chkVolEnv\']"), "True"));
            chkCamName.Checked = Convert.ToBoolean(vCommon.ReadParam(wCfg, (xBase + "\'chkCamName\']"), "False"));
            chkSRenderPIP.Checked = Convert.ToBoolean(vCommon.ReadParam(wCfg, (xBase + "\'chkSRenderPIP\']"), "False"));
            RendType = vCommon.ReadParam(wCfg, (xBase + "\'cmbSRenderType\']"), "");
            DefaultDissolveBox.Text = vCommon.ReadParam(wCfg, (xBase + "\'DefaultDissolveBox\']"), "00:00:00:16");
            chkMCSelArea.Checked = Convert.ToBoolean(vCommon.ReadParam(wCfg, (xBase + "\'chkMCSelArea\']"), "False"));
            chkStartPos.Checked = Convert.ToBoolean(vCommon.ReadParam(wCfg, (xBase + "\'chkStartPos\']"), "False"));
            chkAltCams.Checked = Convert.ToBoolean(vCommon.ReadParam(wCfg, (xBase + "\'chkAltCams\']"), "False"));
            t1boxText = vCommon.ReadParam(wCfg, (xBase + "\'t1box\']"), "");
            t2boxText = vCommon.ReadParam(wCfg, (xBase + "\'t2box\']"), "");
            t3boxText = vCommon.ReadParam(wCfg, (xBase + "\'t3box\']"), "");
            t4boxText = vCommon.ReadParam(wCfg, (xBase + "\'t4box\']"), "");
            chkRemMark.Checked = Convert.ToBoolean(vCommon.ReadParam(wCfg, (xBase + "\'chkRemMark\']"), "False"));
            chkRemPIP.Checked = Convert.ToBoolean(vCommon.ReadParam(wCfg, (xBase + "\'chkRemPIP\']"), "True"));
            chkMTTakes.Checked = Convert.ToBoolean(vCommon.ReadParam(wCfg, (xBase + "\'chkMTTakes\']"), "True"));
            chkConsec.Checked = Convert.ToBoolean(vCommon.ReadParam(wCfg, (xBase + "\'chkConsec\']"), "False"));
            chkLMark.Checked = Convert.ToBoolean(vCommon.ReadParam(wCfg, (xBase + "\'chkLMark\']"), "False"));
            chkClearMaster.Checked = Convert.ToBoolean(vCommon.ReadParam(wCfg, (xBase + "\'chkClearMaster\']"), "True"));
            cmbDissPos.SelectedIndex = Convert.ToInt32(vCommon.ReadParam(wCfg, (xBase + "\'cmbDissPos\']"), "0"));
            chkRemTracks.Checked = Convert.ToBoolean(vCommon.ReadParam(wCfg, (xBase + "\'chkRemTracks\']"), "False"));
            txtTallyCam.Text = vCommon.ReadParam(wCfg, (xBase + "\'txtTallyCam\']"), "365");
            chkShowCount.Checked = Convert.ToBoolean(vCommon.ReadParam(wCfg, (xBase + "\'chkShowCount\']"), "True"));
        }
        /// <summary>
        /// Only the keys of the group whose radio button is checked are written; with the Create
        /// Project group checked nothing is saved. PIPBox and cmbDissPos are stored as indexes and
        /// the other combo boxes as their text, which is the form RecallDefaults reads back.
        /// </summary>
        private void SaveDefaults()
        {
            Config wCfg = new Config();
            wCfg.cfgFile = SharedVars.ScriptFile;
            string xBase = "//multicam//add[@key=";
            if ((rbSync.Checked == true))
            {
                wCfg.SetValue((xBase + "\'chkAutoPIP\']"), chkAutoPIP.Checked.ToString());
                wCfg.SetValue((xBase + "\'PIPBox\']"), PIPBox.SelectedIndex.ToString());
                wCfg.SetValue((xBase + "\'chkSAutoSel\']"), chkSAutoSel.Checked.ToString());
                wCfg.SetValue((xBase + "\'chkAddOverlay\']"), chkAddOverlay.Checked.ToString());
                wCfg.SetValue((xBase + "\'cmbTColor\']"), cmbTColor.Text);
                wCfg.SetValue((xBase + "\'chkVolEnv\']"), chkVolEnv.Checked.ToString());
                wCfg.SetValue((xBase + "\'chkCamName\']"), chkCamName.Checked.ToString());
                wCfg.SetValue((xBase + "\'chkSRenderPIP\']"), chkSRenderPIP.Checked.ToString());
                wCfg.SetValue((xBase + "\'cmbSRenderType\']"), cmbSRenderType.Text);
            }
            if ((rbMultiCam.Checked == true))
            {
                wCfg.SetValue((xBase + "\'DefaultDissolveBox\']"), DefaultDissolveBox.Text);
                wCfg.SetValue((xBase + "\'chkMCSelArea\']"), chkMCSelArea.Checked.ToString());
                wCfg.SetValue((xBase + "\'chkStartPos\']"), chkStartPos.Checked.ToString());
                wCfg.SetValue((xBase + "\'chkAltCams\']"), chkAltCams.Checked.ToString());
                wCfg.SetValue((xBase + "\'t1box\']"), t1box.Text);
                wCfg.SetValue((xBase + "\'t2box\']"), t2box.Text);
                wCfg.SetValue((xBase + "\'t3box\']"), t3box.Text);
                wCfg.SetValue((xBase + "\'t4box\']"), t4box.Text);
                wCfg.SetValue((xBase + "\'chkRemMark\']"), chkRemMark.Checked.ToString());
                wCfg.SetValue((xBase + "\'chkRemPIP\']"), chkRemPIP.Checked.ToString());
                wCfg.SetValue((xBase + "\'chkMTTakes\']"), chkMTTakes.Checked.ToString());
                wCfg.SetValue((xBase + "\'chkConsec\']"), chkConsec.Checked.ToString());
                wCfg.SetValue((xBase + "\'chkLMark\']"), chkLMark.Checked.ToString());
                wCfg.SetValue((xBase + "\'chkClearMaster\']"), chkClearMaster.Checked.ToString());
                wCfg.SetValue((xBase + "\'cmbDissPos\']"), cmbDissPos.SelectedIndex.ToString());
                wCfg.SetValue((xBase + "\'chkRemTracks\']"), chkRemTracks.Checked.ToString());
                wCfg.SetValue((xBase + "\'txtTallyCam\']"), txtTallyCam.Text);
                wCfg.SetValue((xBase + "\'chkShowCount\']"), chkShowCount.Checked.ToString());
            }
        }
        
        /// <summary>
        /// Disposes the designer container, which owns toolTip1, before the base control cleans up
        /// its child controls.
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
        /// Lists tally files into cmbTColor, which the caller empties first. The Excalibur.dll
        /// check compares the directory of a path built from the script directory, so either branch
        /// yields the folder holding SharedVars.ScriptFile; the lookup then goes to its
        /// Excalibur/Tally subfolder and returns with the list unchanged if that folder is missing.
        /// </summary>
        private void buildTallyList(string tcolor)
        {
            string ScriptPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(SharedVars.ScriptFile), "Excalibur.dll");
            if ((System.IO.File.Exists(ScriptPath) == true))
            {
                ScriptPath = System.IO.Path.GetDirectoryName(ScriptPath);
            }
            else
            {
                ScriptPath = System.IO.Path.GetDirectoryName(SharedVars.ScriptFile);
            }
            ScriptPath = System.IO.Path.Combine(ScriptPath, "Excalibur" + System.IO.Path.DirectorySeparatorChar + "Tally");
            if ((System.IO.Directory.Exists(ScriptPath) == false))
            {
                return;
            }
            string[] fileEntries = System.IO.Directory.GetFiles(ScriptPath);
            int i = 0;
            foreach (string fileName in fileEntries)
            {
                string onlyFileName = System.IO.Path.GetFileName(fileName);
                // A file qualifies only if its name is longer than five characters and starts with
                // "tally" in any case, so a file named exactly "Tally" is skipped while
                // "TallyRed.png" is listed.
                if (((onlyFileName.Length > 5) 
                            && (onlyFileName.Substring(0, 5).ToUpper() == "TALLY")))
                {
                    this.cmbTColor.Items.Add(onlyFileName);
                    // The counter i rises only for listed files, so it equals the combo position
                    // of the file just added and can be used as the selected index.
                    if ((onlyFileName == tcolor))
                    {
                        this.cmbTColor.SelectedIndex = i;
                    }
                    i = (i + 1);
                }
            }
            // With no saved color the first listed file is chosen; a saved name that matches no
            // file leaves nothing selected and cmbTColor.Text empty.
            if (((tcolor == "") 
                        && (i > 0)))
            {
                this.cmbTColor.SelectedIndex = 0;
            }
        }
        
        /// <summary>
        /// Every preset of every transition plug-in that is not a container or package and has
        /// presets becomes one "Plugin:Preset" entry, added to all four boxes at the same position.
        /// That shared position lets one counter, cTrans, serve as the index for whichever box's
        /// saved text matches.
        /// </summary>
        private void buildTransList(string t1, string t2, string t3, string t4)
        {
            int cTrans = 0;
            foreach (ScriptPortal.Vegas.PlugInNode FX in SharedVars.Vegas.Transitions)
            {
                if ((FX.IsContainer 
                            == false) 
                            && ((FX.IsPackage == false) 
                            && (FX.Presets.Count > 0)))
                {
                    foreach (ScriptPortal.Vegas.EffectPreset Prst in FX.Presets)
                    {
                        t1box.Items.Add((FX.Name + (":" + Prst.Name)));
                        t2box.Items.Add((FX.Name + (":" + Prst.Name)));
                        t3box.Items.Add((FX.Name + (":" + Prst.Name)));
                        t4box.Items.Add((FX.Name + (":" + Prst.Name)));
                        // If two entries produce the same text, the later one wins because
                        // SelectedIndex is reassigned on each match.
                        if (((FX.Name + (":" + Prst.Name)) == t1))
                        {
                            t1box.SelectedIndex = cTrans;
                        }
                        if (((FX.Name + (":" + Prst.Name)) == t2))
                        {
                            t2box.SelectedIndex = cTrans;
                        }
                        if (((FX.Name + (":" + Prst.Name)) == t3))
                        {
                            t3box.SelectedIndex = cTrans;
                        }
                        if (((FX.Name + (":" + Prst.Name)) == t4))
                        {
                            t4box.SelectedIndex = cTrans;
                        }
                        cTrans = (cTrans + 1);
                    }
                }
            }
        }
        
        /// <summary>
        /// Counts only video tracks, so audio tracks do not enlarge the PIP grid.
        /// </summary>
        private void countVidTracks()
        {
            int nTracks = 0;
            foreach (ScriptPortal.Vegas.Track vidTrack in SharedVars.Vegas.Project.Tracks)
            {
                if (vidTrack.IsVideo())
                {
                    nTracks = (nTracks + 1);
                }
            }
            this.SetNumCams(nTracks);
        }
        
        /// <summary>
        /// Maps a camera count to the smallest square grid in PIPBox: 0 to 4 picks 2x2, 5 to 9
        /// picks 3x3, 10 to 16 picks 4x4, and anything larger picks 5x5. For example, six cameras
        /// select index 1, the 9-cell grid.
        /// </summary>
        private void SetNumCams(int fileCount)
        {
            switch (fileCount)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                    PIPBox.SelectedIndex = 0;
                    break;
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                    PIPBox.SelectedIndex = 1;
                    break;
                case 10:
                case 11:
                case 12:
                case 13:
                case 14:
                case 15:
                case 16:
                    PIPBox.SelectedIndex = 2;
                    break;
                default:
                    PIPBox.SelectedIndex = 3;
                    break;
            }
        }
        
        /// <summary>
        /// Appends one entry per valid template and stores its renderer and template in the
        /// parallel arrays at the same index i, selecting the entry whose text equals the saved
        /// name. A failure while walking one renderer's templates is swallowed by the inner catch,
        /// keeping entries already added and moving on to the next renderer.
        /// </summary>
        private void SetRenderersAndTemplates(string ACFullVidName)
        {
            int i = 0;
            try
            {
                foreach (ScriptPortal.Vegas.Renderer iRenderer in SharedVars.Vegas.Renderers)
                {
                    try
                    {
                        foreach (ScriptPortal.Vegas.RenderTemplate iTemplate in iRenderer.Templates)
                        {
                            if (iTemplate.IsValid())
                            {
                                this.FullVRenderer[i] = iRenderer;
                                this.FullVTemplate[i] = iTemplate;
                                this.cmbSRenderType.Items.Add((iRenderer.Name + (" - " + iTemplate.Name)));
                                if (((iRenderer.Name + (" - " + iTemplate.Name)) == ACFullVidName))
                                {
                                    this.cmbSRenderType.SelectedIndex = i;
                                }
                                i = (i + 1);
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                    // Checked after each renderer: while nothing is selected, the second entry is
                    // chosen, or the first if only one exists; with no entries Math.Min yields -1,
                    // which leaves the box unselected. A later exact match still overrides this
                    // fallback.
                    if ((cmbSRenderType.SelectedIndex < 0))
                    {
                        cmbSRenderType.SelectedIndex = Math.Min(1, cmbSRenderType.Items.Count - 1);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        
        /// <summary>
        /// Hides all three groups, then shows the named one at the fixed spot (220, 40). An
        /// unrecognised name falls back to the Sync group and always checks rbSync, whatever
        /// checkbutton says.
        /// </summary>
        private void ShowParms(string parmlist, bool checkbutton)
        {
            SharedVars.Multicam = parmlist;
            grpSync.Visible = false;
            grpMultiCam.Visible = false;
            grpSetTracks.Visible = false;
            switch (parmlist)
            {
                case "grpSync":
                    // Passing false from the CheckedChanged handlers avoids setting Checked again
                    // from inside its own event.
                    if ((checkbutton == true))
                    {
                        rbSync.Checked = true;
                    }
                    grpSync.Visible = true;
                    grpSync.Top = 40;
                    grpSync.Left = 220;
                    break;
                case "grpMultiCam":
                    if ((checkbutton == true))
                    {
                        rbMultiCam.Checked = true;
                    }
                    grpMultiCam.Visible = true;
                    grpMultiCam.Top = 40;
                    grpMultiCam.Left = 220;
                    break;
                case "grpSetTracks":
                    if ((checkbutton == true))
                    {
                        rbSetTracks.Checked = true;
                    }
                    grpSetTracks.Visible = true;
                    grpSetTracks.Top = 40;
                    grpSetTracks.Left = 220;
                    break;
                default:
                    rbSync.Checked = true;
                    grpSync.Visible = true;
                    grpSync.Top = 40;
                    grpSync.Left = 220;
                    break;
            }
            // The chosen group is written under the appSettings Multicam key on every call, so the
            // panel reopens on the same group.
            Config wCfg = new Config();
            wCfg.cfgFile = SharedVars.ScriptFile;
            string xBase = "//appSettings//add[@key=";
            wCfg.SetValue((xBase + "\'Multicam\']"), SharedVars.Multicam);
        }
        
        /// <summary>
        /// Designer-built layout. Two orders matter to other code: the PIPBox items follow the
        /// indexes used by SetNumCams and btnSync_Click, and the cmbDissPos items define the
        /// position index passed to the MultiCam calls. TabIndexChanged is wired to the refresh
        /// handler, and chkRemPIP starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultiCamForm));
            this.grpMultiCam = new System.Windows.Forms.GroupBox();
            this.chkShowCount = new System.Windows.Forms.CheckBox();
            this.txtTallyCam = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.chkRemTracks = new System.Windows.Forms.CheckBox();
            this.cmbDissPos = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chkClearMaster = new System.Windows.Forms.CheckBox();
            this.chkLMark = new System.Windows.Forms.CheckBox();
            this.chkMCSelArea = new System.Windows.Forms.CheckBox();
            this.chkAltCams = new System.Windows.Forms.CheckBox();
            this.DefaultDissolveBox = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.t1box = new System.Windows.Forms.ComboBox();
            this.t4box = new System.Windows.Forms.ComboBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.t3box = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.t2box = new System.Windows.Forms.ComboBox();
            this.chkConsec = new System.Windows.Forms.CheckBox();
            this.chkMTTakes = new System.Windows.Forms.CheckBox();
            this.chkRemMark = new System.Windows.Forms.CheckBox();
            this.chkRemPIP = new System.Windows.Forms.CheckBox();
            this.chkStartPos = new System.Windows.Forms.CheckBox();
            this.btnMultiCam = new System.Windows.Forms.Button();
            this.grpSetTracks = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lstCams = new System.Windows.Forms.ListBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.chkCamName = new System.Windows.Forms.CheckBox();
            this.btnRem = new System.Windows.Forms.Button();
            this.btnTalleyWiz = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnTallyReset = new System.Windows.Forms.Button();
            this.cmbSRenderType = new System.Windows.Forms.ComboBox();
            this.chkSRenderPIP = new System.Windows.Forms.CheckBox();
            this.btnSetTracks = new System.Windows.Forms.Button();
            this.chkVolEnv = new System.Windows.Forms.CheckBox();
            this.cmbTColor = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkAddOverlay = new System.Windows.Forms.CheckBox();
            this.chkSAutoSel = new System.Windows.Forms.CheckBox();
            this.PIPBox = new System.Windows.Forms.ComboBox();
            this.chkAutoPIP = new System.Windows.Forms.CheckBox();
            this.btnSync = new System.Windows.Forms.Button();
            this.grpSync = new System.Windows.Forms.GroupBox();
            this.rbSync = new System.Windows.Forms.RadioButton();
            this.rbMultiCam = new System.Windows.Forms.RadioButton();
            this.rbSetTracks = new System.Windows.Forms.RadioButton();
            this.btnSaveDefaults = new System.Windows.Forms.Button();
            this.grpMultiCam.SuspendLayout();
            this.grpSetTracks.SuspendLayout();
            this.grpSync.SuspendLayout();
            this.SuspendLayout();
            this.grpMultiCam.AutoSize = true;
            this.grpMultiCam.Controls.Add(this.chkShowCount);
            this.grpMultiCam.Controls.Add(this.txtTallyCam);
            this.grpMultiCam.Controls.Add(this.label5);
            this.grpMultiCam.Controls.Add(this.label4);
            this.grpMultiCam.Controls.Add(this.chkRemTracks);
            this.grpMultiCam.Controls.Add(this.cmbDissPos);
            this.grpMultiCam.Controls.Add(this.label2);
            this.grpMultiCam.Controls.Add(this.chkClearMaster);
            this.grpMultiCam.Controls.Add(this.chkLMark);
            this.grpMultiCam.Controls.Add(this.chkMCSelArea);
            this.grpMultiCam.Controls.Add(this.chkAltCams);
            this.grpMultiCam.Controls.Add(this.DefaultDissolveBox);
            this.grpMultiCam.Controls.Add(this.label22);
            this.grpMultiCam.Controls.Add(this.label27);
            this.grpMultiCam.Controls.Add(this.t1box);
            this.grpMultiCam.Controls.Add(this.t4box);
            this.grpMultiCam.Controls.Add(this.label24);
            this.grpMultiCam.Controls.Add(this.label23);
            this.grpMultiCam.Controls.Add(this.t3box);
            this.grpMultiCam.Controls.Add(this.label26);
            this.grpMultiCam.Controls.Add(this.label25);
            this.grpMultiCam.Controls.Add(this.t2box);
            this.grpMultiCam.Controls.Add(this.chkConsec);
            this.grpMultiCam.Controls.Add(this.chkMTTakes);
            this.grpMultiCam.Controls.Add(this.chkRemMark);
            this.grpMultiCam.Controls.Add(this.chkRemPIP);
            this.grpMultiCam.Controls.Add(this.chkStartPos);
            this.grpMultiCam.Location = new System.Drawing.Point(461, 15);
            this.grpMultiCam.Name = "grpMultiCam";
            this.grpMultiCam.Size = new System.Drawing.Size(452, 478);
            this.grpMultiCam.TabIndex = 5;
            this.grpMultiCam.TabStop = false;
            this.chkShowCount.AutoSize = true;
            this.chkShowCount.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkShowCount.Location = new System.Drawing.Point(14, 276);
            this.chkShowCount.Name = "chkShowCount";
            this.chkShowCount.Size = new System.Drawing.Size(181, 18);
            this.chkShowCount.TabIndex = 20;
            this.chkShowCount.Text = "Show Edit Count on Completion";
            this.toolTip1.SetToolTip(this.chkShowCount, "Will show a count of edits made upon completing the Master track");
            this.txtTallyCam.Location = new System.Drawing.Point(166, 250);
            this.txtTallyCam.Name = "txtTallyCam";
            this.txtTallyCam.Size = new System.Drawing.Size(48, 20);
            this.txtTallyCam.TabIndex = 13;
            this.label5.Location = new System.Drawing.Point(217, 254);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(56, 16);
            this.label5.TabIndex = 19;
            this.label5.Text = "cameras.";
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 254);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(126, 13);
            this.label4.TabIndex = 18;
            this.label4.Text = "Don't refresh tallys above";
            this.chkRemTracks.AutoSize = true;
            this.chkRemTracks.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkRemTracks.Location = new System.Drawing.Point(14, 112);
            this.chkRemTracks.Name = "chkRemTracks";
            this.chkRemTracks.Size = new System.Drawing.Size(135, 18);
            this.chkRemTracks.TabIndex = 7;
            this.chkRemTracks.Text = "Remove Extra Tracks";
            this.toolTip1.SetToolTip(this.chkRemTracks, "Remove the extra MasterOverlay, MasterTally, and MasterTally2 tracks");
            this.cmbDissPos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDissPos.Items.AddRange(new object[] {
                        "Centered on Marker",
                        "Before Marker",
                        "After Marker"});
            this.cmbDissPos.Location = new System.Drawing.Point(182, 134);
            this.cmbDissPos.Name = "cmbDissPos";
            this.cmbDissPos.Size = new System.Drawing.Size(128, 21);
            this.cmbDissPos.TabIndex = 2;
            this.toolTip1.SetToolTip(this.cmbDissPos, "Place the dissolve Before, After, or Centered on the Marker location");
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 137);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(124, 13);
            this.label2.TabIndex = 17;
            this.label2.Text = "Default Dissolve Position";
            this.toolTip1.SetToolTip(this.label2, "Place the dissolve Before, After, or Centered on the Marker location");
            this.chkClearMaster.AutoSize = true;
            this.chkClearMaster.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkClearMaster.Location = new System.Drawing.Point(14, 40);
            this.chkClearMaster.Name = "chkClearMaster";
            this.chkClearMaster.Size = new System.Drawing.Size(173, 18);
            this.chkClearMaster.TabIndex = 3;
            this.chkClearMaster.Text = "Clear Events on Master Track";
            this.chkLMark.AutoSize = true;
            this.chkLMark.Location = new System.Drawing.Point(268, 158);
            this.chkLMark.Name = "chkLMark";
            this.chkLMark.Size = new System.Drawing.Size(75, 17);
            this.chkLMark.TabIndex = 9;
            this.chkLMark.Text = "Leave \">\"";
            this.toolTip1.SetToolTip(this.chkLMark, "When removing Markers, don't remove the \">\" from the front of the command markers.");
            this.chkMCSelArea.AutoSize = true;
            this.chkMCSelArea.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkMCSelArea.Location = new System.Drawing.Point(14, 64);
            this.chkMCSelArea.Name = "chkMCSelArea";
            this.chkMCSelArea.Size = new System.Drawing.Size(123, 18);
            this.chkMCSelArea.TabIndex = 4;
            this.chkMCSelArea.Text = "Selected Area Only";
            this.toolTip1.SetToolTip(this.chkMCSelArea, "Process only the current selection area on the timeline.");
            this.chkAltCams.AutoSize = true;
            this.chkAltCams.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkAltCams.Location = new System.Drawing.Point(14, 206);
            this.chkAltCams.Name = "chkAltCams";
            this.chkAltCams.Size = new System.Drawing.Size(187, 18);
            this.chkAltCams.TabIndex = 11;
            this.chkAltCams.Text = "Alternate Between Two Cameras";
            this.toolTip1.SetToolTip(this.chkAltCams, "Mix a 2 camera shoot. All odd numbered markers will be the same as Marker #1. All even numbered markers will be the same as marker #2. Make sure markers 1 and 2 are labeled correctly.");
            this.DefaultDissolveBox.Location = new System.Drawing.Point(169, 12);
            this.DefaultDissolveBox.Name = "DefaultDissolveBox";
            this.DefaultDissolveBox.Size = new System.Drawing.Size(88, 20);
            this.DefaultDissolveBox.TabIndex = 1;
            this.DefaultDissolveBox.Text = "00:00:00:16";
            this.toolTip1.SetToolTip(this.DefaultDissolveBox, "Set the default dissolve length. This will only apply to dissolve markers that do not specify a length.");
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(14, 16);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(120, 13);
            this.label22.TabIndex = 1;
            this.label22.Text = "Default Dissolve Length";
            this.toolTip1.SetToolTip(this.label22, "Set the default dissolve length. This will only apply to dissolve markers that do not specify a length.");
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(14, 368);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(14, 13);
            this.label27.TabIndex = 13;
            this.label27.Text = "#";
            this.label27.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.t1box.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.t1box.Location = new System.Drawing.Point(46, 341);
            this.t1box.Name = "t1box";
            this.t1box.Size = new System.Drawing.Size(240, 21);
            this.t1box.TabIndex = 14;
            this.toolTip1.SetToolTip(this.t1box, "Choose the transition assigned to \"!\".");
            this.t4box.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.t4box.Location = new System.Drawing.Point(46, 414);
            this.t4box.Name = "t4box";
            this.t4box.Size = new System.Drawing.Size(240, 21);
            this.t4box.TabIndex = 17;
            this.toolTip1.SetToolTip(this.t4box, "Choose the transition assigned to \"$\".");
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(14, 344);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(10, 13);
            this.label24.TabIndex = 11;
            this.label24.Text = "!";
            this.label24.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(103, 316);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(92, 13);
            this.label23.TabIndex = 6;
            this.label23.Text = "Assign Transitions";
            this.label23.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.t3box.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.t3box.Location = new System.Drawing.Point(46, 365);
            this.t3box.Name = "t3box";
            this.t3box.Size = new System.Drawing.Size(240, 21);
            this.t3box.TabIndex = 16;
            this.toolTip1.SetToolTip(this.t3box, "Choose the transition assigned to \"#\".");
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(14, 414);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(13, 13);
            this.label26.TabIndex = 14;
            this.label26.Text = "$";
            this.label26.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(14, 390);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(18, 13);
            this.label25.TabIndex = 12;
            this.label25.Text = "@";
            this.label25.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.t2box.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.t2box.Location = new System.Drawing.Point(46, 390);
            this.t2box.Name = "t2box";
            this.t2box.Size = new System.Drawing.Size(240, 21);
            this.t2box.TabIndex = 15;
            this.toolTip1.SetToolTip(this.t2box, "Choose the transition assigned to \"@\".");
            this.chkConsec.AutoSize = true;
            this.chkConsec.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkConsec.Location = new System.Drawing.Point(14, 230);
            this.chkConsec.Name = "chkConsec";
            this.chkConsec.Size = new System.Drawing.Size(161, 18);
            this.chkConsec.TabIndex = 12;
            this.chkConsec.Text = "Consecutive Marker Check";
            this.toolTip1.SetToolTip(this.chkConsec, "Will check to see if two consecutive marker indicate the same cameras. If found, a warning is given allowing you to proceed or cancel the operation.");
            this.chkMTTakes.AutoSize = true;
            this.chkMTTakes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkMTTakes.Location = new System.Drawing.Point(14, 182);
            this.chkMTTakes.Name = "chkMTTakes";
            this.chkMTTakes.Size = new System.Drawing.Size(236, 18);
            this.chkMTTakes.TabIndex = 10;
            this.chkMTTakes.Text = "Add other angles as Takes on Master track";
            this.toolTip1.SetToolTip(this.chkMTTakes, "All other camera angles are added as Takes to the selected angle on the Master track.");
            this.chkRemMark.AutoSize = true;
            this.chkRemMark.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkRemMark.Location = new System.Drawing.Point(14, 158);
            this.chkRemMark.Name = "chkRemMark";
            this.chkRemMark.Size = new System.Drawing.Size(214, 18);
            this.chkRemMark.TabIndex = 8;
            this.chkRemMark.Text = "Remove All Markers except Comments";
            this.toolTip1.SetToolTip(this.chkRemMark, resources.GetString("chkRemMark.ToolTip"));
            this.chkRemPIP.AutoSize = true;
            this.chkRemPIP.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkRemPIP.Location = new System.Drawing.Point(277, 19);
            this.chkRemPIP.Name = "chkRemPIP";
            this.chkRemPIP.Size = new System.Drawing.Size(169, 18);
            this.chkRemPIP.TabIndex = 6;
            this.chkRemPIP.Text = "Remove PIP on Master track";
            this.toolTip1.SetToolTip(this.chkRemPIP, "Will remove the PIP\'s created by Sync Media. This may be unchecked if Sync Wizard was not used to create the PIP layout.");
            this.chkRemPIP.Visible = false;
            this.chkStartPos.AutoSize = true;
            this.chkStartPos.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkStartPos.Location = new System.Drawing.Point(14, 88);
            this.chkStartPos.Name = "chkStartPos";
            this.chkStartPos.Size = new System.Drawing.Size(192, 18);
            this.chkStartPos.TabIndex = 5;
            this.chkStartPos.Text = "Start Processing at cursor position";
            this.toolTip1.SetToolTip(this.chkStartPos, "Restrict processing to start at the cursor postion.");
            this.btnMultiCam.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnMultiCam.Location = new System.Drawing.Point(12, 53);
            this.btnMultiCam.Name = "btnMultiCam";
            this.btnMultiCam.Size = new System.Drawing.Size(152, 32);
            this.btnMultiCam.TabIndex = 18;
            this.btnMultiCam.Text = "Multi-Cam";
            this.toolTip1.SetToolTip(this.btnMultiCam, "Create the final mix on a new Master Track based on the marker edit decision list.");
            this.btnMultiCam.Click += new System.EventHandler(this.btnMultiCam_Click);
            this.grpSetTracks.AutoSize = true;
            this.grpSetTracks.Controls.Add(this.label3);
            this.grpSetTracks.Controls.Add(this.lstCams);
            this.grpSetTracks.Controls.Add(this.btnAdd);
            this.grpSetTracks.Controls.Add(this.chkCamName);
            this.grpSetTracks.Controls.Add(this.btnRem);
            this.grpSetTracks.Location = new System.Drawing.Point(173, 135);
            this.grpSetTracks.Name = "grpSetTracks";
            this.grpSetTracks.Size = new System.Drawing.Size(265, 224);
            this.grpSetTracks.TabIndex = 6;
            this.grpSetTracks.TabStop = false;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(79, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "Camera Tracks";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lstCams.HorizontalScrollbar = true;
            this.lstCams.Location = new System.Drawing.Point(16, 41);
            this.lstCams.Name = "lstCams";
            this.lstCams.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstCams.Size = new System.Drawing.Size(232, 108);
            this.lstCams.TabIndex = 12;
            this.toolTip1.SetToolTip(this.lstCams, "These clips will be added to the project when \"Create Project\" is clicked.");
            this.btnAdd.AutoSize = true;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAdd.Location = new System.Drawing.Point(39, 155);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(72, 24);
            this.btnAdd.TabIndex = 13;
            this.btnAdd.Text = "Add";
            this.toolTip1.SetToolTip(this.btnAdd, "Click to select the multi-cam footage clips.");
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.chkCamName.AutoSize = true;
            this.chkCamName.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkCamName.Location = new System.Drawing.Point(17, 187);
            this.chkCamName.Name = "chkCamName";
            this.chkCamName.Size = new System.Drawing.Size(205, 18);
            this.chkCamName.TabIndex = 15;
            this.chkCamName.Text = "First Letter indicates Camera Number";
            this.toolTip1.SetToolTip(this.chkCamName, "Use the first letter to indicate the camera number. This allows multiple clips from one camera to be added to the same track.");
            this.btnRem.AutoSize = true;
            this.btnRem.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRem.Location = new System.Drawing.Point(145, 155);
            this.btnRem.Name = "btnRem";
            this.btnRem.Size = new System.Drawing.Size(72, 24);
            this.btnRem.TabIndex = 14;
            this.btnRem.Text = "Remove";
            this.toolTip1.SetToolTip(this.btnRem, "Click to remove the selected clips from the Camera Tracks.");
            this.btnRem.Click += new System.EventHandler(this.btnRem_Click);
            this.btnTalleyWiz.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnTalleyWiz.Location = new System.Drawing.Point(12, 129);
            this.btnTalleyWiz.Name = "btnTalleyWiz";
            this.btnTalleyWiz.Size = new System.Drawing.Size(152, 32);
            this.btnTalleyWiz.TabIndex = 2;
            this.btnTalleyWiz.Text = "Tally Update";
            this.toolTip1.SetToolTip(this.btnTalleyWiz, "Reset all tally indicators based on the current marker list.");
            this.btnTalleyWiz.Click += new System.EventHandler(this.btnTalleyWiz_Click);
            this.btnTallyReset.AutoSize = true;
            this.btnTallyReset.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnTallyReset.Location = new System.Drawing.Point(311, 60);
            this.btnTallyReset.Name = "btnTallyReset";
            this.btnTallyReset.Size = new System.Drawing.Size(49, 24);
            this.btnTallyReset.TabIndex = 5;
            this.btnTallyReset.Text = "Reset";
            this.toolTip1.SetToolTip(this.btnTallyReset, "Change the existing tallys to this newly chosen tally color");
            this.btnTallyReset.Click += new System.EventHandler(this.btnTallyReset_Click);
            this.cmbSRenderType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSRenderType.Location = new System.Drawing.Point(145, 114);
            this.cmbSRenderType.Name = "cmbSRenderType";
            this.cmbSRenderType.Size = new System.Drawing.Size(192, 21);
            this.cmbSRenderType.TabIndex = 11;
            this.toolTip1.SetToolTip(this.cmbSRenderType, "Choose the PIP preview render format (should match your project format)");
            this.chkSRenderPIP.AutoSize = true;
            this.chkSRenderPIP.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkSRenderPIP.Location = new System.Drawing.Point(8, 115);
            this.chkSRenderPIP.Name = "chkSRenderPIP";
            this.chkSRenderPIP.Size = new System.Drawing.Size(113, 18);
            this.chkSRenderPIP.TabIndex = 10;
            this.chkSRenderPIP.Text = "Render PIP View";
            this.toolTip1.SetToolTip(this.chkSRenderPIP, "Render the PIP view to allow faster framerates while previewing");
            this.btnSetTracks.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSetTracks.Location = new System.Drawing.Point(12, 91);
            this.btnSetTracks.Name = "btnSetTracks";
            this.btnSetTracks.Size = new System.Drawing.Size(152, 32);
            this.btnSetTracks.TabIndex = 17;
            this.btnSetTracks.Text = "Create Project";
            this.toolTip1.SetToolTip(this.btnSetTracks, "Build a new multi-cam project using the clips in the \"Camera Tracks\" dialog.");
            this.btnSetTracks.Click += new System.EventHandler(this.btnSetTracks_Click);
            this.chkVolEnv.AutoSize = true;
            this.chkVolEnv.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkVolEnv.Location = new System.Drawing.Point(202, 91);
            this.chkVolEnv.Name = "chkVolEnv";
            this.chkVolEnv.Size = new System.Drawing.Size(142, 18);
            this.chkVolEnv.TabIndex = 7;
            this.chkVolEnv.Text = "Add Volume Envelopes";
            this.toolTip1.SetToolTip(this.chkVolEnv, "Add a volume envelope to all audio tracks");
            this.cmbTColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTColor.Location = new System.Drawing.Point(88, 63);
            this.cmbTColor.Name = "cmbTColor";
            this.cmbTColor.Size = new System.Drawing.Size(203, 21);
            this.cmbTColor.TabIndex = 4;
            this.toolTip1.SetToolTip(this.cmbTColor, "Specifies the color that will be used for the Tally to indicate the active camera.");
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 67);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Tally Color";
            this.toolTip1.SetToolTip(this.label1, "Specifies the color that will be used for the Tally to indicate the active camera.");
            this.chkAddOverlay.AutoSize = true;
            this.chkAddOverlay.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkAddOverlay.Location = new System.Drawing.Point(8, 91);
            this.chkAddOverlay.Name = "chkAddOverlay";
            this.chkAddOverlay.Size = new System.Drawing.Size(154, 18);
            this.chkAddOverlay.TabIndex = 8;
            this.chkAddOverlay.Text = "Add Camera Num Overlay";
            this.toolTip1.SetToolTip(this.chkAddOverlay, "Automatically add a camera number overlay allowing an easy visual identification of each camera.");
            this.chkSAutoSel.AutoSize = true;
            this.chkSAutoSel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkSAutoSel.Location = new System.Drawing.Point(8, 43);
            this.chkSAutoSel.Name = "chkSAutoSel";
            this.chkSAutoSel.Size = new System.Drawing.Size(177, 18);
            this.chkSAutoSel.TabIndex = 3;
            this.chkSAutoSel.Text = "Automatically Select All Events";
            this.toolTip1.SetToolTip(this.chkSAutoSel, "Allow Sync Media to automatically select all events on the timeline. Otherwise you must manually select the desired events to sync.");
            this.PIPBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PIPBox.Items.AddRange(new object[] {
                        "4 (2x2)",
                        "9 (3x3)",
                        "16 (4x4)",
                        "25 (5x5)"});
            this.PIPBox.Location = new System.Drawing.Point(88, 15);
            this.PIPBox.Name = "PIPBox";
            this.PIPBox.Size = new System.Drawing.Size(80, 21);
            this.PIPBox.TabIndex = 2;
            this.toolTip1.SetToolTip(this.PIPBox, "Set for the proper number of cameras used. Pick the smallest number possible i.e. 4 for a 2 camera shoot, 9 for a six camera shoot...");
            this.PIPBox.SelectedIndexChanged += new System.EventHandler(this.PIPBox_SelectedIndexChanged);
            this.chkAutoPIP.AutoSize = true;
            this.chkAutoPIP.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkAutoPIP.Location = new System.Drawing.Point(8, 19);
            this.chkAutoPIP.Name = "chkAutoPIP";
            this.chkAutoPIP.Size = new System.Drawing.Size(74, 18);
            this.chkAutoPIP.TabIndex = 1;
            this.chkAutoPIP.Text = "Auto PIP";
            this.toolTip1.SetToolTip(this.chkAutoPIP, "Set for the proper number of cameras used. Pick the smallest number possible i.e. 4 for a 2 camera shoot, 9 for a six camera shoot...");
            this.btnSync.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSync.Location = new System.Drawing.Point(12, 15);
            this.btnSync.Name = "btnSync";
            this.btnSync.Size = new System.Drawing.Size(152, 32);
            this.btnSync.TabIndex = 16;
            this.btnSync.Text = "Sync Media";
            this.toolTip1.SetToolTip(this.btnSync, "Synchronize multiple cameras or audio feeds. Place markers on the timeline to indicate sync points.");
            this.btnSync.Click += new System.EventHandler(this.btnSync_Click);
            this.grpSync.AutoSize = true;
            this.grpSync.Controls.Add(this.btnTallyReset);
            this.grpSync.Controls.Add(this.cmbSRenderType);
            this.grpSync.Controls.Add(this.chkSRenderPIP);
            this.grpSync.Controls.Add(this.chkVolEnv);
            this.grpSync.Controls.Add(this.cmbTColor);
            this.grpSync.Controls.Add(this.label1);
            this.grpSync.Controls.Add(this.chkAddOverlay);
            this.grpSync.Controls.Add(this.chkSAutoSel);
            this.grpSync.Controls.Add(this.PIPBox);
            this.grpSync.Controls.Add(this.chkAutoPIP);
            this.grpSync.Location = new System.Drawing.Point(56, 365);
            this.grpSync.Name = "grpSync";
            this.grpSync.Size = new System.Drawing.Size(382, 158);
            this.grpSync.TabIndex = 4;
            this.grpSync.TabStop = false;
            this.rbSync.AutoSize = true;
            this.rbSync.Location = new System.Drawing.Point(178, 25);
            this.rbSync.Name = "rbSync";
            this.rbSync.Size = new System.Drawing.Size(14, 13);
            this.rbSync.TabIndex = 21;
            this.rbSync.TabStop = true;
            this.rbSync.UseVisualStyleBackColor = true;
            this.rbSync.CheckedChanged += new System.EventHandler(this.rbSync_CheckedChanged);
            this.rbMultiCam.AutoSize = true;
            this.rbMultiCam.Location = new System.Drawing.Point(178, 63);
            this.rbMultiCam.Name = "rbMultiCam";
            this.rbMultiCam.Size = new System.Drawing.Size(14, 13);
            this.rbMultiCam.TabIndex = 22;
            this.rbMultiCam.TabStop = true;
            this.rbMultiCam.UseVisualStyleBackColor = true;
            this.rbMultiCam.CheckedChanged += new System.EventHandler(this.rbMultiCam_CheckedChanged);
            this.rbSetTracks.AutoSize = true;
            this.rbSetTracks.Location = new System.Drawing.Point(178, 101);
            this.rbSetTracks.Name = "rbSetTracks";
            this.rbSetTracks.Size = new System.Drawing.Size(14, 13);
            this.rbSetTracks.TabIndex = 23;
            this.rbSetTracks.TabStop = true;
            this.rbSetTracks.UseVisualStyleBackColor = true;
            this.rbSetTracks.CheckedChanged += new System.EventHandler(this.rbSetTracks_CheckedChanged);
            this.btnSaveDefaults.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSaveDefaults.Location = new System.Drawing.Point(228, 18);
            this.btnSaveDefaults.Name = "btnSaveDefaults";
            this.btnSaveDefaults.Size = new System.Drawing.Size(101, 23);
            this.btnSaveDefaults.TabIndex = 24;
            this.btnSaveDefaults.Text = "Save Defaults";
            this.btnSaveDefaults.UseVisualStyleBackColor = true;
            this.btnSaveDefaults.Click += new System.EventHandler(this.btnSaveDefaults_Click);
            this.AutoSize = true;
            this.Controls.Add(this.btnSaveDefaults);
            this.Controls.Add(this.rbSetTracks);
            this.Controls.Add(this.rbMultiCam);
            this.Controls.Add(this.rbSync);
            this.Controls.Add(this.btnTalleyWiz);
            this.Controls.Add(this.grpSetTracks);
            this.Controls.Add(this.grpSync);
            this.Controls.Add(this.grpMultiCam);
            this.Controls.Add(this.btnSetTracks);
            this.Controls.Add(this.btnSync);
            this.Controls.Add(this.btnMultiCam);
            this.Name = "MultiCamForm";
            this.Size = new System.Drawing.Size(916, 552);
            this.TabIndexChanged += new System.EventHandler(this.MultiCamForm_TabIndexChanged);
            this.grpMultiCam.ResumeLayout(false);
            this.grpMultiCam.PerformLayout();
            this.grpSetTracks.ResumeLayout(false);
            this.grpSetTracks.PerformLayout();
            this.grpSync.ResumeLayout(false);
            this.grpSync.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        
        /// <summary>
        /// Turns the PIPBox index into a cell count: 0 gives 4, 1 gives 9, 2 gives 16, 3 gives 25;
        /// with no selection the starting value 4 is kept.
        /// </summary>
        private void btnSync_Click(object sender, System.EventArgs e)
        {
            int numAngles = 4;
            switch (PIPBox.SelectedIndex)
            {
                case 0:
                    numAngles = 4;
                    break;
                case 1:
                    numAngles = 9;
                    break;
                case 2:
                    numAngles = 16;
                    break;
                case 3:
                    numAngles = 25;
                    break;
            }
            string tColor = cmbTColor.Text;
            MultiCam mc = new MultiCam(SharedVars.Vegas);
            // All edits made by the sync run form a single undo step named "Sync Media".
            using (ScriptPortal.Vegas.UndoBlock ub = new ScriptPortal.Vegas.UndoBlock("Sync Media"))
            {
                // The renderer and template are fetched from the parallel arrays by the index
                // selected in cmbSRenderType.
                mc.SyncWizard(chkAutoPIP.Checked, numAngles, chkSAutoSel.Checked, true, chkAddOverlay.Checked, SharedVars.ScriptFile, tColor, chkVolEnv.Checked, true, chkSRenderPIP.Checked, FullVRenderer[cmbSRenderType.SelectedIndex], FullVTemplate[cmbSRenderType.SelectedIndex]);
            }
            // Returns keyboard focus to the Vegas window once the work is done.
            new Common(SharedVars.Vegas).FocusToVegas();
        }
        
        /// <summary>
        /// Runs the tally update with the ruler start time set to zero, then puts back the offset
        /// that was saved beforehand.
        /// </summary>
        private void btnTalleyWiz_Click(object sender, System.EventArgs e)
        {
            MultiCam mc = new MultiCam(SharedVars.Vegas);
            using (ScriptPortal.Vegas.UndoBlock ub = new ScriptPortal.Vegas.UndoBlock("Tally Update"))
            {
                ScriptPortal.Vegas.Timecode tmpStart = SharedVars.Vegas.Project.Ruler.StartTime;
                SharedVars.Vegas.Project.Ruler.StartTime = new ScriptPortal.Vegas.Timecode(0.0);
                mc.TalleyWizard(this.DefaultDissolveBox.Text, cmbDissPos.SelectedIndex);
                SharedVars.Vegas.Project.Ruler.StartTime = tmpStart;
            }
            new Common(SharedVars.Vegas).FocusToVegas();
        }
        
        /// <summary>
        /// Passes the Multi-Cam options to MCam; the transition arguments are the "Plugin:Preset"
        /// texts built by buildTransList, and the dissolve position is the cmbDissPos index.
        /// </summary>
        private void btnMultiCam_Click(object sender, System.EventArgs e)
        {
            MultiCam mc = new MultiCam(SharedVars.Vegas);
            using (ScriptPortal.Vegas.UndoBlock ub = new ScriptPortal.Vegas.UndoBlock("Multi-Cam"))
            {
                // The ruler offset is saved before being zeroed for MCam and is restored inside
                // the same undo block.
                ScriptPortal.Vegas.Timecode tmpStart = SharedVars.Vegas.Project.Ruler.StartTime;
                SharedVars.Vegas.Project.Ruler.StartTime = new ScriptPortal.Vegas.Timecode(0.0);
                mc.MCam(this.DefaultDissolveBox.Text, chkMCSelArea.Checked, chkStartPos.Checked, chkAltCams.Checked, t1box.Text, t2box.Text, t3box.Text, t4box.Text, chkRemMark.Checked, false, chkMTTakes.Checked, chkConsec.Checked, chkLMark.Checked, chkClearMaster.Checked, cmbDissPos.SelectedIndex, chkRemTracks.Checked, chkShowCount.Checked);
                SharedVars.Vegas.Project.Ruler.StartTime = tmpStart;
            }
            new Common(SharedVars.Vegas).FocusToVegas();
        }
        
        /// <summary>
        /// A null result from GetFileList means nothing was picked, so the list stays unchanged.
        /// Chosen files are appended without checking for duplicates, and the PIP grid is resized
        /// to the new clip count.
        /// </summary>
        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            Common vCommon = new Common(SharedVars.Vegas);
            string[] fileList = vCommon.GetFileList("C:\\", "Video File (*.AVI; *.wmv; *.m2t; *.m2ts; *.mov; *.mpg)|*.AVI; *.wmv; *.m2t; *.m2ts; *.mov; *.mpg|All Files (*.*)|*.*");
            if ((fileList != null))
            {
                foreach (string filename in fileList)
                {
                    this.lstCams.Items.Add(filename);
                }
                this.SetNumCams(lstCams.Items.Count);
            }
        }
        
        /// <summary>
        /// Removing SelectedItem drops one of the selected entries on each pass, so the loop ends
        /// once every selected clip is gone; the grid size then follows the remaining count.
        /// </summary>
        private void btnRem_Click(object sender, System.EventArgs e)
        {
            while ((lstCams.SelectedItems.Count > 0))
            {
                lstCams.Items.Remove(lstCams.SelectedItem);
            }
            this.SetNumCams(lstCams.Items.Count);
        }
        
        /// <summary>
        /// Every item is selected first because SetTracks takes lstCams.SelectedItems, which then
        /// holds the whole clip list.
        /// </summary>
        private void btnSetTracks_Click(object sender, System.EventArgs e)
        {
            MultiCam mc = new MultiCam(SharedVars.Vegas);
            for (int i = 0; (i < lstCams.Items.Count); i = (i + 1))
            {
                lstCams.SetSelected(i, true);
            }
            using (ScriptPortal.Vegas.UndoBlock ub = new ScriptPortal.Vegas.UndoBlock("Create Multi-cam Project"))
            {
                mc.SetTracks(lstCams.SelectedItems, chkCamName.Checked);
            }
            new Common(SharedVars.Vegas).FocusToVegas();
        }
        
        private void PIPBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }
        
        /// <summary>
        /// Like Tally Update, but also passes the chosen tally file name and the script path so
        /// existing tallies are changed to that color.
        /// </summary>
        private void btnTallyReset_Click(object sender, System.EventArgs e)
        {
            string Tcolor = cmbTColor.Text;
            MultiCam mc = new MultiCam(SharedVars.Vegas);
            using (ScriptPortal.Vegas.UndoBlock ub = new ScriptPortal.Vegas.UndoBlock("Tally Reset"))
            {
                ScriptPortal.Vegas.Timecode tmpStart = SharedVars.Vegas.Project.Ruler.StartTime;
                SharedVars.Vegas.Project.Ruler.StartTime = new ScriptPortal.Vegas.Timecode(0.0);
                mc.TallyReset(Tcolor, SharedVars.ScriptFile, DefaultDissolveBox.Text, cmbDissPos.SelectedIndex);
                SharedVars.Vegas.Project.Ruler.StartTime = tmpStart;
            }
            new Common(SharedVars.Vegas).FocusToVegas();
        }
        
        /// <summary>
        /// Order matters here: RecallDefaults fills the saved-choice fields before the lists are
        /// cleared and rebuilt from them, and clearing first stops entries doubling on each
        /// refresh.
        /// </summary>
        private void MultiCamForm_TabIndexChanged(object sender, System.EventArgs e)
        {
            RecallDefaults();
            cmbTColor.Items.Clear();
            t1box.Items.Clear();
            t2box.Items.Clear();
            t3box.Items.Clear();
            t4box.Items.Clear();
            buildTransList(t1boxText, t2boxText, t3boxText, t4boxText);
            buildTallyList(this.tcolor);
            // Runs after RecallDefaults, so the PIP grid follows the project's video track count
            // rather than the saved index.
            countVidTracks();
            // The renderer arrays are overwritten from slot 0 by the rebuild, so their indexes
            // again line up with the refilled combo box.
            cmbSRenderType.Items.Clear();
            this.SetRenderersAndTemplates(this.RendType);
            // Tag carries a command for this refresh; a non-empty Tag is taken with Substring(0,
            // 3), so it needs at least three characters.
            if ((this.Tag.ToString() != ""))
            {
                // The prefix test ignores case while the camera text keeps its own, so a Tag of
                // "cam2" passes "2" to SetCamTalley.
                if ((this.Tag.ToString().ToUpper().Substring(0, 3) == "CAM"))
                {
                    MultiCam cm = new MultiCam(SharedVars.Vegas);
                    string cCamera = this.Tag.ToString().Substring(3);
                    using (ScriptPortal.Vegas.UndoBlock ub = new ScriptPortal.Vegas.UndoBlock(("Switch to Camera: " + cCamera)))
                    {
                        cm.SetCamTalley(cCamera, this.DefaultDissolveBox.Text, this.cmbDissPos.SelectedIndex, this.txtTallyCam.Text);
                    }
                    new Common(SharedVars.Vegas).FocusToVegas();
                }
                // "MC-MULTI-CAM" and "MC-TALLY" replay the Multi-Cam and Tally Update buttons with
                // the options just loaded; neither starts with "CAM", so only one branch runs.
                if ((this.Tag.ToString().ToUpper() == "MC-MULTI-CAM"))
                {
                    btnMultiCam_Click(this, System.EventArgs.Empty);
                }
                if ((this.Tag.ToString().ToUpper() == "MC-TALLY"))
                {
                    btnTalleyWiz_Click(this, System.EventArgs.Empty);
                }
            }
            // Tag is cleared so the same command does not run again on the next refresh.
            this.Tag = "";
        }

        /// <summary>
        /// CheckedChanged fires both when a button is checked and when it is unchecked, and each
        /// handler shows its own group, so whichever handler runs last decides the visible group.
        /// </summary>
        private void rbSync_CheckedChanged(object sender, System.EventArgs e)
        {
            this.ShowParms("grpSync",false);
        }

        private void rbMultiCam_CheckedChanged(object sender, System.EventArgs e)
        {
            this.ShowParms("grpMultiCam", false);
        }

        private void rbSetTracks_CheckedChanged(object sender, System.EventArgs e)
        {
            this.ShowParms("grpSetTracks",false);
        }

        /// <summary>
        /// Saves only the options of the group whose radio button is currently checked.
        /// </summary>
        private void btnSaveDefaults_Click(object sender, System.EventArgs e)
        {
            SaveDefaults();
        }
    }
}
