/*
 * Panel that collects the user's settings for the stutter, strobe and apply-effects tools and
 * passes them to VidEff, wrapping each run in an undo block and returning focus to Vegas
 * afterward. Three radio buttons pick which parameter group is visible, and ShowParms records that
 * choice in the script's config file. Defaults are read from the same file under the videff keys
 * whenever TabIndex changes, and they are written back only for the group whose radio button is
 * checked. The preset list is rebuilt from the installed video plug-ins each time the defaults are
 * read again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ScriptPortal.Vegas;

namespace Excalibur.VidEff
{
    public partial class VidEffForm : UserControl
    {
        public VidEffForm()
        {
            InitializeComponent();
        }

            /// <summary>
            /// Each ReadParam call supplies a fallback used when the key is absent. ShowParms runs
            /// first so the last shown group is restored before the fields are filled.
            /// </summary>
            private void RecallDefaults()
            {
                // Load the default values
                Common Common = new Common(SharedVars.Vegas);
                Config Config = new Config();
                Config.cfgFile = SharedVars.ScriptFile;
                // OTHER OPTIONS
                string find = "//videff//add[@key=";
                ShowParms(SharedVars.VideoEffects, true);
                // Stutter Video Paramaters
                txtsvShift.Text = Common.ReadParam(Config, find + "'txtsvShift']", "4");
                numsvOpacMid.Text = Common.ReadParam(Config, find + "'numsvOpacMid']", "50");
                numsvOpacTop.Text = Common.ReadParam(Config, find + "'numsvOpacTop']", "30");
                // Strobe Light Parameters
                txttimeON.Text = Common.ReadParam(Config, find + "'timeON']", "00:00:00:15");
                txttimeOFF.Text = Common.ReadParam(Config, find + "'timeOFF']", "00:00:01:00");
                // Convert.ToBoolean accepts the "True"/"False" text that SaveDefaults writes with
                // bool.ToString.
                chkstartON.Checked = Convert.ToBoolean(Common.ReadParam(Config, find + "'startON']", "True"));
                chkdelOFF.Checked = Convert.ToBoolean(Common.ReadParam(Config, find + "'delOFF']", "False"));
                // AE Wizard Parameters
                Common.ReadParam(Config, find + "'cmbAEEffect']", "");
                chkAESame.Checked = Convert.ToBoolean(Common.ReadParam(Config, find + "'chkAESame']", "False"));
                chkAETracks.Checked = Convert.ToBoolean(Common.ReadParam(Config, find + "'chkAETracks']", "False"));
                // radAdd and radRemove share a group, so checking one unchecks the other.
                if (Convert.ToBoolean(Common.ReadParam(Config, find + "'radAdd']", "True")) == true)
                {
                    radAdd.Checked = true;
                }
                else
                {
                    radRemove.Checked = true;
                }
            }

            /// <summary>
            /// Only the checked group's keys are written, and the values stored for the other
            /// groups stay as they were.
            /// </summary>
            private void SaveDefaults()
            {
                // Stutter Video parameters
                Config Config = new Config();
                Config.cfgFile = SharedVars.ScriptFile;
                string find = "//videff//add[@key=";
 
                if (rbStutter.Checked)
                {
                    Config.SetValue(find + "'txtsvShift']", txtsvShift.Text);
                    Config.SetValue(find + "'numsvOpacMid']", numsvOpacMid.Text);
                    Config.SetValue(find + "'numsvOpacTop']", numsvOpacTop.Text);
                }
                // Strobe Light Parameters
                if (rbStrobe.Checked)
                {
                    Config.SetValue(find + "'timeON']", txttimeON.Text);
                    Config.SetValue(find + "'timeOFF']", txttimeOFF.Text);
                    Config.SetValue(find + "'startON']", chkstartON.Checked.ToString());
                    Config.SetValue(find + "'delOFF']", chkdelOFF.Checked.ToString());
                }
                // AE Wizard Parameters
                if (rbApplyEffects.Checked)
                {
                    Config.SetValue(find + "'cmbAEEffect']", cmbAEEffect.Text);
                    Config.SetValue(find + "'chkAESame']", chkAESame.Checked.ToString());
                    Config.SetValue(find + "'chkAETracks']", chkAETracks.Checked.ToString());
                    Config.SetValue(find + "'radAdd']", radAdd.Checked.ToString());
                }
            }

            /// <summary>
            /// Adds one "PlugIn:Preset" entry for each preset of every plug-in that is neither a
            /// container nor a package, which is the format AEWizard splits on. An entry equal to
            /// AEEffectName becomes the selected item.
            /// </summary>
            private void SetEffectPresets(string AEEffectName)
            {
        // Load the list of effects and presets
                int i = 0;
                foreach (PlugInNode plugIn in SharedVars.Vegas.VideoFX)
                {
                    if ((!plugIn.IsContainer) && (!plugIn.IsPackage))
                    {
                        foreach (EffectPreset preset in plugIn.Presets)
                        {
                            // If adding an entry throws, the catch leaves that plug-in's remaining
                            // presets and the loop goes on with the next plug-in.
                            try
                            {
                                cmbAEEffect.Items.Add(plugIn.Name + ":" + preset.Name);
                                if ((plugIn.Name + ":" + preset.Name) == AEEffectName)
                                {
                                    cmbAEEffect.SelectedIndex = i;
                                }
                                i++;
                            }
                            catch
                            { break; }
                        }
                    }
                }
            }

        // Shows the parameter group for the chosen tool, hides the others and remembers the choice
            private void ShowParms(string parmlist, bool checkbutton )
            {
                // The choice is stored in SharedVars before the switch, so an unknown value is
                // still saved as given even though the stutter group is shown.
                SharedVars.VideoEffects = parmlist;
                grpStutter.Visible = false;
                grpStrobe.Visible = false;
                grpApplyEffects.Visible = false;

                // checkbutton is false when this is called from a CheckedChanged handler, because
                // that radio button is already in the requested state.
                switch (parmlist)
                {
                    case "grpStutter":
                        if (checkbutton) { rbStutter.Checked = true; }
                        grpStutter.Visible = true;
                        grpStutter.Top = 40;
                        grpStutter.Left = 220;
                        break;
                    case "grpStrobe":
                        if (checkbutton) { rbStrobe.Checked = true; }
                        grpStrobe.Visible = true;
                        grpStrobe.Top = 40;
                        grpStrobe.Left = 220;
                        break;
                    case "grpApplyEffects":
                        if (checkbutton) { rbApplyEffects.Checked = true; }
                        grpApplyEffects.Visible = true;
                        grpApplyEffects.Top = 40;
                        grpApplyEffects.Left = 220;
                        break;
                    default:
                        rbStutter.Checked = true;
                        grpStutter.Visible = true;
                        grpStutter.Top = 40;
                        grpStutter.Left = 220;
                        break;
                }
                // Save parms to the config file
                Config Config = new Config();
                Config.cfgFile = SharedVars.ScriptFile;
                // This key sits under appSettings rather than videff, so it is saved on every
                // group change, independently of Save Defaults.
                string find = "//appSettings//add[@key=";
                Config.SetValue(find + "'VideoEffects']", SharedVars.VideoEffects);
            }

    private void btnStutter_Click(object sender, EventArgs e)
    {
#region Declare Variables
        VidEff ve = new VidEff(SharedVars.Vegas);
#endregion
    // Begin Function
        using (UndoBlock undo = new UndoBlock("Ssstttuttering Video"))
        {
            // The undo block groups every track and event change made by one run into a single
            // undo step, and the step closes when the block is disposed.
            ve.StutterVideo(txtsvShift.Text, numsvOpacMid.Text, numsvOpacTop.Text);
        }

        new Common(SharedVars.Vegas).FocusToVegas();
    // End Function
    }

    private void btnStrobe_Click(object sender, EventArgs e)
    {
        // Out-of-range times are rejected here with a message, because Strobe itself returns
        // without doing anything when the same check fails.
        if (new Timecode(txttimeON.Text) < new Timecode("00:00:00:01"))
        {
            MessageBox.Show("The 'ON' time is too short. It must be at least 1 frame.");
            return; // Out of range
        }
        if (new Timecode(txttimeOFF.Text) < new Timecode("00:00:00:01"))
        {
            MessageBox.Show("The 'OFF' time is too short. It must be at least 1 frame.");
            return; // Out of range
        }
#region Declare Variables
        VidEff ve = new VidEff(SharedVars.Vegas);
#endregion
    // Begin Function
        using (UndoBlock undo = new UndoBlock("Strobe Light"))
        {
            ve.Strobe(txttimeON.Text, txttimeOFF.Text, chkstartON.Checked, chkdelOFF.Checked);
        }

        new Common(SharedVars.Vegas).FocusToVegas();
    // End Function
    }

    private void btnApplyEffects_Click(object sender, EventArgs e)
    {
        // cmbVidEff holds the entries chosen to apply, not the full preset catalogue in
        // cmbAEEffect.
        if (cmbVidEff.Items.Count < 1) 
        {
            MessageBox.Show("No video effects have been selected");
            return;
        }
#region Declare Variables
        Boolean addEffect = true;
        if (radRemove.Checked) { addEffect = false; }
        VidEff ve = new VidEff(SharedVars.Vegas);
#endregion
    // Begin Function
        using (UndoBlock undo = new UndoBlock("Apply Effects"))
        {
            // The list's items are passed as they are, so their order sets the order in which
            // effects are added to each chain.
            ve.AEWizard(addEffect, cmbVidEff.Items, chkAESame.Checked, chkAETracks.Checked);
        }
        new Common(SharedVars.Vegas).FocusToVegas();
    // End Function
    }

    private void btnAdd_Click(object sender, EventArgs e)
    {
        // Each selected catalogue entry is appended, and an entry that is already in the chosen
        // list is added again.
        foreach (string effect in cmbAEEffect.SelectedItems)
        {
            cmbVidEff.Items.Add(effect);
        }
    }

    private void btnRemove_Click(object sender, EventArgs e)
    {
        // Removing an item changes the selection, so the loop repeats until no selected item is
        // left.
        while (cmbVidEff.SelectedItems.Count > 0) { cmbVidEff.Items.Remove(cmbVidEff.SelectedItem);  }
    }

        private void VidEffForm_TabIndexChanged(object sender, EventArgs e)
        {
            RecallDefaults();
            // The catalogue is cleared first so that rebuilding it does not add every preset a
            // second time.
            cmbAEEffect.Items.Clear();
            SetEffectPresets(MyEffect);
        }

        private void rbStutter_CheckedChanged(object sender, EventArgs e)
        {
            // This handler runs whenever the button's state changes, including when loading
            // defaults checks it from ShowParms.
            ShowParms("grpStutter", false);
        }

        private void rbStrobe_CheckedChanged(object sender, EventArgs e)
        {
            ShowParms("grpStrobe", false);
        }

        private void rbApplyEffects_CheckedChanged(object sender, EventArgs e)
        {
            ShowParms("grpApplyEffects", false);
        }

        private void btnSaveDefaults_Click(object sender, EventArgs e)
        {
            SaveDefaults();
        }
    }
}
