/*
 * A Vegas script control with three tool panels: a render-asset collector, a snapshot/storyboard
 * tool and a Razor/Incite AVI importer. Radio buttons choose which panel is visible, and ShowParms
 * records that choice both in SharedVars.Asset and in the script's config file. A change of the
 * control's tab index reloads saved settings, rebuilds the renderer/template combo boxes and fills
 * parallel Renderer/RenderTemplate arrays whose slots match combo positions. The action buttons
 * read the controls and pass their values to an Asset object inside an UndoBlock. The Save
 * Defaults button writes back only the settings of the visible panel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ScriptPortal.Vegas;
using System.IO;

namespace Excalibur.Asset
{
	public class AssetForm : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.GroupBox grpStory;
		private System.Windows.Forms.CheckBox chkMSMP;
		private System.Windows.Forms.CheckBox chkSBSeqNum;
		private System.Windows.Forms.CheckBox chkSBRegions;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cmbSSType;
		private System.Windows.Forms.CheckBox chkTimecode;
		private System.Windows.Forms.CheckBox chkMName;
		private System.Windows.Forms.Button btnSBBrowse;
		private System.Windows.Forms.TextBox SBDirBox;
		private System.Windows.Forms.TextBox SBLenBox;
		private System.Windows.Forms.TextBox SBBaseBox;
		private System.Windows.Forms.Label label42;
		private System.Windows.Forms.Label label41;
		private System.Windows.Forms.CheckBox chkSBMarkers;
		private System.Windows.Forms.TextBox SBFreqBox;
		private System.Windows.Forms.Label label40;
		private System.Windows.Forms.ComboBox cmbSBType;
		private System.Windows.Forms.Button btnStory;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.GroupBox grpAsset;
		private System.Windows.Forms.CheckBox chkSetStretch;
		private System.Windows.Forms.CheckBox chkIncMarkers;
		private System.Windows.Forms.TextBox txtFullName;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.CheckBox chkACSeqNum;
		private System.Windows.Forms.CheckBox chkACSnapshot;
		private System.Windows.Forms.CheckBox chkACRegLabel;
		private System.Windows.Forms.Button btnACBrowse;
		private System.Windows.Forms.TextBox txtRendDir;
		private System.Windows.Forms.ComboBox cmbRegRend;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.ComboBox cmbACFullAud;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.ComboBox cmbACFullVid;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.Button btnAsset;
		private System.Windows.Forms.GroupBox grpRIImport;
		private System.Windows.Forms.Button btnSelFiles;
		private System.Windows.Forms.TextBox txtSelFiles;
		private System.Windows.Forms.CheckBox chkAdjHeight;
		private System.Windows.Forms.CheckBox chk4Aud;
		private System.Windows.Forms.CheckBox chk1Aud;
		private System.Windows.Forms.Button RIImport;
		private System.ComponentModel.IContainer components;
		private Renderer AVIRenderer;
		private RenderTemplate NTSCTemplate;
		private RenderTemplate PALTemplate;
		/// <summary>
		/// Parallel lookup tables filled by SetRenderersAndTemplates. Slot i holds the renderer and
		/// template shown at combo index i, and slot 0 stays null to match the "None" entry.
		/// </summary>
		private Renderer[] FullVRenderer = new Renderer[999];
		private RenderTemplate[] FullVTemplate = new RenderTemplate[999];
		private Renderer[] FullARenderer = new Renderer[999];
		private RenderTemplate[] FullATemplate = new RenderTemplate[999];
		private Renderer[] RegionRenderer = new Renderer[999];
		private RenderTemplate[] RegionTemplate = new RenderTemplate[999];
		/// <summary>
		/// Paths picked in btnSelFiles_Click. It is reset to null on every tab-index change, so
		/// RIImport_Click refuses to run until files are picked again.
		/// </summary>
		private string[] filearray;
		/// <summary>
		/// Saved "renderer - template" display strings loaded by RecallDefaults.
		/// SetRenderersAndTemplates uses them to reselect the matching combo entries.
		/// </summary>
		private string ACFullVidName = "";
		private string ACFullAudName = "";
		private string RegRendName = "";
		private RadioButton rbAsset;
		private RadioButton rbStory;
		private RadioButton rbRIImport;
		private Button btnSaveDefaults;
		private RadioButton rbQuarter;
		private RadioButton rbHalf;
		private RadioButton rbFull;
		private ComboBox cmbDeInterlace;
		private Label label1;

		public AssetForm()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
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
		/// Loads every panel's settings from the asset section of the config file, whatever panel
		/// is visible. Boolean and index values are stored as text and parsed with
		/// Convert.ToBoolean/ToInt32, which throw FormatException on text that is not
		/// "True"/"False" or an integer.
		/// </summary>
		private void RecallDefaults()
		{
			Common common = new Common(SharedVars.Vegas);
			Config cfg = new Config();
			cfg.cfgFile = SharedVars.ScriptFile;

			string myKey = @"//asset//add[@key=";

			// Restores the last visible panel first, and checks its radio button because
			// checkbutton is true.
			ShowParms(SharedVars.Asset, true);

			ACFullVidName = common.ReadParam(cfg, myKey + @"'ACFullVidName']", "FullVid_");
			ACFullAudName = common.ReadParam(cfg, myKey + @"'ACFullAudName']", "FullAud_");
			RegRendName = common.ReadParam(cfg, myKey + @"'RegRendName']", "Region_");
			
			txtRendDir.Text = common.ReadParam(cfg, myKey + @"'txtRendDir']","C:\\");
			txtFullName.Text = common.ReadParam(cfg, myKey + @"'txtFullName']","ACRend");
			chkACRegLabel.Checked = Convert.ToBoolean(common.ReadParam(cfg, myKey + @"'chkACRegLabel']","False"));
			chkACSnapshot.Checked = Convert.ToBoolean(common.ReadParam(cfg, myKey + @"'chkACSnapshot']","False"));
			chkACSeqNum.Checked = Convert.ToBoolean(common.ReadParam(cfg, myKey + @"'chkACSeqNum']","True"));
			chkIncMarkers.Checked = Convert.ToBoolean(common.ReadParam(cfg, myKey + @"'chkIncMarkers']","True"));
			chkSetStretch.Checked = Convert.ToBoolean(common.ReadParam(cfg, myKey + @"'chkSetStretch']","False"));
			// The stored base name is overwritten by the project file's name without extension. An
			// unsaved project gives an empty name, which becomes "Untitled_".
			txtFullName.Text = System.IO.Path.GetFileNameWithoutExtension(SharedVars.Vegas.Project.FilePath);
			if(txtFullName.TextLength == 0) { txtFullName.Text = "Untitled_"; }

			cmbDeInterlace.SelectedIndex = Convert.ToInt32(common.ReadParam(cfg, myKey + @"'cmbDeInterlace']","2"));
			cmbSBType.SelectedIndex = Convert.ToInt32(common.ReadParam(cfg, myKey + @"'cmbSBType']","0"));
			chkSBMarkers.Checked = Convert.ToBoolean(common.ReadParam(cfg, myKey + @"'chkSBMarkers']","False"));
			chkSBRegions.Checked = Convert.ToBoolean(common.ReadParam(cfg, myKey + @"'chkSBRegions']","False"));
			SBFreqBox.Text = common.ReadParam(cfg, myKey + @"'SBFreqBox']","00:01:00:00");
			SBBaseBox.Text = common.ReadParam(cfg, myKey + @"'SBBaseBox']","Untitled_");
			SBLenBox.Text = common.ReadParam(cfg, myKey + @"'SBLenBox']","00:00:05:00");
			SBDirBox.Text = common.ReadParam(cfg, myKey + @"'SBDirBox']","C:\\");
			cmbSSType.SelectedIndex = Convert.ToInt32(common.ReadParam(cfg, myKey + @"'cmbSSType']","0"));
			chkMName.Checked = Convert.ToBoolean(common.ReadParam(cfg, myKey + @"'chkMName']","False"));
			chkTimecode.Checked = Convert.ToBoolean(common.ReadParam(cfg, myKey + @"'chkTimecode']","False"));
			chkSBSeqNum.Checked = Convert.ToBoolean(common.ReadParam(cfg, myKey + @"'chkSBSeqNum']","True"));
			chkMSMP.Checked = Convert.ToBoolean(common.ReadParam(cfg, myKey + @"'chkMSMP']","False"));

			chk1Aud.Checked = Convert.ToBoolean(common.ReadParam(cfg, myKey + @"'chk1Aud']","False"));
			chk4Aud.Checked = Convert.ToBoolean(common.ReadParam(cfg, myKey + @"'chk4Aud']","True"));
			chkAdjHeight.Checked = Convert.ToBoolean(common.ReadParam(cfg, myKey + @"'chkAdjHeight']","True"));
			
			// These three radio buttons share grpStory, so checking a later one unchecks rbFull. A
			// stored rbHalf of "True" therefore leaves rbHalf as the only one selected.
			rbFull.Checked = Convert.ToBoolean(common.ReadParam(cfg, myKey + @"'rbFull']","True"));
			rbHalf.Checked = Convert.ToBoolean(common.ReadParam(cfg, myKey + @"'rbHalf']","False"));
			rbQuarter.Checked = Convert.ToBoolean(common.ReadParam(cfg, myKey + @"'rbQuarter']","False"));
		}

		/// <summary>
		/// Only the settings of the panel whose radio button is checked are written. Renderer
		/// choices are stored as the combo's display text, in the same "renderer - template" form
		/// that SetRenderersAndTemplates compares against.
		/// </summary>
		private void SaveDefaults()
		{
			Config cfg = new Config();
			cfg.cfgFile = SharedVars.ScriptFile;

			string myKey = @"//asset//add[@key=";
			if (rbAsset.Checked)
			{
				cfg.SetValue(myKey + @"'ACFullVidName']", cmbACFullVid.Text);
				cfg.SetValue(myKey + @"'ACFullAudName']", cmbACFullAud.Text);
				cfg.SetValue(myKey + @"'RegRendName']", cmbRegRend.Text);
				cfg.SetValue(myKey + @"'txtFullName']", txtFullName.Text);
				cfg.SetValue(myKey + @"'txtRendDir']", txtRendDir.Text);
				cfg.SetValue(myKey + @"'chkACRegLabel']", chkACRegLabel.Checked.ToString());
				cfg.SetValue(myKey + @"'chkACSnapshot']", chkACSnapshot.Checked.ToString());
				cfg.SetValue(myKey + @"'chkACSeqNum']", chkACSeqNum.Checked.ToString());
				cfg.SetValue(myKey + @"'chkIncMarkers']", chkIncMarkers.Checked.ToString());
				cfg.SetValue(myKey + @"'chkSetStretch']", chkSetStretch.Checked.ToString());
			}
			if (rbStory.Checked)
			{
				cfg.SetValue(myKey + @"'cmbSBType']", cmbSBType.SelectedIndex.ToString());
				cfg.SetValue(myKey + @"'chkSBMarkers']", chkSBMarkers.Checked.ToString());
				cfg.SetValue(myKey + @"'chkSBRegions']", chkSBRegions.Checked.ToString());
				cfg.SetValue(myKey + @"'SBFreqBox']", SBFreqBox.Text);
				cfg.SetValue(myKey + @"'SBBaseBox']", SBBaseBox.Text);
				cfg.SetValue(myKey + @"'SBLenBox']", SBLenBox.Text);
				cfg.SetValue(myKey + @"'SBDirBox']", SBDirBox.Text);
				cfg.SetValue(myKey + @"'cmbSSType']", cmbSSType.SelectedIndex.ToString());
				cfg.SetValue(myKey + @"'chkMName']", chkMName.Checked.ToString());
				cfg.SetValue(myKey + @"'chkTimecode']", chkTimecode.Checked.ToString());
				cfg.SetValue(myKey + @"'chkSBSeqNum']", chkSBSeqNum.Checked.ToString());
				cfg.SetValue(myKey + @"'chkMSMP']", chkMSMP.Checked.ToString());
				
				cfg.SetValue(myKey + @"'rbFull']", rbFull.Checked.ToString());
				cfg.SetValue(myKey + @"'rbHalf']", rbHalf.Checked.ToString());
				cfg.SetValue(myKey + @"'rbQuarter']", rbQuarter.Checked.ToString());
				cfg.SetValue(myKey + @"'cmbDeInterlace']", cmbDeInterlace.SelectedIndex.ToString());
			}
			if (rbRIImport.Checked)
			{
				cfg.SetValue(myKey + @"'chk1Aud']", chk1Aud.Checked.ToString());
				cfg.SetValue(myKey + @"'chk4Aud']", chk4Aud.Checked.ToString());
				cfg.SetValue(myKey + @"'chkAdjHeight']", chkAdjHeight.Checked.ToString());
			}
		}

		/// <summary>
		/// Walks every Vegas renderer and each valid template it has. Templates with any video
		/// stream go to the full-video list, and audio-only templates go to the full-audio list.
		/// Both kinds are also appended to the region list, so RegionCnt counts video and audio
		/// templates together.
		/// </summary>
		private void SetRenderersAndTemplates(String ACFullVidName, String ACFullAudName, String RegRendName)
		{
			Boolean VideoFlag = false;
			Boolean AudioFlag = false;
			Boolean AVIFlag = false;
			int VideoCnt = 0;
			int AudioCnt = 0;
			int RegionCnt = 0;
			int VdoItem = 0;
			int AdoItem = 0;
			int RegItem = 0;

			try
			{
				// Each list's count is pre-incremented before storing. With "None" already at
				// combo index 0, the first video template lands in slot 1 and at combo index 1.
				foreach (Renderer ren in SharedVars.Vegas.Renderers)
				{
					VideoFlag = false;
					AudioFlag = false;
					AVIFlag = false;
					// The renderer whose class ID matches this literal is kept as AVIRenderer. Its
					// templates named exactly "NTSC DV" and "PAL DV" become the storyboard
					// templates.
					if ("ea9d287b-c85a-11d3-bb3a-0050da1a5b06" == ren.ClassID.ToString())
					{
						AVIFlag = true;
					}
					if (AVIFlag) { AVIRenderer = ren; }

					try
					{
						// Selections are reset to "None" for each renderer and set again after its
						// templates. VdoItem and the others persist across renderers, so the final
						// selection is the last saved name matched, or 0 when nothing matched.
						cmbACFullVid.SelectedIndex = 0;
						cmbACFullAud.SelectedIndex = 0;
						cmbRegRend.SelectedIndex = 0;

						foreach (RenderTemplate template in ren.Templates)
						{
							VideoFlag = false;
							AudioFlag = false;
							if (template.VideoStreamCount > 0) { VideoFlag = true; }
							// A template with both video and audio streams counts only as video,
							// so it never appears in the audio list.
							if ((template.AudioStreamCount > 0) && (template.VideoStreamCount == 0)) { AudioFlag = true; }

							if (template.IsValid())
							{
								if (AVIFlag)
								{
									if (template.Name == "NTSC DV") { NTSCTemplate = template; }
									if (template.Name == "PAL DV") { PALTemplate = template; }
								}
								if (VideoFlag)
								{
									VideoCnt++;
									FullVRenderer[VideoCnt] = ren;
									FullVTemplate[VideoCnt] = template;
									cmbACFullVid.Items.Add(ren.Name + " - " + template.Name);
									// Example: if the saved name is "X - Y" and it is the third
									// video template found, VdoItem becomes 3, and index 3 is also
									// where that template was stored.
									if ((ren.Name + " - " + template.Name) == ACFullVidName) { VdoItem = VideoCnt; }

									RegionCnt++;
									RegionRenderer[RegionCnt] = ren;
									RegionTemplate[RegionCnt] = template;
									cmbRegRend.Items.Add(ren.Name + " - " + template.Name);
									if ((ren.Name + " - " + template.Name) == RegRendName) { RegItem = RegionCnt; }
								}
								if (AudioFlag)
								{
									AudioCnt++;
									FullARenderer[AudioCnt] = ren;
									FullATemplate[AudioCnt] = template;
									cmbACFullAud.Items.Add(ren.Name + " - " + template.Name);
									if ((ren.Name + " - " + template.Name) == ACFullAudName) { AdoItem = AudioCnt; }

									RegionCnt++;
									RegionRenderer[RegionCnt] = ren;
									RegionTemplate[RegionCnt] = template;
									cmbRegRend.Items.Add(ren.Name + " - " + template.Name);
									if ((ren.Name + " - " + template.Name) == RegRendName) { RegItem = RegionCnt; }
								}
							}
						}
						cmbACFullVid.SelectedIndex = VdoItem;
						cmbACFullAud.SelectedIndex = AdoItem;
						cmbRegRend.SelectedIndex = RegItem;
					}
					catch {}
				}
			}
			catch {}
		}

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.grpStory = new System.Windows.Forms.GroupBox();
            this.rbQuarter = new System.Windows.Forms.RadioButton();
            this.rbHalf = new System.Windows.Forms.RadioButton();
            this.rbFull = new System.Windows.Forms.RadioButton();
            this.chkMSMP = new System.Windows.Forms.CheckBox();
            this.chkSBSeqNum = new System.Windows.Forms.CheckBox();
            this.chkSBRegions = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbSSType = new System.Windows.Forms.ComboBox();
            this.chkTimecode = new System.Windows.Forms.CheckBox();
            this.chkMName = new System.Windows.Forms.CheckBox();
            this.btnSBBrowse = new System.Windows.Forms.Button();
            this.SBDirBox = new System.Windows.Forms.TextBox();
            this.SBLenBox = new System.Windows.Forms.TextBox();
            this.SBBaseBox = new System.Windows.Forms.TextBox();
            this.label42 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.chkSBMarkers = new System.Windows.Forms.CheckBox();
            this.SBFreqBox = new System.Windows.Forms.TextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.cmbSBType = new System.Windows.Forms.ComboBox();
            this.btnStory = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.chkSetStretch = new System.Windows.Forms.CheckBox();
            this.chkIncMarkers = new System.Windows.Forms.CheckBox();
            this.txtFullName = new System.Windows.Forms.TextBox();
            this.chkACSeqNum = new System.Windows.Forms.CheckBox();
            this.chkACSnapshot = new System.Windows.Forms.CheckBox();
            this.chkACRegLabel = new System.Windows.Forms.CheckBox();
            this.btnACBrowse = new System.Windows.Forms.Button();
            this.txtRendDir = new System.Windows.Forms.TextBox();
            this.cmbRegRend = new System.Windows.Forms.ComboBox();
            this.label38 = new System.Windows.Forms.Label();
            this.cmbACFullAud = new System.Windows.Forms.ComboBox();
            this.label37 = new System.Windows.Forms.Label();
            this.cmbACFullVid = new System.Windows.Forms.ComboBox();
            this.label36 = new System.Windows.Forms.Label();
            this.btnAsset = new System.Windows.Forms.Button();
            this.btnSelFiles = new System.Windows.Forms.Button();
            this.chkAdjHeight = new System.Windows.Forms.CheckBox();
            this.chk4Aud = new System.Windows.Forms.CheckBox();
            this.chk1Aud = new System.Windows.Forms.CheckBox();
            this.RIImport = new System.Windows.Forms.Button();
            this.grpAsset = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.grpRIImport = new System.Windows.Forms.GroupBox();
            this.txtSelFiles = new System.Windows.Forms.TextBox();
            this.rbAsset = new System.Windows.Forms.RadioButton();
            this.rbStory = new System.Windows.Forms.RadioButton();
            this.rbRIImport = new System.Windows.Forms.RadioButton();
            this.btnSaveDefaults = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbDeInterlace = new System.Windows.Forms.ComboBox();
            this.grpStory.SuspendLayout();
            this.grpAsset.SuspendLayout();
            this.grpRIImport.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpStory
            // 
            this.grpStory.AutoSize = true;
            this.grpStory.Controls.Add(this.cmbDeInterlace);
            this.grpStory.Controls.Add(this.label1);
            this.grpStory.Controls.Add(this.rbQuarter);
            this.grpStory.Controls.Add(this.rbHalf);
            this.grpStory.Controls.Add(this.rbFull);
            this.grpStory.Controls.Add(this.chkMSMP);
            this.grpStory.Controls.Add(this.chkSBSeqNum);
            this.grpStory.Controls.Add(this.chkSBRegions);
            this.grpStory.Controls.Add(this.label2);
            this.grpStory.Controls.Add(this.cmbSSType);
            this.grpStory.Controls.Add(this.chkTimecode);
            this.grpStory.Controls.Add(this.chkMName);
            this.grpStory.Controls.Add(this.btnSBBrowse);
            this.grpStory.Controls.Add(this.SBDirBox);
            this.grpStory.Controls.Add(this.SBLenBox);
            this.grpStory.Controls.Add(this.SBBaseBox);
            this.grpStory.Controls.Add(this.label42);
            this.grpStory.Controls.Add(this.label41);
            this.grpStory.Controls.Add(this.chkSBMarkers);
            this.grpStory.Controls.Add(this.SBFreqBox);
            this.grpStory.Controls.Add(this.label40);
            this.grpStory.Controls.Add(this.cmbSBType);
            this.grpStory.Location = new System.Drawing.Point(52, 260);
            this.grpStory.Name = "grpStory";
            this.grpStory.Size = new System.Drawing.Size(457, 315);
            this.grpStory.TabIndex = 5;
            this.grpStory.TabStop = false;
            // 
            // rbQuarter
            // 
            this.rbQuarter.AutoSize = true;
            this.rbQuarter.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbQuarter.Location = new System.Drawing.Point(255, 62);
            this.rbQuarter.Name = "rbQuarter";
            this.rbQuarter.Size = new System.Drawing.Size(126, 18);
            this.rbQuarter.TabIndex = 20;
            this.rbQuarter.Text = "Quarter Size Images";
            this.rbQuarter.UseVisualStyleBackColor = true;
            // 
            // rbHalf
            // 
            this.rbHalf.AutoSize = true;
            this.rbHalf.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbHalf.Location = new System.Drawing.Point(255, 39);
            this.rbHalf.Name = "rbHalf";
            this.rbHalf.Size = new System.Drawing.Size(110, 18);
            this.rbHalf.TabIndex = 19;
            this.rbHalf.Text = "Half Size Images";
            this.rbHalf.UseVisualStyleBackColor = true;
            // 
            // rbFull
            // 
            this.rbFull.AutoSize = true;
            this.rbFull.Checked = true;
            this.rbFull.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbFull.Location = new System.Drawing.Point(255, 16);
            this.rbFull.Name = "rbFull";
            this.rbFull.Size = new System.Drawing.Size(107, 18);
            this.rbFull.TabIndex = 18;
            this.rbFull.TabStop = true;
            this.rbFull.Text = "Full Size Images";
            this.rbFull.UseVisualStyleBackColor = true;
            // 
            // chkMSMP
            // 
            this.chkMSMP.AutoSize = true;
            this.chkMSMP.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkMSMP.Location = new System.Drawing.Point(11, 252);
            this.chkMSMP.Name = "chkMSMP";
            this.chkMSMP.Size = new System.Drawing.Size(138, 18);
            this.chkMSMP.TabIndex = 11;
            this.chkMSMP.Text = "Place in Project Media";
            this.toolTip1.SetToolTip(this.chkMSMP, "If checked, the image will also be added to the Project Media.");
            // 
            // chkSBSeqNum
            // 
            this.chkSBSeqNum.AutoSize = true;
            this.chkSBSeqNum.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkSBSeqNum.Location = new System.Drawing.Point(11, 186);
            this.chkSBSeqNum.Name = "chkSBSeqNum";
            this.chkSBSeqNum.Size = new System.Drawing.Size(161, 18);
            this.chkSBSeqNum.TabIndex = 8;
            this.chkSBSeqNum.Text = "Append Sequence Number";
            this.toolTip1.SetToolTip(this.chkSBSeqNum, "If checked, a sequence number will appended to the end of the file name");
            // 
            // chkSBRegions
            // 
            this.chkSBRegions.AutoSize = true;
            this.chkSBRegions.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkSBRegions.Location = new System.Drawing.Point(11, 230);
            this.chkSBRegions.Name = "chkSBRegions";
            this.chkSBRegions.Size = new System.Drawing.Size(93, 18);
            this.chkSBRegions.TabIndex = 10;
            this.chkSBRegions.Text = "Use Regions";
            this.toolTip1.SetToolTip(this.chkSBRegions, "If checked, a snapshot or video file will be created at each region location");
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(98, 13);
            this.label2.TabIndex = 17;
            this.label2.Text = "Snapshot File Type";
            this.toolTip1.SetToolTip(this.label2, "Select the desired save format either JPG or PNG");
            // 
            // cmbSSType
            // 
            this.cmbSSType.Items.AddRange(new object[] {
            "JPG",
            "PNG"});
            this.cmbSSType.Location = new System.Drawing.Point(152, 63);
            this.cmbSSType.Name = "cmbSSType";
            this.cmbSSType.Size = new System.Drawing.Size(80, 21);
            this.cmbSSType.TabIndex = 3;
            this.cmbSSType.Text = "comboBox1";
            this.toolTip1.SetToolTip(this.cmbSSType, "Select the desired save format either JPG or PNG");
            // 
            // chkTimecode
            // 
            this.chkTimecode.AutoSize = true;
            this.chkTimecode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkTimecode.Location = new System.Drawing.Point(11, 164);
            this.chkTimecode.Name = "chkTimecode";
            this.chkTimecode.Size = new System.Drawing.Size(162, 18);
            this.chkTimecode.TabIndex = 7;
            this.chkTimecode.Text = "Append Timecode to Name";
            this.toolTip1.SetToolTip(this.chkTimecode, "If checked, the timecode of the image will appended to the end of the file name");
            // 
            // chkMName
            // 
            this.chkMName.AutoSize = true;
            this.chkMName.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkMName.Location = new System.Drawing.Point(11, 142);
            this.chkMName.Name = "chkMName";
            this.chkMName.Size = new System.Drawing.Size(208, 18);
            this.chkMName.TabIndex = 6;
            this.chkMName.Text = "Use Marker/Reg. Label as File Name";
            this.toolTip1.SetToolTip(this.chkMName, "If checked, the marker or region label will be used as the file name");
            // 
            // btnSBBrowse
            // 
            this.btnSBBrowse.AutoSize = true;
            this.btnSBBrowse.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSBBrowse.Location = new System.Drawing.Point(11, 274);
            this.btnSBBrowse.Name = "btnSBBrowse";
            this.btnSBBrowse.Size = new System.Drawing.Size(82, 22);
            this.btnSBBrowse.TabIndex = 12;
            this.btnSBBrowse.Text = "Snapshot Dir";
            this.toolTip1.SetToolTip(this.btnSBBrowse, "Click here to specify a new save directory.");
            this.btnSBBrowse.Click += new System.EventHandler(this.btnSBBrowse_Click);
            // 
            // SBDirBox
            // 
            this.SBDirBox.BackColor = System.Drawing.SystemColors.Control;
            this.SBDirBox.Enabled = false;
            this.SBDirBox.Location = new System.Drawing.Point(128, 276);
            this.SBDirBox.Name = "SBDirBox";
            this.SBDirBox.Size = new System.Drawing.Size(312, 20);
            this.SBDirBox.TabIndex = 10;
            this.toolTip1.SetToolTip(this.SBDirBox, "Directory for storing all of the snapshots or AVI\'s.");
            // 
            // SBLenBox
            // 
            this.SBLenBox.Location = new System.Drawing.Point(96, 113);
            this.SBLenBox.Name = "SBLenBox";
            this.SBLenBox.Size = new System.Drawing.Size(88, 20);
            this.SBLenBox.TabIndex = 5;
            this.toolTip1.SetToolTip(this.SBLenBox, "Specifies the length of the AVI file when video files are created.");
            // 
            // SBBaseBox
            // 
            this.SBBaseBox.Location = new System.Drawing.Point(128, 41);
            this.SBBaseBox.Name = "SBBaseBox";
            this.SBBaseBox.Size = new System.Drawing.Size(104, 20);
            this.SBBaseBox.TabIndex = 4;
            this.SBBaseBox.Text = "Untitled_";
            this.toolTip1.SetToolTip(this.SBBaseBox, "Specifies the base name for the files. Numbers will be appended to this name.");
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(8, 117);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(60, 13);
            this.label42.TabIndex = 6;
            this.label42.Text = "AVI Length";
            this.toolTip1.SetToolTip(this.label42, "Specifies the length of the AVI file when video files are created.");
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(8, 44);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(76, 13);
            this.label41.TabIndex = 5;
            this.label41.Text = "Base Filename";
            this.toolTip1.SetToolTip(this.label41, "Specifies the base name for the files. Numbers will be appended to this name.");
            // 
            // chkSBMarkers
            // 
            this.chkSBMarkers.AutoSize = true;
            this.chkSBMarkers.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkSBMarkers.Location = new System.Drawing.Point(11, 208);
            this.chkSBMarkers.Name = "chkSBMarkers";
            this.chkSBMarkers.Size = new System.Drawing.Size(92, 18);
            this.chkSBMarkers.TabIndex = 9;
            this.chkSBMarkers.Text = "Use Markers";
            this.toolTip1.SetToolTip(this.chkSBMarkers, "If checked, a snapshot or video file will be created at each marker location");
            // 
            // SBFreqBox
            // 
            this.SBFreqBox.Location = new System.Drawing.Point(96, 90);
            this.SBFreqBox.Name = "SBFreqBox";
            this.SBFreqBox.Size = new System.Drawing.Size(88, 20);
            this.SBFreqBox.TabIndex = 2;
            this.toolTip1.SetToolTip(this.SBFreqBox, "Select the spacing on the timeline. i.e. 00:01:00:00 will give a snapshot or vide" +
                    "o file beginning at each minute on the timeline.");
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(8, 93);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(57, 13);
            this.label40.TabIndex = 2;
            this.label40.Text = "Frequency";
            this.toolTip1.SetToolTip(this.label40, "Select the spacing on the timeline. i.e. 00:01:00:00 will give a snapshot or vide" +
                    "o file beginning at each minute on the timeline.");
            // 
            // cmbSBType
            // 
            this.cmbSBType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSBType.Items.AddRange(new object[] {
            "Snapshot at Cursor",
            "Snapshots",
            "NTSC-DV AVI",
            "PAL-DV AVI"});
            this.cmbSBType.Location = new System.Drawing.Point(8, 16);
            this.cmbSBType.Name = "cmbSBType";
            this.cmbSBType.Size = new System.Drawing.Size(224, 21);
            this.cmbSBType.TabIndex = 1;
            this.toolTip1.SetToolTip(this.cmbSBType, "Select the type of file to create.");
            // 
            // btnStory
            // 
            this.btnStory.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnStory.Location = new System.Drawing.Point(12, 53);
            this.btnStory.Name = "btnStory";
            this.btnStory.Size = new System.Drawing.Size(152, 32);
            this.btnStory.TabIndex = 14;
            this.btnStory.Text = "Media Snapshots";
            this.toolTip1.SetToolTip(this.btnStory, "Capture a series of snapshots or video files allowing storyboarding to be perform" +
                    "ed.\n\nIt can also be used to save a series of snapshots.");
            this.btnStory.Click += new System.EventHandler(this.btnStory_Click);
            // 
            // chkSetStretch
            // 
            this.chkSetStretch.AutoSize = true;
            this.chkSetStretch.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkSetStretch.Location = new System.Drawing.Point(9, 222);
            this.chkSetStretch.Name = "chkSetStretch";
            this.chkSetStretch.Size = new System.Drawing.Size(125, 18);
            this.chkSetStretch.TabIndex = 11;
            this.chkSetStretch.Text = "Stretch to Fill Frame";
            this.toolTip1.SetToolTip(this.chkSetStretch, "When rendering the file, set \"Stretch to Fill Frame\"");
            // 
            // chkIncMarkers
            // 
            this.chkIncMarkers.AutoSize = true;
            this.chkIncMarkers.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIncMarkers.Location = new System.Drawing.Point(9, 200);
            this.chkIncMarkers.Name = "chkIncMarkers";
            this.chkIncMarkers.Size = new System.Drawing.Size(186, 18);
            this.chkIncMarkers.TabIndex = 10;
            this.chkIncMarkers.Text = "Include Markers (Chapter Points)";
            this.toolTip1.SetToolTip(this.chkIncMarkers, "When saving rendering the file, Include Markers for DVD Chapter Points");
            // 
            // txtFullName
            // 
            this.txtFullName.Location = new System.Drawing.Point(180, 60);
            this.txtFullName.Name = "txtFullName";
            this.txtFullName.Size = new System.Drawing.Size(297, 20);
            this.txtFullName.TabIndex = 3;
            this.toolTip1.SetToolTip(this.txtFullName, "Enter the base file name for use with the chosen full render presets. This same n" +
                    "ame will be used for both Video and Audio.");
            // 
            // chkACSeqNum
            // 
            this.chkACSeqNum.AutoSize = true;
            this.chkACSeqNum.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkACSeqNum.Location = new System.Drawing.Point(9, 178);
            this.chkACSeqNum.Name = "chkACSeqNum";
            this.chkACSeqNum.Size = new System.Drawing.Size(161, 18);
            this.chkACSeqNum.TabIndex = 9;
            this.chkACSeqNum.Text = "Append Sequence Number";
            this.toolTip1.SetToolTip(this.chkACSeqNum, "If checked, a sequence number will appended to the end of the file name");
            // 
            // chkACSnapshot
            // 
            this.chkACSnapshot.AutoSize = true;
            this.chkACSnapshot.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkACSnapshot.Location = new System.Drawing.Point(9, 156);
            this.chkACSnapshot.Name = "chkACSnapshot";
            this.chkACSnapshot.Size = new System.Drawing.Size(213, 18);
            this.chkACSnapshot.TabIndex = 8;
            this.chkACSnapshot.Text = "Take Snapshots at Command Markers";
            this.toolTip1.SetToolTip(this.chkACSnapshot, "Save a snapshot of the image at each command marker location.");
            // 
            // chkACRegLabel
            // 
            this.chkACRegLabel.AutoSize = true;
            this.chkACRegLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkACRegLabel.Location = new System.Drawing.Point(9, 134);
            this.chkACRegLabel.Name = "chkACRegLabel";
            this.chkACRegLabel.Size = new System.Drawing.Size(181, 18);
            this.chkACRegLabel.TabIndex = 7;
            this.chkACRegLabel.Text = "Use Region Labels as Filename";
            this.toolTip1.SetToolTip(this.chkACRegLabel, "When saving the regions, use the region labels as the saved file name.");
            // 
            // btnACBrowse
            // 
            this.btnACBrowse.AutoSize = true;
            this.btnACBrowse.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnACBrowse.Location = new System.Drawing.Point(9, 107);
            this.btnACBrowse.Name = "btnACBrowse";
            this.btnACBrowse.Size = new System.Drawing.Size(135, 22);
            this.btnACBrowse.TabIndex = 6;
            this.btnACBrowse.Text = "Render Directory";
            this.toolTip1.SetToolTip(this.btnACBrowse, "Click here to specify a new save directory.");
            this.btnACBrowse.Click += new System.EventHandler(this.btnACBrowse_Click);
            // 
            // txtRendDir
            // 
            this.txtRendDir.BackColor = System.Drawing.SystemColors.Control;
            this.txtRendDir.Enabled = false;
            this.txtRendDir.Location = new System.Drawing.Point(180, 108);
            this.txtRendDir.Name = "txtRendDir";
            this.txtRendDir.Size = new System.Drawing.Size(297, 20);
            this.txtRendDir.TabIndex = 5;
            this.toolTip1.SetToolTip(this.txtRendDir, "Directory for storing all of the renders.");
            // 
            // cmbRegRend
            // 
            this.cmbRegRend.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRegRend.Items.AddRange(new object[] {
            "None"});
            this.cmbRegRend.Location = new System.Drawing.Point(180, 84);
            this.cmbRegRend.Name = "cmbRegRend";
            this.cmbRegRend.Size = new System.Drawing.Size(297, 21);
            this.cmbRegRend.TabIndex = 4;
            this.toolTip1.SetToolTip(this.cmbRegRend, "Preset for rendering the regions on the timeline.");
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(6, 84);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(79, 13);
            this.label38.TabIndex = 5;
            this.label38.Text = "Region Render";
            this.toolTip1.SetToolTip(this.label38, "Preset for rendering the regions on the timeline.");
            // 
            // cmbACFullAud
            // 
            this.cmbACFullAud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbACFullAud.Items.AddRange(new object[] {
            "None"});
            this.cmbACFullAud.Location = new System.Drawing.Point(180, 36);
            this.cmbACFullAud.Name = "cmbACFullAud";
            this.cmbACFullAud.Size = new System.Drawing.Size(297, 21);
            this.cmbACFullAud.TabIndex = 2;
            this.toolTip1.SetToolTip(this.cmbACFullAud, "Preset for rendering the audio portion of the entire timeline.");
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(6, 40);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(103, 13);
            this.label37.TabIndex = 3;
            this.label37.Text = "Full Render of Audio";
            this.toolTip1.SetToolTip(this.label37, "Preset for rendering the audio portion of the entire timeline.");
            // 
            // cmbACFullVid
            // 
            this.cmbACFullVid.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbACFullVid.Items.AddRange(new object[] {
            "None"});
            this.cmbACFullVid.Location = new System.Drawing.Point(180, 12);
            this.cmbACFullVid.Name = "cmbACFullVid";
            this.cmbACFullVid.Size = new System.Drawing.Size(297, 21);
            this.cmbACFullVid.TabIndex = 1;
            this.toolTip1.SetToolTip(this.cmbACFullVid, "Preset for rendering the video portion of the entire timeline.");
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(6, 16);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(103, 13);
            this.label36.TabIndex = 1;
            this.label36.Text = "Full Render of Video";
            this.toolTip1.SetToolTip(this.label36, "Preset for rendering the video portion of the entire timeline.");
            // 
            // btnAsset
            // 
            this.btnAsset.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAsset.Location = new System.Drawing.Point(12, 15);
            this.btnAsset.Name = "btnAsset";
            this.btnAsset.Size = new System.Drawing.Size(152, 32);
            this.btnAsset.TabIndex = 12;
            this.btnAsset.Text = "DVD Asset Collector";
            this.toolTip1.SetToolTip(this.btnAsset, "Render the various sections as specified. Useful for gathering the assets necess" +
                    "ary for creating a DVD, for example.");
            this.btnAsset.Click += new System.EventHandler(this.btnAsset_Click);
            // 
            // btnSelFiles
            // 
            this.btnSelFiles.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSelFiles.Location = new System.Drawing.Point(8, 82);
            this.btnSelFiles.Name = "btnSelFiles";
            this.btnSelFiles.Size = new System.Drawing.Size(56, 56);
            this.btnSelFiles.TabIndex = 4;
            this.btnSelFiles.Text = "Select Files To Import";
            this.toolTip1.SetToolTip(this.btnSelFiles, "Select the AVI files to be imported.");
            this.btnSelFiles.Click += new System.EventHandler(this.btnSelFiles_Click);
            // 
            // chkAdjHeight
            // 
            this.chkAdjHeight.AutoSize = true;
            this.chkAdjHeight.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkAdjHeight.Location = new System.Drawing.Point(8, 60);
            this.chkAdjHeight.Name = "chkAdjHeight";
            this.chkAdjHeight.Size = new System.Drawing.Size(147, 18);
            this.chkAdjHeight.TabIndex = 3;
            this.chkAdjHeight.Text = "Adjust 486 height to 480";
            this.toolTip1.SetToolTip(this.chkAdjHeight, "Automatically apply Match Aspect to each imported video event and then adjust the" +
                    " Pan/Crop down one scanline.");
            // 
            // chk4Aud
            // 
            this.chk4Aud.AutoSize = true;
            this.chk4Aud.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chk4Aud.Location = new System.Drawing.Point(8, 38);
            this.chk4Aud.Name = "chk4Aud";
            this.chk4Aud.Size = new System.Drawing.Size(163, 18);
            this.chk4Aud.TabIndex = 2;
            this.chk4Aud.Text = "Multiple Mono WAV (Razor)";
            this.toolTip1.SetToolTip(this.chk4Aud, "Look for multiple mono WAV files (named with A1, A2, A3, and A4)");
            this.chk4Aud.CheckedChanged += new System.EventHandler(this.chk4Aud_CheckedChanged);
            // 
            // chk1Aud
            // 
            this.chk1Aud.AutoSize = true;
            this.chk1Aud.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chk1Aud.Location = new System.Drawing.Point(8, 16);
            this.chk1Aud.Name = "chk1Aud";
            this.chk1Aud.Size = new System.Drawing.Size(158, 18);
            this.chk1Aud.TabIndex = 1;
            this.chk1Aud.Text = "Single Stereo WAV (Incite)";
            this.toolTip1.SetToolTip(this.chk1Aud, "Look for a single stereo WAV file.");
            this.chk1Aud.CheckedChanged += new System.EventHandler(this.chk1Aud_CheckedChanged);
            // 
            // RIImport
            // 
            this.RIImport.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.RIImport.Location = new System.Drawing.Point(12, 91);
            this.RIImport.Name = "RIImport";
            this.RIImport.Size = new System.Drawing.Size(152, 32);
            this.RIImport.TabIndex = 5;
            this.RIImport.Text = "Razor/Incite Import";
            this.toolTip1.SetToolTip(this.RIImport, "Import files captured with Razor or Incite");
            this.RIImport.Click += new System.EventHandler(this.RIImport_Click);
            // 
            // grpAsset
            // 
            this.grpAsset.AutoSize = true;
            this.grpAsset.Controls.Add(this.chkSetStretch);
            this.grpAsset.Controls.Add(this.chkIncMarkers);
            this.grpAsset.Controls.Add(this.txtFullName);
            this.grpAsset.Controls.Add(this.label3);
            this.grpAsset.Controls.Add(this.chkACSeqNum);
            this.grpAsset.Controls.Add(this.chkACSnapshot);
            this.grpAsset.Controls.Add(this.chkACRegLabel);
            this.grpAsset.Controls.Add(this.btnACBrowse);
            this.grpAsset.Controls.Add(this.txtRendDir);
            this.grpAsset.Controls.Add(this.cmbRegRend);
            this.grpAsset.Controls.Add(this.label38);
            this.grpAsset.Controls.Add(this.cmbACFullAud);
            this.grpAsset.Controls.Add(this.label37);
            this.grpAsset.Controls.Add(this.cmbACFullVid);
            this.grpAsset.Controls.Add(this.label36);
            this.grpAsset.Location = new System.Drawing.Point(375, 3);
            this.grpAsset.Name = "grpAsset";
            this.grpAsset.Size = new System.Drawing.Size(493, 259);
            this.grpAsset.TabIndex = 4;
            this.grpAsset.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 64);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(133, 13);
            this.label3.TabIndex = 13;
            this.label3.Text = "Full Render Base Filename";
            // 
            // grpRIImport
            // 
            this.grpRIImport.AutoSize = true;
            this.grpRIImport.Controls.Add(this.btnSelFiles);
            this.grpRIImport.Controls.Add(this.txtSelFiles);
            this.grpRIImport.Controls.Add(this.chkAdjHeight);
            this.grpRIImport.Controls.Add(this.chk4Aud);
            this.grpRIImport.Controls.Add(this.chk1Aud);
            this.grpRIImport.Location = new System.Drawing.Point(600, 384);
            this.grpRIImport.Name = "grpRIImport";
            this.grpRIImport.Size = new System.Drawing.Size(439, 157);
            this.grpRIImport.TabIndex = 6;
            this.grpRIImport.TabStop = false;
            // 
            // txtSelFiles
            // 
            this.txtSelFiles.BackColor = System.Drawing.SystemColors.Control;
            this.txtSelFiles.Enabled = false;
            this.txtSelFiles.Location = new System.Drawing.Point(70, 82);
            this.txtSelFiles.Multiline = true;
            this.txtSelFiles.Name = "txtSelFiles";
            this.txtSelFiles.Size = new System.Drawing.Size(358, 56);
            this.txtSelFiles.TabIndex = 5;
            // 
            // rbAsset
            // 
            this.rbAsset.AutoSize = true;
            this.rbAsset.Location = new System.Drawing.Point(178, 25);
            this.rbAsset.Name = "rbAsset";
            this.rbAsset.Size = new System.Drawing.Size(14, 13);
            this.rbAsset.TabIndex = 21;
            this.rbAsset.TabStop = true;
            this.rbAsset.UseVisualStyleBackColor = true;
            this.rbAsset.CheckedChanged += new System.EventHandler(this.rbAsset_CheckedChanged);
            // 
            // rbStory
            // 
            this.rbStory.AutoSize = true;
            this.rbStory.Location = new System.Drawing.Point(178, 63);
            this.rbStory.Name = "rbStory";
            this.rbStory.Size = new System.Drawing.Size(14, 13);
            this.rbStory.TabIndex = 22;
            this.rbStory.TabStop = true;
            this.rbStory.UseVisualStyleBackColor = true;
            this.rbStory.CheckedChanged += new System.EventHandler(this.rbStory_CheckedChanged);
            // 
            // rbRIImport
            // 
            this.rbRIImport.AutoSize = true;
            this.rbRIImport.Location = new System.Drawing.Point(178, 101);
            this.rbRIImport.Name = "rbRIImport";
            this.rbRIImport.Size = new System.Drawing.Size(14, 13);
            this.rbRIImport.TabIndex = 23;
            this.rbRIImport.TabStop = true;
            this.rbRIImport.UseVisualStyleBackColor = true;
            this.rbRIImport.CheckedChanged += new System.EventHandler(this.rbRIImport_CheckedChanged);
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
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(252, 97);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 13);
            this.label1.TabIndex = 21;
            this.label1.Text = "Deinterlace Method";
            // 
            // cmbDeInterlace
            // 
            this.cmbDeInterlace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDeInterlace.FormattingEnabled = true;
            this.cmbDeInterlace.Items.AddRange(new object[] {
            "Project Settings",
            "Blend Fields",
            "Interpolate Fields"});
            this.cmbDeInterlace.Location = new System.Drawing.Point(255, 114);
            this.cmbDeInterlace.Name = "cmbDeInterlace";
            this.cmbDeInterlace.Size = new System.Drawing.Size(126, 21);
            this.cmbDeInterlace.TabIndex = 22;
            this.toolTip1.SetToolTip(this.cmbDeInterlace, "Specify the deinterlace method used when saving the snapshot");
            // 
            // AssetForm
            // 
            this.AutoSize = true;
            this.Controls.Add(this.btnSaveDefaults);
            this.Controls.Add(this.rbRIImport);
            this.Controls.Add(this.rbStory);
            this.Controls.Add(this.rbAsset);
            this.Controls.Add(this.grpAsset);
            this.Controls.Add(this.grpRIImport);
            this.Controls.Add(this.grpStory);
            this.Controls.Add(this.RIImport);
            this.Controls.Add(this.btnStory);
            this.Controls.Add(this.btnAsset);
            this.Name = "AssetForm";
            this.Size = new System.Drawing.Size(1042, 578);
            this.TabIndexChanged += new System.EventHandler(this.AssetForm_TabIndexChanged);
            this.grpStory.ResumeLayout(false);
            this.grpStory.PerformLayout();
            this.grpAsset.ResumeLayout(false);
            this.grpAsset.PerformLayout();
            this.grpRIImport.ResumeLayout(false);
            this.grpRIImport.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		/// <summary>
		/// GetSaveDir receives the current folder and its result replaces the text box contents.
		/// </summary>
		private void btnSBBrowse_Click(object sender, System.EventArgs e)
		{
			SBDirBox.Text = new Common(SharedVars.Vegas).GetSaveDir(SBDirBox.Text);
		}

		private void btnACBrowse_Click(object sender, System.EventArgs e)
		{
			txtRendDir.Text = new Common(SharedVars.Vegas).GetSaveDir(txtRendDir.Text);
		}

		/// <summary>
		/// Runs the storyboard/snapshot wizard with the AVI renderer and DV templates found by
		/// SetRenderersAndTemplates. Those fields stay null if no matching renderer or template was
		/// found.
		/// </summary>
		private void btnStory_Click(object sender, System.EventArgs e)
		{
			Asset asset = new Asset(SharedVars.Vegas);

			using (UndoBlock undo = new UndoBlock("Media Snapshots"))
			{
				// The ruler start time is saved and set to zero for the wizard's timecode work,
				// then restored afterwards inside the same undo block.
				Timecode sTime = SharedVars.Vegas.Project.Ruler.StartTime;
				SharedVars.Vegas.Project.Ruler.StartTime = new Timecode(0);

				asset.StoryBoardWizard(AVIRenderer, NTSCTemplate, PALTemplate,
				                       cmbSBType.SelectedIndex, chkSBMarkers.Checked, chkSBRegions.Checked,
				                       SBFreqBox.Text, SBBaseBox.Text, SBLenBox.Text, SBDirBox.Text,
				                       cmbSSType.SelectedIndex, chkMName.Checked, chkTimecode.Checked,
				                       chkSBSeqNum.Checked, chkMSMP.Checked, rbHalf.Checked, rbQuarter.Checked, cmbDeInterlace.SelectedIndex);

				SharedVars.Vegas.Project.Ruler.StartTime = sTime;
			}
			new Common(SharedVars.Vegas).FocusToVegas();
		}

		/// <summary>
		/// Each combo's SelectedIndex picks both the array slot and the index argument. Choosing
		/// "None" (index 0) passes a null renderer and template together with 0.
		/// </summary>
		private void btnAsset_Click(object sender, System.EventArgs e)
		{
			Asset asset = new Asset(SharedVars.Vegas);

			using (UndoBlock undo = new UndoBlock("DVD Asset Collector"))
			{
				Timecode sTime = SharedVars.Vegas.Project.Ruler.StartTime;
				SharedVars.Vegas.Project.Ruler.StartTime = new Timecode(0);

				asset.ACWizard(FullVRenderer[cmbACFullVid.SelectedIndex], FullVTemplate[cmbACFullVid.SelectedIndex], cmbACFullVid.SelectedIndex,
				               FullARenderer[cmbACFullAud.SelectedIndex], FullATemplate[cmbACFullAud.SelectedIndex], cmbACFullAud.SelectedIndex,
				               RegionRenderer[cmbRegRend.SelectedIndex], RegionTemplate[cmbRegRend.SelectedIndex], cmbRegRend.SelectedIndex,
				               txtRendDir.Text, chkACRegLabel.Checked, chkACSnapshot.Checked, chkACSeqNum.Checked,
				               txtFullName.Text, chkIncMarkers.Checked, chkSetStretch.Checked);

				SharedVars.Vegas.Project.Ruler.StartTime = sTime;
			}
			new Common(SharedVars.Vegas).FocusToVegas();
		}

		/// <summary>
		/// These two handlers keep the audio options mutually exclusive. Clearing the other box
		/// raises its handler too, but that handler only acts when its box is checked, so no loop
		/// occurs.
		/// </summary>
		private void chk1Aud_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chk1Aud.Checked) { chk4Aud.Checked=false; }
		}

		private void chk4Aud_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chk4Aud.Checked) { chk1Aud.Checked=false; }
		}

		/// <summary>
		/// Builds a "; "-separated list of the picked AVI paths. For example, ["a.avi", "b.avi"]
		/// shows "a.avi; b.avi". A null list makes foreach throw, and the empty catch absorbs that
		/// and leaves the text box as it was.
		/// </summary>
		private void btnSelFiles_Click(object sender, System.EventArgs e)
		{
			Common common = new Common(SharedVars.Vegas);
			filearray = common.GetFileList(@"C:\", "Video File (*.AVI)|*.AVI");
			int i=0;

			try
			{
				foreach (string filename in filearray)
				{
					if(i==0)
					{ 
						txtSelFiles.Text = filename;
						i += 1;
					}
					else
					{
						txtSelFiles.Text = txtSelFiles.Text+"; "+filename;
					}
				}
			}
			catch { }
		}

		/// <summary>
		/// Requires a file selection and one audio mode before importing. An empty but non-null
		/// array passes the first check.
		/// </summary>
		private void RIImport_Click(object sender, System.EventArgs e)
		{
			if (filearray == null)
			{
				MessageBox.Show("No files have been selected");
				return;
			}

			if(!chk1Aud.Checked && !chk4Aud.Checked)
			{
				MessageBox.Show("Type of audio used was not chosen.");
				return;
			}

			Asset asset = new Asset(SharedVars.Vegas);

			using(UndoBlock undo = new UndoBlock("Razor/Incite Import"))
			{
				asset.RIImport(chk1Aud.Checked, chk4Aud.Checked, chkAdjHeight.Checked, filearray);
			}
			new Common(SharedVars.Vegas).FocusToVegas();
		}

		/// <summary>
		/// Runs RecallDefaults before repopulating so the saved renderer names exist before
		/// matching. The combos are cleared and reseeded with "None" so index 0 lines up with the
		/// arrays' null slot 0.
		/// </summary>
		private void AssetForm_TabIndexChanged(object sender, System.EventArgs e)
		{
			RecallDefaults();
			cmbACFullVid.Items.Clear();
			cmbACFullAud.Items.Clear();
			cmbRegRend.Items.Clear();
			cmbACFullVid.Items.Add("None");
			cmbACFullAud.Items.Add("None");
			cmbRegRend.Items.Add("None");
			SetRenderersAndTemplates(ACFullVidName, ACFullAudName, RegRendName);
			filearray = null;
		}

		/// <summary>
		/// None of these handlers test Checked, so each also runs when its button is being
		/// unchecked.
		/// </summary>
		private void rbAsset_CheckedChanged(object sender, System.EventArgs e)
		{
			ShowParms(@"grpAsset", false);
		}

		private void rbStory_CheckedChanged(object sender, System.EventArgs e)
		{
			ShowParms(@"grpStory", false);
		}

		private void rbRIImport_CheckedChanged(object sender, System.EventArgs e)
		{
			ShowParms(@"grpRIImport", false);
		}

		/// <summary>
		/// Hides all three panels, then shows and positions the named one at (220, 40). checkbutton
		/// is false when called from a radio handler, which avoids setting Checked from inside that
		/// handler. Any other name falls back to the asset panel and always checks rbAsset.
		/// </summary>
		private void ShowParms(string parmlist, bool checkbutton)
		{
			SharedVars.Asset = parmlist;
			grpAsset.Visible = false;
			grpStory.Visible = false;
			grpRIImport.Visible = false;

			switch (parmlist)
			{
				case "grpAsset":
					if(checkbutton) { rbAsset.Checked = true; }
					grpAsset.Visible = true;
					grpAsset.Top = 40; grpAsset.Left = 220;
					break;
				case "grpStory":
					if(checkbutton) { rbStory.Checked = true; }
					grpStory.Visible = true;
					grpStory.Top = 40; grpStory.Left = 220;
					break;
				case "grpRIImport":
					if(checkbutton) { rbRIImport.Checked = true; }
					grpRIImport.Visible = true;
					grpRIImport.Top = 40; grpRIImport.Left = 220;
					break;
				default:
					rbAsset.Checked = true;
					grpAsset.Visible = true;
					grpAsset.Top = 40; grpAsset.Left = 220;
					break;
			}

			Config cfg = new Config();
			cfg.cfgFile = SharedVars.ScriptFile;
			string myKey = @"//appSettings//add[@key=";
			// The raw name passed in is persisted, even one that hit the default case.
			// RecallDefaults feeds it back through ShowParms on the next load.
			cfg.SetValue(myKey + @"'Asset']", SharedVars.Asset);
		}

		private void btnSaveDefaults_Click(object sender, System.EventArgs e)
		{
			SaveDefaults();
		}
    }
}
