/*
 * A WinForms user control for the Vegas script host that gathers settings for three audio tools
 * (voice-over ducking, multi-clip fade, and adding or removing track effects) and also offers a
 * stereo split button. When its TabIndex changes it reloads the saved settings from the script
 * config file, lists the project's named audio tracks, and lists every preset of the host's audio
 * plug-ins. The radio buttons choose which settings group is visible, and ShowParms records that
 * choice in SharedVars.Audio and the config file. Each action button runs one Audio method inside
 * a named UndoBlock and then returns focus to Vegas.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ScriptPortal.Vegas;

namespace Excalibur.Audio
{
	/// <summary>
	/// Summary description for AudioForm.
	/// </summary>
	public class AudioForm : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.GroupBox grpApplyEffects;
		private System.Windows.Forms.RadioButton radRemove;
		private System.Windows.Forms.RadioButton radAdd;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.ListBox cmbAudEff;
		private System.Windows.Forms.ListBox cmbAEEffect;
		private System.Windows.Forms.Button btnApplyEffects;
		private System.Windows.Forms.GroupBox grpVO;
		private System.Windows.Forms.NumericUpDown numVOBCSen;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.CheckBox chkBlueCat;
		private System.Windows.Forms.CheckBox chkOppNarr;
		private System.Windows.Forms.TextBox txtNBus;
		private System.Windows.Forms.CheckBox chkNBus;
		private System.Windows.Forms.TextBox txtVOBus;
		private System.Windows.Forms.CheckBox chkVOBus;
		private System.Windows.Forms.ListBox txtMTrack;
		private System.Windows.Forms.ListBox txtVTrack;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label txtSoft;
		private System.Windows.Forms.TrackBar tbSoft;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label txtLoud;
		private System.Windows.Forms.TrackBar tbLoud;
		private System.Windows.Forms.CheckBox chkVORemNode;
		private System.Windows.Forms.CheckBox chkVOSelOnly;
		private System.Windows.Forms.TextBox txtMinDist;
		private System.Windows.Forms.Label label57;
		private System.Windows.Forms.CheckBox chkCenterFade;
		private System.Windows.Forms.TextBox txtFadeLen;
		private System.Windows.Forms.Label label56;
		private System.Windows.Forms.Label label55;
		private System.Windows.Forms.Label label54;
		private System.Windows.Forms.Label label53;
		private System.Windows.Forms.Label label52;
		private System.Windows.Forms.Button btnVO;
		private System.Windows.Forms.Button btnStereo;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.GroupBox grpRadFade;
		private System.Windows.Forms.NumericUpDown numRFPct;
		private System.Windows.Forms.Label label59;
		private System.Windows.Forms.TextBox txtRFDur;
		private System.Windows.Forms.Label label58;
		private System.Windows.Forms.Button btnRadFade;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.RadioButton rbVO;
		private System.Windows.Forms.RadioButton rbRadFade;
		private System.Windows.Forms.RadioButton rbApplyEffects;
		private System.Windows.Forms.Button btnSaveDefaults;
		/// <summary>
		/// Set only by RecallDefaults from the config file; LoadTrackNames uses these to preselect
		/// list entries, and they are not updated when the user changes the selection.
		/// </summary>
		private string VTrack = "";
		private string MTrack = "";

		public AudioForm()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null ) 
				components.Dispose();
			base.Dispose(disposing);
		}

		
		/// <summary>
		/// Restores the visible group and then each control from the "audio" keys of the script
		/// config, passing a literal fallback with each key. Stored text that does not parse throws
		/// from the Convert calls, and a track bar value outside 0..200 is rejected by
		/// TrackBar.Value.
		/// </summary>
		private void RecallDefaults()  
		{
			Common tempCommon = new Common(SharedVars.Vegas);
			Config cfg = new Config();
			cfg.cfgFile = SharedVars.ScriptFile;
			string strOption = "//audio//add[@key=";

			// Called with checkbutton true so that the radio button matching the saved group is
			// checked along with the group being shown.
			ShowParms(SharedVars.Audio, true);

			VTrack = (tempCommon.ReadParam(cfg, strOption + "'txtVTrack']", "Voice"));
			MTrack = (tempCommon.ReadParam(cfg, strOption + "'txtMTrack']", "Music"));
			tbLoud.Value=Convert.ToInt32(tempCommon.ReadParam(cfg, strOption + "'numLoudVol']", "100"));
			tbSoft.Value=Convert.ToInt32(tempCommon.ReadParam(cfg, strOption + "'numSoftVol']", "25"));
			txtFadeLen.Text=(tempCommon.ReadParam(cfg, strOption + "'txtFadeLen']", "00:00:01:00"));
			txtMinDist.Text=(tempCommon.ReadParam(cfg, strOption + "'txtMinDist']", "00:00:10:00"));
			chkCenterFade.Checked=Convert.ToBoolean(tempCommon.ReadParam(cfg, strOption + "'chkCenterFade']", "False"));
			chkVOSelOnly.Checked=Convert.ToBoolean(tempCommon.ReadParam(cfg, strOption + "'chkVOSelOnly']", "False"));
			chkVORemNode.Checked=Convert.ToBoolean(tempCommon.ReadParam(cfg, strOption + "'chkVORemNode']", "True"));
			chkVOBus.Checked=Convert.ToBoolean(tempCommon.ReadParam(cfg, strOption + "'chkVOBus']", "False"));
			txtVOBus.Text=(tempCommon.ReadParam(cfg, strOption + "'txtVOBus']", "Music-Bus"));
			chkNBus.Checked=Convert.ToBoolean(tempCommon.ReadParam(cfg, strOption + "'chkNBus']", "False"));
			txtNBus.Text=(tempCommon.ReadParam(cfg, strOption + "'txtNBus']", "Voice-Bus"));
			chkOppNarr.Checked=Convert.ToBoolean(tempCommon.ReadParam(cfg, strOption + "'chkOppNarr']", "False"));
			chkBlueCat.Checked=Convert.ToBoolean(tempCommon.ReadParam(cfg, strOption + "'chkBlueCat']", "False"));
			numVOBCSen.Value=Convert.ToDecimal(tempCommon.ReadParam(cfg, strOption + "'numVOBCSen']", "-26"));
			txtRFDur.Text=(tempCommon.ReadParam(cfg, strOption + "'txtRFDur']", "00:00:03:00"));
			// The percentage is restored through Text, as SaveDefaults stores it, while numVOBCSen
			// is restored through Value.
			numRFPct.Text=(tempCommon.ReadParam(cfg, strOption + "'numRFPct']", "75"));
			if (Convert.ToBoolean(tempCommon.ReadParam(cfg, strOption + "'radAdd']", "True")))
			{
				radAdd.Checked = true;
			} 
			else
			{
				radRemove.Checked = true;
			}

			// The dB label is 20*log10(value/100), capped at 6 and rounded to 2 places: 50 gives
			// -6.02 and 200 gives 6.02, which is capped to 6. A value of 0 would give negative
			// infinity, so it is shown as "-Inf". This is repeated here because setting Value in
			// code does not raise the Scroll event.
			if (tbLoud.Value > 0)
			{
				double dblLoudVol=(Math.Log10(((double)tbLoud.Value / (double)100)) * 20);
				if (dblLoudVol > 6) 
				{
					dblLoudVol=6;
				}
				dblLoudVol=Math.Round(dblLoudVol, 2); 
				txtLoud.Text=Convert.ToString(dblLoudVol);
			} 
			else 
			{
				txtLoud.Text = "-Inf";
			}  
			// With the default of 25, the label reads 20*log10(0.25) = -12.04.
			if (tbSoft.Value > 0)
			{
				double dblSoftVol=(Math.Log10(((double)tbSoft.Value / (double)100)) * 20);
				if (dblSoftVol > 6) 
				{
					dblSoftVol=6;
				}
				dblSoftVol=Math.Round(dblSoftVol, 2); 
				txtSoft.Text=Convert.ToString(dblSoftVol);

			} 
			else 
			{
				txtSoft.Text = "-Inf";
			}  
		}
		/// <summary>
		/// Writes only the settings of the tool whose radio button is checked, so the stored values
		/// of the other tools are left unchanged. For the multi-select track lists, Text holds only
		/// one selected name, so only that name is saved.
		/// </summary>
		private void SaveDefaults()  
		{
			Config cfg = new Config();
			cfg.cfgFile = SharedVars.ScriptFile;
			string strOption = "//audio//add[@key=";

			if (rbVO.Checked)
			{
				cfg.SetValue(strOption + "'txtVTrack']", txtVTrack.Text);
				cfg.SetValue(strOption + "'txtMTrack']", txtMTrack.Text);
				cfg.SetValue(strOption + "'numLoudVol']", tbLoud.Value.ToString());
				cfg.SetValue(strOption + "'numSoftVol']", tbSoft.Value.ToString());
				cfg.SetValue(strOption + "'txtFadeLen']", txtFadeLen.Text);
				cfg.SetValue(strOption + "'txtMinDist']", txtMinDist.Text);
				cfg.SetValue(strOption + "'chkCenterFade']", chkCenterFade.Checked.ToString());
				cfg.SetValue(strOption + "'chkVOSelOnly']", chkVOSelOnly.Checked.ToString());
				cfg.SetValue(strOption + "'chkVORemNode']", chkVORemNode.Checked.ToString());
				cfg.SetValue(strOption + "'chkVOBus']", chkVOBus.Checked.ToString());
				cfg.SetValue(strOption + "'txtVOBus']", txtVOBus.Text);
				cfg.SetValue(strOption + "'chkNBus']", chkNBus.Checked.ToString());
				cfg.SetValue(strOption + "'txtNBus']", txtNBus.Text);
				cfg.SetValue(strOption + "'chkOppNarr']", chkOppNarr.Checked.ToString());
				cfg.SetValue(strOption + "'chkBlueCat']", chkBlueCat.Checked.ToString());
				cfg.SetValue(strOption + "'numVOBCSen']", numVOBCSen.Value.ToString());
			}

			if (rbRadFade.Checked) 
			{
				cfg.SetValue(strOption +  "'txtRFDur']", txtRFDur.Text);
				cfg.SetValue(strOption +  "'numRFPct']", numRFPct.Text);
			}
			if (rbApplyEffects.Checked)
			{
				cfg.SetValue(strOption + "'radAdd']", radAdd.Checked.ToString());
			}



		}

		/// <summary>
		/// Appends each named audio track, in project order, to both lists; callers must clear the
		/// lists first. trackCount equals the index of the item just added, so a saved name selects
		/// its own row. If no row matches, the voice list falls back to row 0 and the music list to
		/// row 1 (row 0 when there is only one track). For example, with tracks Voice, Music and FX
		/// and no saved match, the lists select Voice and Music.
		/// </summary>
		private void LoadTrackNames(string VTrack, string MTrack)
		{
			int trackCount=0; 
			bool selectM = false;
			bool selectV = false;
			
			foreach (ScriptPortal.Vegas.Track trk in SharedVars.Vegas.Project.Tracks) 
			{
				if (trk.IsAudio()) 
				{
					// Unnamed tracks are neither listed nor counted, which keeps trackCount in
					// step with the list indices.
					if (trk.Name != null)
					{
						txtVTrack.Items.Add(trk.Name); 
						if (trk.Name == VTrack)
						{
							txtVTrack.SelectedIndex = trackCount;
							selectV = true; 
						}

						txtMTrack.Items.Add(trk.Name);
						if (trk.Name == MTrack) 
						{
							txtMTrack.SelectedIndex = trackCount;
							selectM = true; 
						}

						trackCount++;
					}
				}
			}
			
			if (trackCount > 0) 
			{
				if (!selectV)
				{
					txtVTrack.SelectedIndex = 0;
				}
				if (!selectM)
				{
					if (trackCount > 1) 
					{
						txtMTrack.SelectedIndex = 1;
					}
					else 
					{
						txtMTrack.SelectedIndex = 0;
					}
				}
			}
		}

		/// <summary>
		/// Fills the sorted list with one "PlugIn|Preset" entry for each preset of each plain audio
		/// plug-in; the Add button later copies these entries into the list that AudioEffects
		/// receives. Any failure shows a message box and moves on to the next preset or plug-in, so
		/// one bad node does not stop the rest of the list from loading.
		/// </summary>
		private  void  SetEffectPresets()
		{
			int counter=0;
			Common.WriteToLog("Audio FX count: " + SharedVars.Vegas.AudioFX.Count);

			

			foreach (ScriptPortal.Vegas.PlugInNode pluginNode in SharedVars.Vegas.AudioFX)
			{

				bool skipPlugIn=false;
				try
				{
					// The length check keeps Substring(0,10) from throwing on names shorter than
					// ten characters. The prefix comparison ignores case.
					if (pluginNode.Name.Length >= 10)
					{
						if (pluginNode.Name.Substring(0,10).ToUpper() == "AAVIDSCOPE")
						{ 
							skipPlugIn=true;
							
						}
						if (pluginNode.Name.Substring(0,10).ToUpper() == "VIDSCOPEHD")
						{ 
							skipPlugIn=true;
							
						}
					}
				} 
				catch
				{
					System.Windows.Forms.MessageBox.Show("Inside bad check catch");
					skipPlugIn=true;
				}

				try
				{
					// Skipped plug-ins, non-audio nodes, containers and packages contribute no
					// entries.
					if ((skipPlugIn==false) && (pluginNode.IsAudio && !pluginNode.IsContainer && !pluginNode.IsPackage))
					{
						try
						{
							foreach (ScriptPortal.Vegas.EffectPreset preset in pluginNode.Presets)
							{
								
							
								try
								{
									counter+=1; 
									Common.WriteToLog(counter.ToString() +"(" + pluginNode.Count +")   Preset: " + pluginNode.Name + ": " + preset.Name); 
						
									// counter is incremented before this test, so at most 3049
									// entries are added, while presets beyond that limit are still
									// written to the log.
									if (counter < 3050)
									{
										cmbAEEffect.Items.Add(pluginNode.Name + "|" + preset.Name);
									}
								}
								catch 
								{
									System.Windows.Forms.MessageBox.Show("Inside mypreset catch");
								}			
			
							}
						}
						catch
						{
							System.Windows.Forms.MessageBox.Show("Surrounding main preset loop catch");
						}
					}
				}
				catch
				{
					System.Windows.Forms.MessageBox.Show("inside big catch");  
				}
			}

		}

		/// <summary>
		/// Hides all three groups and then shows one at position (220,40). An unrecognised name,
		/// such as an empty saved value, falls to the default case, which shows the voice-over
		/// group and checks rbVO whatever checkbutton is. Every call also writes the name to the
		/// appSettings "Audio" key.
		/// </summary>
		private void ShowParms(string parmlist, bool checkbutton) 
		{

			SharedVars.Audio = parmlist; 
			grpVO.Visible = false;
			grpRadFade.Visible = false;
			grpApplyEffects.Visible = false; 
			switch (parmlist) 
			{
				case "grpVO":
					if (checkbutton) 
					{
						rbVO.Checked = true;
					}
					grpVO.Visible = true;
					grpVO.Top = 40;
					grpVO.Left = 220;
					break;
				case "grpRadFade":
					if (checkbutton) 
					{
						rbRadFade.Checked=true;
					}
					grpRadFade.Visible = true;
					grpRadFade.Top = 40;
					grpRadFade.Left = 220;
					break;
				case "grpApplyEffects":
					if (checkbutton) 
					{
						rbApplyEffects.Checked = true;
					}
					grpApplyEffects.Visible = true;
					grpApplyEffects.Top = 40;
					grpApplyEffects.Left = 220;
					break;
				default:
					rbVO.Checked = true;
					grpVO.Visible = true;
					grpVO.Top = 40;
					grpVO.Left = 220;
					break;
			}
			Config cfg = new Config();
			cfg.cfgFile = SharedVars.ScriptFile;
			string strOption = "//appSettings//add[@key=";
			cfg.SetValue(strOption + "'Audio']", SharedVars.Audio);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.grpApplyEffects = new System.Windows.Forms.GroupBox();
			this.radRemove = new System.Windows.Forms.RadioButton();
			this.radAdd = new System.Windows.Forms.RadioButton();
			this.btnRemove = new System.Windows.Forms.Button();
			this.btnAdd = new System.Windows.Forms.Button();
			this.cmbAudEff = new System.Windows.Forms.ListBox();
			this.cmbAEEffect = new System.Windows.Forms.ListBox();
			this.grpRadFade = new System.Windows.Forms.GroupBox();
			this.numRFPct = new System.Windows.Forms.NumericUpDown();
			this.label59 = new System.Windows.Forms.Label();
			this.txtRFDur = new System.Windows.Forms.TextBox();
			this.label58 = new System.Windows.Forms.Label();
			this.btnApplyEffects = new System.Windows.Forms.Button();
			this.grpVO = new System.Windows.Forms.GroupBox();
			this.txtSoft = new System.Windows.Forms.Label();
			this.txtLoud = new System.Windows.Forms.Label();
			this.numVOBCSen = new System.Windows.Forms.NumericUpDown();
			this.label6 = new System.Windows.Forms.Label();
			this.chkBlueCat = new System.Windows.Forms.CheckBox();
			this.chkOppNarr = new System.Windows.Forms.CheckBox();
			this.txtNBus = new System.Windows.Forms.TextBox();
			this.chkNBus = new System.Windows.Forms.CheckBox();
			this.txtVOBus = new System.Windows.Forms.TextBox();
			this.chkVOBus = new System.Windows.Forms.CheckBox();
			this.txtMTrack = new System.Windows.Forms.ListBox();
			this.txtVTrack = new System.Windows.Forms.ListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.tbSoft = new System.Windows.Forms.TrackBar();
			this.label1 = new System.Windows.Forms.Label();
			this.tbLoud = new System.Windows.Forms.TrackBar();
			this.chkVORemNode = new System.Windows.Forms.CheckBox();
			this.chkVOSelOnly = new System.Windows.Forms.CheckBox();
			this.txtMinDist = new System.Windows.Forms.TextBox();
			this.label57 = new System.Windows.Forms.Label();
			this.chkCenterFade = new System.Windows.Forms.CheckBox();
			this.txtFadeLen = new System.Windows.Forms.TextBox();
			this.label56 = new System.Windows.Forms.Label();
			this.label55 = new System.Windows.Forms.Label();
			this.label54 = new System.Windows.Forms.Label();
			this.label53 = new System.Windows.Forms.Label();
			this.label52 = new System.Windows.Forms.Label();
			this.btnVO = new System.Windows.Forms.Button();
			this.btnStereo = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.btnRadFade = new System.Windows.Forms.Button();
			this.rbVO = new System.Windows.Forms.RadioButton();
			this.rbRadFade = new System.Windows.Forms.RadioButton();
			this.rbApplyEffects = new System.Windows.Forms.RadioButton();
			this.btnSaveDefaults = new System.Windows.Forms.Button();
			this.grpApplyEffects.SuspendLayout();
			this.grpRadFade.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numRFPct)).BeginInit();
			this.grpVO.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numVOBCSen)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbSoft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbLoud)).BeginInit();
			this.SuspendLayout();
			// 
			// grpApplyEffects
			// 
			this.grpApplyEffects.AutoSize = true;
			this.grpApplyEffects.Controls.Add(this.radRemove);
			this.grpApplyEffects.Controls.Add(this.radAdd);
			this.grpApplyEffects.Controls.Add(this.btnRemove);
			this.grpApplyEffects.Controls.Add(this.btnAdd);
			this.grpApplyEffects.Controls.Add(this.cmbAudEff);
			this.grpApplyEffects.Controls.Add(this.cmbAEEffect);
			this.grpApplyEffects.Location = new System.Drawing.Point(143, 208);
			this.grpApplyEffects.Name = "grpApplyEffects";
			this.grpApplyEffects.Size = new System.Drawing.Size(262, 261);
			this.grpApplyEffects.TabIndex = 9;
			this.grpApplyEffects.TabStop = false;
			// 
			// radRemove
			// 
			this.radRemove.AutoSize = true;
			this.radRemove.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radRemove.Location = new System.Drawing.Point(76, 16);
			this.radRemove.Name = "radRemove";
			this.radRemove.Size = new System.Drawing.Size(71, 18);
			this.radRemove.TabIndex = 2;
			this.radRemove.Text = "Remove";
			this.toolTip1.SetToolTip(this.radRemove, "Remove the audio effect(s) to the selected events or tracks");
			// 
			// radAdd
			// 
			this.radAdd.AutoSize = true;
			this.radAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radAdd.Location = new System.Drawing.Point(6, 16);
			this.radAdd.Name = "radAdd";
			this.radAdd.Size = new System.Drawing.Size(50, 18);
			this.radAdd.TabIndex = 1;
			this.radAdd.Text = "Add";
			this.toolTip1.SetToolTip(this.radAdd, "Add the audio effect(s) to the selected events or tracks");
			// 
			// btnRemove
			// 
			this.btnRemove.AutoSize = true;
			this.btnRemove.Location = new System.Drawing.Point(153, 126);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(57, 24);
			this.btnRemove.TabIndex = 5;
			this.btnRemove.Text = "Remove";
			this.toolTip1.SetToolTip(this.btnRemove, "Remove the selected effects.");
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.AutoSize = true;
			this.btnAdd.Location = new System.Drawing.Point(33, 126);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(56, 24);
			this.btnAdd.TabIndex = 4;
			this.btnAdd.Text = "Add";
			this.toolTip1.SetToolTip(this.btnAdd, "Select the chosen presets.");
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// cmbAudEff
			// 
			this.cmbAudEff.Location = new System.Drawing.Point(6, 160);
			this.cmbAudEff.Name = "cmbAudEff";
			this.cmbAudEff.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.cmbAudEff.Size = new System.Drawing.Size(240, 82);
			this.cmbAudEff.TabIndex = 6;
			this.toolTip1.SetToolTip(this.cmbAudEff, "Effect(s) and preset(s) to be applied.");
			// 
			// cmbAEEffect
			// 
			this.cmbAEEffect.Location = new System.Drawing.Point(6, 38);
			this.cmbAEEffect.Name = "cmbAEEffect";
			this.cmbAEEffect.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.cmbAEEffect.Size = new System.Drawing.Size(240, 82);
			this.cmbAEEffect.Sorted = true;
			this.cmbAEEffect.TabIndex = 3;
			this.toolTip1.SetToolTip(this.cmbAEEffect, "Choose the effect(s) and preset(s) to be applied or removed.");
			// 
			// grpRadFade
			// 
			this.grpRadFade.AutoSize = true;
			this.grpRadFade.Controls.Add(this.numRFPct);
			this.grpRadFade.Controls.Add(this.label59);
			this.grpRadFade.Controls.Add(this.txtRFDur);
			this.grpRadFade.Controls.Add(this.label58);
			this.grpRadFade.Location = new System.Drawing.Point(143, 484);
			this.grpRadFade.Name = "grpRadFade";
			this.grpRadFade.Size = new System.Drawing.Size(231, 80);
			this.grpRadFade.TabIndex = 8;
			this.grpRadFade.TabStop = false;
			// 
			// numRFPct
			// 
			this.numRFPct.Location = new System.Drawing.Point(129, 41);
			this.numRFPct.Maximum = new System.Decimal(new int[] {
																	 99,
																	 0,
																	 0,
																	 0});
			this.numRFPct.Minimum = new System.Decimal(new int[] {
																	 1,
																	 0,
																	 0,
																	 0});
			this.numRFPct.Name = "numRFPct";
			this.numRFPct.Size = new System.Drawing.Size(56, 20);
			this.numRFPct.TabIndex = 2;
			this.numRFPct.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip1.SetToolTip(this.numRFPct, "Enter the percentage of the fade duration that the events should overlap.");
			this.numRFPct.Value = new System.Decimal(new int[] {
																   1,
																   0,
																   0,
																   0});
			// 
			// label59
			// 
			this.label59.AutoSize = true;
			this.label59.Location = new System.Drawing.Point(9, 43);
			this.label59.Name = "label59";
			this.label59.Size = new System.Drawing.Size(84, 13);
			this.label59.TabIndex = 3;
			this.label59.Text = "Overlap Percent";
			this.toolTip1.SetToolTip(this.label59, "Enter the percentage of the fade duration that the events should overlap.");
			// 
			// txtRFDur
			// 
			this.txtRFDur.Location = new System.Drawing.Point(97, 15);
			this.txtRFDur.Name = "txtRFDur";
			this.txtRFDur.Size = new System.Drawing.Size(88, 20);
			this.txtRFDur.TabIndex = 1;
			this.toolTip1.SetToolTip(this.txtRFDur, "Enter the amount of time the audio event should take to fade out.");
			// 
			// label58
			// 
			this.label58.AutoSize = true;
			this.label58.Location = new System.Drawing.Point(9, 19);
			this.label58.Name = "label58";
			this.label58.Size = new System.Drawing.Size(74, 13);
			this.label58.TabIndex = 1;
			this.label58.Text = "Fade Duration";
			this.toolTip1.SetToolTip(this.label58, "Enter the amount of time the audio event should take to fade out.");
			// 
			// btnApplyEffects
			// 
			this.btnApplyEffects.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnApplyEffects.Location = new System.Drawing.Point(12, 91);
			this.btnApplyEffects.Name = "btnApplyEffects";
			this.btnApplyEffects.Size = new System.Drawing.Size(152, 32);
			this.btnApplyEffects.TabIndex = 7;
			this.btnApplyEffects.Text = "Audio Track Effects";
			this.toolTip1.SetToolTip(this.btnApplyEffects, "Apply the specified effect(s) to all selected audio tracks.");
			this.btnApplyEffects.Click += new System.EventHandler(this.btnApplyEffects_Click);
			// 
			// grpVO
			// 
			this.grpVO.AutoSize = true;
			this.grpVO.Controls.Add(this.txtSoft);
			this.grpVO.Controls.Add(this.txtLoud);
			this.grpVO.Controls.Add(this.numVOBCSen);
			this.grpVO.Controls.Add(this.label6);
			this.grpVO.Controls.Add(this.chkBlueCat);
			this.grpVO.Controls.Add(this.chkOppNarr);
			this.grpVO.Controls.Add(this.txtNBus);
			this.grpVO.Controls.Add(this.chkNBus);
			this.grpVO.Controls.Add(this.txtVOBus);
			this.grpVO.Controls.Add(this.chkVOBus);
			this.grpVO.Controls.Add(this.txtMTrack);
			this.grpVO.Controls.Add(this.txtVTrack);
			this.grpVO.Controls.Add(this.label2);
			this.grpVO.Controls.Add(this.tbSoft);
			this.grpVO.Controls.Add(this.label1);
			this.grpVO.Controls.Add(this.tbLoud);
			this.grpVO.Controls.Add(this.chkVORemNode);
			this.grpVO.Controls.Add(this.chkVOSelOnly);
			this.grpVO.Controls.Add(this.txtMinDist);
			this.grpVO.Controls.Add(this.label57);
			this.grpVO.Controls.Add(this.chkCenterFade);
			this.grpVO.Controls.Add(this.txtFadeLen);
			this.grpVO.Controls.Add(this.label56);
			this.grpVO.Controls.Add(this.label55);
			this.grpVO.Controls.Add(this.label54);
			this.grpVO.Controls.Add(this.label53);
			this.grpVO.Controls.Add(this.label52);
			this.grpVO.Location = new System.Drawing.Point(428, 3);
			this.grpVO.Name = "grpVO";
			this.grpVO.Size = new System.Drawing.Size(383, 471);
			this.grpVO.TabIndex = 7;
			this.grpVO.TabStop = false;
			// 
			// txtSoft
			// 
			this.txtSoft.AutoSize = true;
			this.txtSoft.Location = new System.Drawing.Point(286, 185);
			this.txtSoft.Name = "txtSoft";
			this.txtSoft.Size = new System.Drawing.Size(0, 13);
			this.txtSoft.TabIndex = 21;
			this.toolTip1.SetToolTip(this.txtSoft, "Select the volume of the music during the voices.");
			// 
			// txtLoud
			// 
			this.txtLoud.AutoSize = true;
			this.txtLoud.Location = new System.Drawing.Point(286, 161);
			this.txtLoud.Name = "txtLoud";
			this.txtLoud.Size = new System.Drawing.Size(0, 13);
			this.txtLoud.TabIndex = 18;
			this.toolTip1.SetToolTip(this.txtLoud, "Select the volume of the music when the voices are not present.");
			// 
			// numVOBCSen
			// 
			this.numVOBCSen.Location = new System.Drawing.Point(134, 432);
			this.numVOBCSen.Maximum = new System.Decimal(new int[] {
																	   0,
																	   0,
																	   0,
																	   0});
			this.numVOBCSen.Minimum = new System.Decimal(new int[] {
																	   60,
																	   0,
																	   0,
																	   -2147483648});
			this.numVOBCSen.Name = "numVOBCSen";
			this.numVOBCSen.Size = new System.Drawing.Size(64, 20);
			this.numVOBCSen.TabIndex = 16;
			this.toolTip1.SetToolTip(this.numVOBCSen, "Adjust the sensitivity of determining talking.");
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(3, 434);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(97, 13);
			this.label6.TabIndex = 24;
			this.label6.Text = "Blue Cat Sensitivity";
			// 
			// chkBlueCat
			// 
			this.chkBlueCat.AutoSize = true;
			this.chkBlueCat.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkBlueCat.Location = new System.Drawing.Point(6, 404);
			this.chkBlueCat.Name = "chkBlueCat";
			this.chkBlueCat.Size = new System.Drawing.Size(198, 18);
			this.chkBlueCat.TabIndex = 15;
			this.chkBlueCat.Text = "Use BlueCat envelope (if Available)";
			this.toolTip1.SetToolTip(this.chkBlueCat, "Use a Blue Cat automation envelope to determine talking areas versus silent areas" +
				".");
			// 
			// chkOppNarr
			// 
			this.chkOppNarr.AutoSize = true;
			this.chkOppNarr.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkOppNarr.Location = new System.Drawing.Point(6, 333);
			this.chkOppNarr.Name = "chkOppNarr";
			this.chkOppNarr.Size = new System.Drawing.Size(200, 18);
			this.chkOppNarr.TabIndex = 10;
			this.chkOppNarr.Text = "Add opposite Envelope to Narrative";
			this.toolTip1.SetToolTip(this.chkOppNarr, "Add the opposite volume adjustments from the music track(s) to the narrative trac" +
				"k(s).");
			// 
			// txtNBus
			// 
			this.txtNBus.Location = new System.Drawing.Point(205, 356);
			this.txtNBus.Name = "txtNBus";
			this.txtNBus.Size = new System.Drawing.Size(120, 20);
			this.txtNBus.TabIndex = 12;
			this.txtNBus.Text = "Narrative-Bus";
			this.toolTip1.SetToolTip(this.txtNBus, "Name of the narrative bus to use");
			// 
			// chkNBus
			// 
			this.chkNBus.AutoSize = true;
			this.chkNBus.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkNBus.Location = new System.Drawing.Point(6, 357);
			this.chkNBus.Name = "chkNBus";
			this.chkNBus.Size = new System.Drawing.Size(170, 18);
			this.chkNBus.TabIndex = 11;
			this.chkNBus.Text = "Route Narrative to Audio Bus";
			this.toolTip1.SetToolTip(this.chkNBus, "Route all narrative tracks to a specified bus and make all adjustments to the bu" +
				"s");
			// 
			// txtVOBus
			// 
			this.txtVOBus.Location = new System.Drawing.Point(205, 380);
			this.txtVOBus.Name = "txtVOBus";
			this.txtVOBus.Size = new System.Drawing.Size(120, 20);
			this.txtVOBus.TabIndex = 14;
			this.txtVOBus.Text = "Music-Bus";
			this.toolTip1.SetToolTip(this.txtVOBus, "Name of the background music bus to use");
			// 
			// chkVOBus
			// 
			this.chkVOBus.AutoSize = true;
			this.chkVOBus.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkVOBus.Location = new System.Drawing.Point(6, 381);
			this.chkVOBus.Name = "chkVOBus";
			this.chkVOBus.Size = new System.Drawing.Size(155, 18);
			this.chkVOBus.TabIndex = 13;
			this.chkVOBus.Text = "Route Music to Audio Bus";
			this.toolTip1.SetToolTip(this.chkVOBus, "Route all background music tracks to a specified bus and make all adjustments to" +
				" the bus");
			// 
			// txtMTrack
			// 
			this.txtMTrack.Location = new System.Drawing.Point(190, 31);
			this.txtMTrack.Name = "txtMTrack";
			this.txtMTrack.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.txtMTrack.Size = new System.Drawing.Size(144, 121);
			this.txtMTrack.TabIndex = 2;
			// 
			// txtVTrack
			// 
			this.txtVTrack.Location = new System.Drawing.Point(8, 31);
			this.txtVTrack.Name = "txtVTrack";
			this.txtVTrack.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.txtVTrack.Size = new System.Drawing.Size(152, 121);
			this.txtVTrack.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(334, 185);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(20, 13);
			this.label2.TabIndex = 22;
			this.label2.Text = "dB";
			// 
			// tbSoft
			// 
			this.tbSoft.AutoSize = false;
			this.tbSoft.LargeChange = 10;
			this.tbSoft.Location = new System.Drawing.Point(180, 185);
			this.tbSoft.Maximum = 200;
			this.tbSoft.Name = "tbSoft";
			this.tbSoft.Size = new System.Drawing.Size(96, 16);
			this.tbSoft.TabIndex = 4;
			this.tbSoft.TickFrequency = 20;
			this.toolTip1.SetToolTip(this.tbSoft, "Select the volume of the music during the voices.");
			this.tbSoft.Value = 100;
			this.tbSoft.Scroll += new System.EventHandler(this.tbSoft_Scroll);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(334, 161);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(20, 13);
			this.label1.TabIndex = 19;
			this.label1.Text = "dB";
			// 
			// tbLoud
			// 
			this.tbLoud.AutoSize = false;
			this.tbLoud.LargeChange = 10;
			this.tbLoud.Location = new System.Drawing.Point(180, 161);
			this.tbLoud.Maximum = 200;
			this.tbLoud.Name = "tbLoud";
			this.tbLoud.Size = new System.Drawing.Size(96, 16);
			this.tbLoud.TabIndex = 3;
			this.tbLoud.TickFrequency = 20;
			this.toolTip1.SetToolTip(this.tbLoud, "Select the volume of the music when the voices are not present.");
			this.tbLoud.Value = 100;
			this.tbLoud.Scroll += new System.EventHandler(this.tbLoud_Scroll);
			// 
			// chkVORemNode
			// 
			this.chkVORemNode.AutoSize = true;
			this.chkVORemNode.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkVORemNode.Location = new System.Drawing.Point(6, 263);
			this.chkVORemNode.Name = "chkVORemNode";
			this.chkVORemNode.Size = new System.Drawing.Size(214, 18);
			this.chkVORemNode.TabIndex = 7;
			this.chkVORemNode.Text = "Remove Previous Volume Adjustments";
			this.toolTip1.SetToolTip(this.chkVORemNode, "Remove all previous volume adjustments before applying the new adjustments.");
			// 
			// chkVOSelOnly
			// 
			this.chkVOSelOnly.AutoSize = true;
			this.chkVOSelOnly.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkVOSelOnly.Location = new System.Drawing.Point(6, 283);
			this.chkVOSelOnly.Name = "chkVOSelOnly";
			this.chkVOSelOnly.Size = new System.Drawing.Size(218, 18);
			this.chkVOSelOnly.TabIndex = 8;
			this.chkVOSelOnly.Text = "Do only events inside the selected area";
			this.toolTip1.SetToolTip(this.chkVOSelOnly, "Only process those events inside the current selection area on the timeline.");
			// 
			// txtMinDist
			// 
			this.txtMinDist.Location = new System.Drawing.Point(253, 307);
			this.txtMinDist.Name = "txtMinDist";
			this.txtMinDist.Size = new System.Drawing.Size(105, 20);
			this.txtMinDist.TabIndex = 9;
			this.toolTip1.SetToolTip(this.txtMinDist, "Enter the minimum amount of time between voice segment that is required before th" +
				"e music track will be raised back to the loud volume.");
			// 
			// label57
			// 
			this.label57.AutoSize = true;
			this.label57.Location = new System.Drawing.Point(6, 311);
			this.label57.Name = "label57";
			this.label57.Size = new System.Drawing.Size(208, 13);
			this.label57.TabIndex = 12;
			this.label57.Text = "Min time between clips before vol changes";
			this.toolTip1.SetToolTip(this.label57, "Enter the minimum amount of time between voice segment that is required before th" +
				"e music track will be raised back to the loud volume.");
			// 
			// chkCenterFade
			// 
			this.chkCenterFade.AutoSize = true;
			this.chkCenterFade.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkCenterFade.Location = new System.Drawing.Point(6, 213);
			this.chkCenterFade.Name = "chkCenterFade";
			this.chkCenterFade.Size = new System.Drawing.Size(164, 18);
			this.chkCenterFade.TabIndex = 5;
			this.chkCenterFade.Text = "Center Fade on Event Edge";
			this.toolTip1.SetToolTip(this.chkCenterFade, "Checked: Fade will be centered on the voice event edges. Unchecked: Fade will be" +
				" outside the voice event edges.");
			// 
			// txtFadeLen
			// 
			this.txtFadeLen.Location = new System.Drawing.Point(183, 237);
			this.txtFadeLen.Name = "txtFadeLen";
			this.txtFadeLen.Size = new System.Drawing.Size(128, 20);
			this.txtFadeLen.TabIndex = 6;
			this.toolTip1.SetToolTip(this.txtFadeLen, "Enter the amount of time for fading the music up or down.");
			// 
			// label56
			// 
			this.label56.AutoSize = true;
			this.label56.Location = new System.Drawing.Point(6, 241);
			this.label56.Name = "label56";
			this.label56.Size = new System.Drawing.Size(117, 13);
			this.label56.TabIndex = 9;
			this.label56.Text = "Fade Up/Down Length";
			this.toolTip1.SetToolTip(this.label56, "Enter the amount of time for fading the music up or down.");
			// 
			// label55
			// 
			this.label55.AutoSize = true;
			this.label55.Location = new System.Drawing.Point(6, 189);
			this.label55.Name = "label55";
			this.label55.Size = new System.Drawing.Size(145, 13);
			this.label55.TabIndex = 6;
			this.label55.Text = "Soft Volume Between Tracks";
			this.toolTip1.SetToolTip(this.label55, "Select the volume of the music during the voices.");
			// 
			// label54
			// 
			this.label54.AutoSize = true;
			this.label54.Location = new System.Drawing.Point(6, 165);
			this.label54.Name = "label54";
			this.label54.Size = new System.Drawing.Size(150, 13);
			this.label54.TabIndex = 5;
			this.label54.Text = "Loud Volume Between Tracks";
			this.toolTip1.SetToolTip(this.label54, "Select the volume of the music when the voices are not present.");
			// 
			// label53
			// 
			this.label53.AutoSize = true;
			this.label53.Location = new System.Drawing.Point(190, 15);
			this.label53.Name = "label53";
			this.label53.Size = new System.Drawing.Size(97, 13);
			this.label53.TabIndex = 3;
			this.label53.Text = "Music Track Name";
			this.label53.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.toolTip1.SetToolTip(this.label53, "Select the name(s) of the background/music track(s).");
			// 
			// label52
			// 
			this.label52.AutoSize = true;
			this.label52.Location = new System.Drawing.Point(16, 15);
			this.label52.Name = "label52";
			this.label52.Size = new System.Drawing.Size(112, 13);
			this.label52.TabIndex = 1;
			this.label52.Text = "Narrative Track Name";
			this.label52.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.toolTip1.SetToolTip(this.label52, "Select the name(s) of the voice/narrative track(s). NOTE: There should only be e" +
				"vents on this track where the voices are actually present.");
			// 
			// btnVO
			// 
			this.btnVO.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnVO.Location = new System.Drawing.Point(12, 15);
			this.btnVO.Name = "btnVO";
			this.btnVO.Size = new System.Drawing.Size(152, 32);
			this.btnVO.TabIndex = 17;
			this.btnVO.Text = "Voice-Over";
			this.toolTip1.SetToolTip(this.btnVO, "Reduce the volume of a music background track when voices are present on the voi" +
				"ce track.");
			this.btnVO.Click += new System.EventHandler(this.btnVO_Click);
			// 
			// btnStereo
			// 
			this.btnStereo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnStereo.Location = new System.Drawing.Point(12, 129);
			this.btnStereo.Name = "btnStereo";
			this.btnStereo.Size = new System.Drawing.Size(152, 32);
			this.btnStereo.TabIndex = 0;
			this.btnStereo.Text = "Stereo Split";
			this.toolTip1.SetToolTip(this.btnStereo, "Split the first selected audio track into two tracks - one set to \"Left Only\" an" +
				"d the other set to \"Right Only\".");
			this.btnStereo.Click += new System.EventHandler(this.btnStereo_Click);
			// 
			// btnRadFade
			// 
			this.btnRadFade.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnRadFade.Location = new System.Drawing.Point(12, 53);
			this.btnRadFade.Name = "btnRadFade";
			this.btnRadFade.Size = new System.Drawing.Size(152, 32);
			this.btnRadFade.TabIndex = 3;
			this.btnRadFade.Text = "Multi Audio Fade";
			this.toolTip1.SetToolTip(this.btnRadFade, "Fade out one audio clip while another audio clip begins - similar to how a radio" +
				" station fades between songs.");
			this.btnRadFade.Click += new System.EventHandler(this.btnRadFade_Click);
			// 
			// rbVO
			// 
			this.rbVO.AutoSize = true;
			this.rbVO.Location = new System.Drawing.Point(178, 25);
			this.rbVO.Name = "rbVO";
			this.rbVO.Size = new System.Drawing.Size(14, 13);
			this.rbVO.TabIndex = 21;
			this.rbVO.TabStop = true;
			this.rbVO.UseVisualStyleBackColor = true;
			this.rbVO.CheckedChanged += new System.EventHandler(this.rbVO_CheckedChanged);
			// 
			// rbRadFade
			// 
			this.rbRadFade.AutoSize = true;
			this.rbRadFade.Location = new System.Drawing.Point(178, 63);
			this.rbRadFade.Name = "rbRadFade";
			this.rbRadFade.Size = new System.Drawing.Size(14, 13);
			this.rbRadFade.TabIndex = 22;
			this.rbRadFade.TabStop = true;
			this.rbRadFade.UseVisualStyleBackColor = true;
			this.rbRadFade.CheckedChanged += new System.EventHandler(this.rbRadFade_CheckedChanged);
			// 
			// rbApplyEffects
			// 
			this.rbApplyEffects.AutoSize = true;
			this.rbApplyEffects.Location = new System.Drawing.Point(178, 101);
			this.rbApplyEffects.Name = "rbApplyEffects";
			this.rbApplyEffects.Size = new System.Drawing.Size(14, 13);
			this.rbApplyEffects.TabIndex = 23;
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
			this.btnSaveDefaults.TabIndex = 24;
			this.btnSaveDefaults.Text = "Save Defaults";
			this.btnSaveDefaults.UseVisualStyleBackColor = true;
			this.btnSaveDefaults.Click += new System.EventHandler(this.btnSaveDefaults_Click);
			// 
			// AudioForm
			// 
			this.AutoSize = true;
			this.Controls.Add(this.btnSaveDefaults);
			this.Controls.Add(this.rbApplyEffects);
			this.Controls.Add(this.rbRadFade);
			this.Controls.Add(this.rbVO);
			this.Controls.Add(this.btnStereo);
			this.Controls.Add(this.grpVO);
			this.Controls.Add(this.grpRadFade);
			this.Controls.Add(this.btnRadFade);
			this.Controls.Add(this.grpApplyEffects);
			this.Controls.Add(this.btnApplyEffects);
			this.Controls.Add(this.btnVO);
			this.Name = "AudioForm";
			this.Size = new System.Drawing.Size(838, 577);
			this.TabIndexChanged += new System.EventHandler(this.AudioForm_TabIndexChanged);
			this.grpApplyEffects.ResumeLayout(false);
			this.grpApplyEffects.PerformLayout();
			this.grpRadFade.ResumeLayout(false);
			this.grpRadFade.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numRFPct)).EndInit();
			this.grpVO.ResumeLayout(false);
			this.grpVO.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numVOBCSen)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbSoft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbLoud)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion


		/// <summary>
		/// The ruler start offset is set to zero only while VOWizard runs and is then put back, all
		/// inside one undo step.
		/// </summary>
		private void btnVO_Click(object sender, System.EventArgs e)
		{
			Audio tempAudio = new Audio(SharedVars.Vegas);
			using (UndoBlock undo = new UndoBlock("Voice-Over"))
			{
				Timecode startTimecode = SharedVars.Vegas.Project.Ruler.StartTime;
				SharedVars.Vegas.Project.Ruler.StartTime = new Timecode(0);
		
				// The volumes are passed as fractions of the track bar value, so 25 becomes "0.25"
				// and 200 becomes "2". The fade and distance fields are passed as raw text, and
				// the track lists pass all of their selected names.
				tempAudio.VOWizard(txtVTrack.SelectedItems, txtMTrack.SelectedItems, Convert.ToString((double)tbLoud.Value/100), Convert.ToString((double)tbSoft.Value/100), txtFadeLen.Text, chkCenterFade.Checked, txtMinDist.Text, chkVOSelOnly.Checked, chkVORemNode.Checked, chkVOBus.Checked, txtVOBus.Text, chkNBus.Checked, txtNBus.Text, chkOppNarr.Checked, chkBlueCat.Checked, numVOBCSen.Value);

				SharedVars.Vegas.Project.Ruler.StartTime = startTimecode;
			}
			new Common(SharedVars.Vegas).FocusToVegas();
		}

		/// <summary>
		/// Passes the fade duration text and the overlap percentage (1 to 99) as entered, inside a
		/// single undo step.
		/// </summary>
		private void btnRadFade_Click(object sender, System.EventArgs e)
		{
			var tempAudio = new Audio(SharedVars.Vegas);
			using (var undo = new UndoBlock("Multi Audio Fade"))
			{
				tempAudio.RadioFade(txtRFDur.Text, numRFPct.Text);
			}
			new Common(SharedVars.Vegas).FocusToVegas();
		}

     
		/// <summary>
		/// Runs the stereo split as a single undo step with no settings from this form.
		/// </summary>
		private void btnStereo_Click(object sender, System.EventArgs e)
		{
			var tempAudio = new Audio(SharedVars.Vegas);
			using (var undo = new UndoBlock("Stereo Split"))
			{
				tempAudio.StereoSplit();
			}
			new Common(SharedVars.Vegas).FocusToVegas();
		}

		/// <summary>
		/// Updates the dB label while the user drags the slider, using the same formula as
		/// RecallDefaults.
		/// </summary>
		private void tbLoud_Scroll(object sender, System.EventArgs e)
		{
			if (tbLoud.Value > 0)
			{
				double dblLoudVol=(Math.Log10(((double)tbLoud.Value / (double)100)) * 20);
				if (dblLoudVol > 6) 
				{
					dblLoudVol=6;
				}
				dblLoudVol=Math.Round(dblLoudVol, 2); 
				txtLoud.Text=Convert.ToString(dblLoudVol);
			} 
			else 
			{
				txtLoud.Text = "-Inf";
			} 
		}

		/// <summary>
		/// Applies the same conversion to the soft volume label; 100 reads 0 dB.
		/// </summary>
		private void tbSoft_Scroll(object sender, System.EventArgs e)
		{
			if (tbSoft.Value > 0)
			{ 
				double dblSoftVol=(Math.Log10(((double)tbSoft.Value / (double)100)) * 20);
				if (dblSoftVol > 6) 
				{
					dblSoftVol=6;
				}
				dblSoftVol=Math.Round(dblSoftVol, 2); 
				txtSoft.Text=Convert.ToString(dblSoftVol);

			} 
			else 
			{
				txtSoft.Text = "-Inf";
			}  

		}


		/// <summary>
		/// Refuses to run when no effects have been collected. Otherwise it passes the whole
		/// collected list, not just the selected entries, together with an add or remove flag taken
		/// from radRemove.
		/// </summary>
		private void btnApplyEffects_Click(object sender, System.EventArgs e)
		{
			if (cmbAudEff.Items.Count < 1)
			{
				MessageBox.Show("No audio effects have been selected");
			}
			else    //execute applying Audio track effects
			{
				bool addIn=true;
				if (radRemove.Checked == true) 
				{
					addIn=false;
				}

				var tempAudio = new Audio(SharedVars.Vegas);
				using (var undo = new UndoBlock("Audio Track Effects"))
				{
					tempAudio.AudioEffects(addIn, cmbAudEff.Items);
				}
				new Common(SharedVars.Vegas).FocusToVegas();
			}
		}

		/// <summary>
		/// Copies the chosen presets to the unsorted list in selection order; duplicates are
		/// allowed.
		/// </summary>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			foreach (string auds in cmbAEEffect.SelectedItems)
			{
				cmbAudEff.Items.Add(auds);
			}
		}

		/// <summary>
		/// Loops until nothing is selected. Items.Remove deletes the first equal string, so with
		/// duplicate entries an unselected copy may be removed first, but the loop still ends once
		/// every selected copy is gone.
		/// </summary>
		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			while (cmbAudEff.SelectedItems.Count > 0)
			{
				cmbAudEff.Items.Remove(cmbAudEff.SelectedItem);
			}
		}

		/// <summary>
		/// Serves as the reload step. RecallDefaults must run before LoadTrackNames because it
		/// fills VTrack and MTrack, and both lists are cleared first because loading appends. Tag
		/// must be non-null, or ToString throws; a case-insensitive match of the stereo split tag
		/// starts the split at once.
		/// </summary>
		private void AudioForm_TabIndexChanged(object sender, System.EventArgs e)
		{
			RecallDefaults();
			txtVTrack.Items.Clear();
			txtMTrack.Items.Clear();
			LoadTrackNames(VTrack, MTrack);

			cmbAEEffect.Items.Clear();

			this.SetEffectPresets();
			Common.WriteToLog("Effect presets loaded");


			if (this.Tag.ToString().ToUpper() == "AUD-STEREO SPLIT")
			{
				btnStereo_Click(this, EventArgs.Empty);
			}

		}

		/// <summary>
		/// Runs on every Checked change, whether the button is being checked or unchecked, and
		/// leaves the radio state unchanged by passing false.
		/// </summary>
		private void rbVO_CheckedChanged(object sender, System.EventArgs e)
		{
			ShowParms("grpVO", false);
		}

		private void rbRadFade_CheckedChanged(object sender, System.EventArgs e)
		{
			ShowParms("grpRadFade", false);
		}

		private void rbApplyEffects_CheckedChanged(object sender, System.EventArgs e)
		{
			ShowParms("grpApplyEffects", false);
		}

		/// <summary>
		/// Saves only the currently selected tool's settings (see SaveDefaults).
		/// </summary>
		private void btnSaveDefaults_Click(object sender, System.EventArgs e)
		{
			SaveDefaults();
		}


	}
}
