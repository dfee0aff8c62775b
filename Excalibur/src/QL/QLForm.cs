/*
 * A settings panel for the Quick Label feature. It loads and saves its options in the XML config
 * file at SharedVars.ScriptFile, keeps the position text boxes, the trackbars and a small preview
 * marker in step, and previews the chosen font and colors. It then passes everything to QL.QckL
 * inside one Vegas undo block. RecallDefaults runs when TabIndex changes and must set the trackbar
 * ranges before the positions. The field lastColor holds the real background while the transparent
 * preview is shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ScriptPortal.Vegas;

namespace Excalibur.QL {
	public class QLForm : UserControl {

		private System.Windows.Forms.ColorDialog QLBGColor;
		private FontDialog QLFont;
		private ColorDialog QLColor;
		private ToolTip toolTip1;
		private GroupBox grpQuickLabel;
		private CheckBox chkComment;
		private CheckBox chkQLRegDown;
		private CheckBox chkQLRegion;
		private TextBox txtCInc;
		private Label label4;
		private TextBox txtCEnd;
		private Label label3;
		private TextBox txtCStart;
		private Label label2;
		private CheckBox chkCount;
		private Button gbVBox;
		private TrackBar tbY;
		private TrackBar tbX;
		private TextBox txtVPos;
		private CheckBox chkChromaKey;
		private Button btnBGColor;
		private RichTextBox rtbQL;
		private Button btnFontColor;
		private Button btnFont;
		private Button btnACBrowse;
		private TextBox txtQLDir;
		private TextBox txtYPos;
		private TextBox txtXPos;
		private CheckBox chkAutoRegion;
		private CheckBox chkDoRegions;
		private Label label1;
		private Button btnQuickLabel;
		private RadioButton rbQuickLabel;
		private Button btnSaveDefaults;
		private Label label5;
		private ComboBox cmbSepChar;
		/// <summary>
		/// The real preview background, kept while chkChromaKey shows grey in its place, so
		/// unchecking can restore it.
		/// </summary>
		private Color lastColor;
		private System.ComponentModel.IContainer components;

		public QLForm() {
			InitializeComponent();
		}
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		private void RecallDefaults() {
			TypeConverter myFontConverter = TypeDescriptor.GetConverter(typeof(Font));
			TypeConverter myColorConverter = TypeDescriptor.GetConverter(typeof(Color));
			Common com = new Common(SharedVars.Vegas);
			Config cfg = new Config();
			cfg.cfgFile = SharedVars.ScriptFile;
			const string parent = "//ql//add[@key=";
			
			ShowParms(SharedVars.QuickLabel, true);
			// The ranges must come from the project frame size before the positions are set,
			// because the TextChanged handlers clamp to them; with a height of 1080, a stored yPos
			// of 380 puts tbY at 700.
			tbY.Maximum = SharedVars.Vegas.Project.Video.Height;
			tbX.Maximum = SharedVars.Vegas.Project.Video.Width;
			txtXPos.Text = com.ReadParam(cfg, parent + "'xPos']", "70");
			txtYPos.Text = com.ReadParam(cfg, parent + "'yPos']", "380");
			chkAutoRegion.Checked = Convert.ToBoolean(com.ReadParam(cfg, parent + "'chkAutoRegion']", "True"));
			chkDoRegions.Checked = Convert.ToBoolean(com.ReadParam(cfg, parent + "'chkDoRegions']", "True"));
			txtQLDir.Text = com.ReadParam(cfg, parent + "'txtQLDir']", @"c:\");
			QLFont.Font = (Font)myFontConverter.ConvertFromString(com.ReadParam(cfg, parent + "'QLFont']", "Arial, 24pt, style=Bold"));
			QLColor.Color = (Color)myColorConverter.ConvertFromString(com.ReadParam(cfg, parent + "'QLColor']", "White"));
			QLBGColor.Color = (Color)myColorConverter.ConvertFromString(com.ReadParam(cfg, parent + "'QLBGColor']", "Black"));
			chkChromaKey.Checked = Convert.ToBoolean(com.ReadParam(cfg, parent + "'chkTransBG']", "False"));
			chkCount.Checked = Convert.ToBoolean(com.ReadParam(cfg, parent + "'chkCount']", "False"));
			txtCStart.Text = com.ReadParam(cfg, parent + "'txtCStart']", "00:00:00:00");
			txtCEnd.Text = com.ReadParam(cfg, parent + "'txtCEnd']", "00:00:10:00");
			txtCInc.Text = com.ReadParam(cfg, parent + "'txtCInc']", "00:00:01:00");
			chkQLRegion.Checked = Convert.ToBoolean(com.ReadParam(cfg, parent + "'chkQLRegion']", "False"));
			chkQLRegDown.Checked = Convert.ToBoolean(com.ReadParam(cfg, parent + "'chkQLRegDown']", "False"));
			chkComment.Checked = Convert.ToBoolean(com.ReadParam(cfg, parent + "'chkComment']", "False"));
			cmbSepChar.Text = com.ReadParam(cfg, parent + "'sepchar']", "|");
			
			// The handlers are called directly because assigning unchanged text raises no event;
			// the text handlers move the trackbars, then the scroll handlers rewrite the text from
			// them, so an out-of-range yPos of 2000 at height 480 comes back as 480.
			txtYPos_TextChanged(this,EventArgs.Empty);
			txtXPos_TextChanged(this,EventArgs.Empty);
			tbY_Scroll(this,EventArgs.Empty);
			tbX_Scroll(this,EventArgs.Empty);

			// This repeats chkQLRegion_CheckedChanged, which does not fire when Checked is set to
			// the value it already has.
			if (chkQLRegion.Checked) {
				chkQLRegDown.Enabled = true;
				txtCEnd.Enabled = false;
			} else {
				chkQLRegDown.Enabled = false;
				txtCEnd.Enabled = true;
			}
			// SelectAll recolors any existing text, and the control-wide Font and ForeColor make
			// the "Sample" text assigned next keep them.
			if (QLFont!=null) {
				this.rtbQL.SelectAll();
				this.rtbQL.SelectionFont = QLFont.Font;
				this.rtbQL.SelectionColor = QLColor.Color;
				this.rtbQL.Font = QLFont.Font;
				this.rtbQL.ForeColor = QLColor.Color;
				this.rtbQL.Text = "Sample";
				this.rtbQL.BackColor = QLBGColor.Color;
				lastColor = QLBGColor.Color;
			}
		}
		
		/// <summary>
		/// This writes the same keys RecallDefaults reads, only while rbQuickLabel is checked; font
		/// and colors go through the same TypeConverters so ConvertFromString can read them back.
		/// Note that chkChromaKey is stored under 'chkTransBG'.
		/// </summary>
		private void SaveDefaults() {
			TypeConverter myFontConverter = TypeDescriptor.GetConverter(typeof(Font));
			TypeConverter myColorConverter = TypeDescriptor.GetConverter(typeof(Color));
			Config cfg = new Config();
			cfg.cfgFile = SharedVars.ScriptFile;
			const string parent = "//ql//add[@key=";
			
			if (rbQuickLabel.Checked) {
				cfg.SetValue(parent + "'xPos']", txtXPos.Text);
				cfg.SetValue(parent + "'yPos']", txtYPos.Text);
				cfg.SetValue(parent + "'chkAutoRegion']", chkAutoRegion.Checked.ToString());
				cfg.SetValue(parent + "'chkDoRegions']", chkDoRegions.Checked.ToString());
				cfg.SetValue(parent + "'txtQLDir']", txtQLDir.Text);
				cfg.SetValue(parent + "'QLFont']", myFontConverter.ConvertToString(QLFont.Font));
				cfg.SetValue(parent + "'QLColor']", myColorConverter.ConvertToString(QLColor.Color));
				cfg.SetValue(parent + "'QLBGColor']", myColorConverter.ConvertToString(QLBGColor.Color));
				cfg.SetValue(parent + "'chkTransBG']", chkChromaKey.Checked.ToString());
				cfg.SetValue(parent + "'chkCount']", chkCount.Checked.ToString());
				cfg.SetValue(parent + "'txtCStart']", txtCStart.Text);
				cfg.SetValue(parent + "'txtCEnd']", txtCEnd.Text);
				cfg.SetValue(parent + "'txtCInc']", txtCInc.Text);
				cfg.SetValue(parent + "'chkQLRegion']", chkQLRegion.Checked.ToString());
				cfg.SetValue(parent + "'chkQLRegDown']", chkQLRegDown.Checked.ToString());
				cfg.SetValue(parent + "'chkComment']", chkComment.Checked.ToString());
				cfg.SetValue(parent + "'sepchar']", cmbSepChar.Text);
			}
		}
		
		/// <summary>
		/// Records the chosen group in SharedVars.QuickLabel and in appSettings, then shows the
		/// group box at 220,40. Both branches show it; only the else branch checks rbQuickLabel
		/// regardless of checkbutton. That can raise rbQuickLabel_CheckedChanged and one nested
		/// call with checkbutton false.
		/// </summary>
		private void ShowParms(string parmlist, bool checkbutton) {
			SharedVars.QuickLabel = parmlist;
			grpQuickLabel.Visible = false;
			if (parmlist == "grpQuickLabel") {
				if (checkbutton) {
					rbQuickLabel.Checked = true;
				}
				grpQuickLabel.Visible = true;
				grpQuickLabel.Top = 40;
				grpQuickLabel.Left = 220;
			} else {
				rbQuickLabel.Checked = true;
				grpQuickLabel.Visible = true;
				grpQuickLabel.Top = 40;
				grpQuickLabel.Left = 220;
			}
			Config cfg = new Config();
			cfg.cfgFile = SharedVars.ScriptFile;
			const string parent  = "//appSettings//add[@key=";
			cfg.SetValue(parent + "'QuickLabel']", SharedVars.QuickLabel);
		}
		
		#region Component Designer generated code
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QLForm));
			this.QLBGColor = new System.Windows.Forms.ColorDialog();
			this.QLFont = new System.Windows.Forms.FontDialog();
			this.QLColor = new System.Windows.Forms.ColorDialog();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.chkComment = new System.Windows.Forms.CheckBox();
			this.chkQLRegDown = new System.Windows.Forms.CheckBox();
			this.chkQLRegion = new System.Windows.Forms.CheckBox();
			this.txtCInc = new System.Windows.Forms.TextBox();
			this.txtCEnd = new System.Windows.Forms.TextBox();
			this.txtCStart = new System.Windows.Forms.TextBox();
			this.chkCount = new System.Windows.Forms.CheckBox();
			this.tbY = new System.Windows.Forms.TrackBar();
			this.tbX = new System.Windows.Forms.TrackBar();
			this.chkChromaKey = new System.Windows.Forms.CheckBox();
			this.btnBGColor = new System.Windows.Forms.Button();
			this.rtbQL = new System.Windows.Forms.RichTextBox();
			this.btnFontColor = new System.Windows.Forms.Button();
			this.btnFont = new System.Windows.Forms.Button();
			this.btnACBrowse = new System.Windows.Forms.Button();
			this.txtQLDir = new System.Windows.Forms.TextBox();
			this.txtYPos = new System.Windows.Forms.TextBox();
			this.txtXPos = new System.Windows.Forms.TextBox();
			this.chkAutoRegion = new System.Windows.Forms.CheckBox();
			this.chkDoRegions = new System.Windows.Forms.CheckBox();
			this.btnQuickLabel = new System.Windows.Forms.Button();
			this.grpQuickLabel = new System.Windows.Forms.GroupBox();
			this.label5 = new System.Windows.Forms.Label();
			this.cmbSepChar = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.gbVBox = new System.Windows.Forms.Button();
			this.txtVPos = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.rbQuickLabel = new System.Windows.Forms.RadioButton();
			this.btnSaveDefaults = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.tbY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbX)).BeginInit();
			this.grpQuickLabel.SuspendLayout();
			this.SuspendLayout();
			// 
			// chkComment
			// 
			this.chkComment.AutoSize = true;
			this.chkComment.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkComment.Location = new System.Drawing.Point(162, 312);
			this.chkComment.Name = "chkComment";
			this.chkComment.Size = new System.Drawing.Size(324, 22);
			this.chkComment.TabIndex = 37;
			this.chkComment.Text = "Name Regions with Comment instead of Name";
			this.toolTip1.SetToolTip(this.chkComment, "Use the take Comment as the region label instead of the Take Name.");
			// 
			// chkQLRegDown
			// 
			this.chkQLRegDown.AutoSize = true;
			this.chkQLRegDown.Enabled = false;
			this.chkQLRegDown.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkQLRegDown.Location = new System.Drawing.Point(330, 389);
			this.chkQLRegDown.Name = "chkQLRegDown";
			this.chkQLRegDown.Size = new System.Drawing.Size(109, 22);
			this.chkQLRegDown.TabIndex = 17;
			this.chkQLRegDown.Text = "Count Down";
			this.toolTip1.SetToolTip(this.chkQLRegDown, "Check to count down instead of up");
			// 
			// chkQLRegion
			// 
			this.chkQLRegion.AutoSize = true;
			this.chkQLRegion.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkQLRegion.Location = new System.Drawing.Point(330, 367);
			this.chkQLRegion.Name = "chkQLRegion";
			this.chkQLRegion.Size = new System.Drawing.Size(146, 22);
			this.chkQLRegion.TabIndex = 16;
			this.chkQLRegion.Text = "Fill Selection Area";
			this.toolTip1.SetToolTip(this.chkQLRegion, "Fill only the area of the timeline in the selection area");
			this.chkQLRegion.CheckedChanged += new System.EventHandler(this.chkQLRegion_CheckedChanged);
			// 
			// txtCInc
			// 
			this.txtCInc.Location = new System.Drawing.Point(405, 335);
			this.txtCInc.Name = "txtCInc";
			this.txtCInc.Size = new System.Drawing.Size(88, 22);
			this.txtCInc.TabIndex = 15;
			this.toolTip1.SetToolTip(this.txtCInc, "Increment/Decrement time to be used for the changing the time (is ruler format de" +
					"pendent)");
			// 
			// txtCEnd
			// 
			this.txtCEnd.Location = new System.Drawing.Point(226, 361);
			this.txtCEnd.Name = "txtCEnd";
			this.txtCEnd.Size = new System.Drawing.Size(88, 22);
			this.txtCEnd.TabIndex = 14;
			this.toolTip1.SetToolTip(this.txtCEnd, "Ending time to use for the count (is ruler format dependent)");
			// 
			// txtCStart
			// 
			this.txtCStart.Location = new System.Drawing.Point(226, 335);
			this.txtCStart.Name = "txtCStart";
			this.txtCStart.Size = new System.Drawing.Size(88, 22);
			this.txtCStart.TabIndex = 13;
			this.toolTip1.SetToolTip(this.txtCStart, "Beginning time to use for the count (is ruler format dependent)");
			// 
			// chkCount
			// 
			this.chkCount.AutoSize = true;
			this.chkCount.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkCount.Location = new System.Drawing.Point(10, 343);
			this.chkCount.Name = "chkCount";
			this.chkCount.Size = new System.Drawing.Size(131, 22);
			this.chkCount.TabIndex = 12;
			this.chkCount.Text = "Count Up/Down";
			this.toolTip1.SetToolTip(this.chkCount, "Make labels that count up or down.");
			this.chkCount.CheckedChanged += new System.EventHandler(this.chkCount_CheckedChanged);
			// 
			// tbY
			// 
			this.tbY.AutoSize = false;
			this.tbY.Location = new System.Drawing.Point(71, 20);
			this.tbY.Maximum = 480;
			this.tbY.Name = "tbY";
			this.tbY.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.tbY.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.tbY.Size = new System.Drawing.Size(32, 104);
			this.tbY.TabIndex = 2;
			this.tbY.TickFrequency = 40;
			this.toolTip1.SetToolTip(this.tbY, resources.GetString("tbY.ToolTip"));
			this.tbY.Scroll += new System.EventHandler(this.tbY_Scroll);
			// 
			// tbX
			// 
			this.tbX.AutoSize = false;
			this.tbX.Location = new System.Drawing.Point(95, 116);
			this.tbX.Maximum = 720;
			this.tbX.Name = "tbX";
			this.tbX.Size = new System.Drawing.Size(184, 32);
			this.tbX.TabIndex = 3;
			this.tbX.TickFrequency = 50;
			this.toolTip1.SetToolTip(this.tbX, resources.GetString("tbX.ToolTip"));
			this.tbX.Scroll += new System.EventHandler(this.tbX_Scroll);
			// 
			// chkChromaKey
			// 
			this.chkChromaKey.AutoSize = true;
			this.chkChromaKey.Location = new System.Drawing.Point(375, 167);
			this.chkChromaKey.Name = "chkChromaKey";
			this.chkChromaKey.Size = new System.Drawing.Size(188, 21);
			this.chkChromaKey.TabIndex = 8;
			this.chkChromaKey.Text = "Transparent Background";
			this.toolTip1.SetToolTip(this.chkChromaKey, "Check this box if you wish to have a transparent background (i.e. NO background)");
			this.chkChromaKey.CheckedChanged += new System.EventHandler(this.chkChromaKey_CheckedChanged);
			// 
			// btnBGColor
			// 
			this.btnBGColor.AutoSize = true;
			this.btnBGColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnBGColor.Location = new System.Drawing.Point(233, 163);
			this.btnBGColor.Name = "btnBGColor";
			this.btnBGColor.Size = new System.Drawing.Size(135, 26);
			this.btnBGColor.TabIndex = 7;
			this.btnBGColor.Text = "Background Color";
			this.toolTip1.SetToolTip(this.btnBGColor, "Choose the color to use as a background behind the font.");
			this.btnBGColor.Click += new System.EventHandler(this.btnBGColor_Click);
			// 
			// rtbQL
			// 
			this.rtbQL.Location = new System.Drawing.Point(13, 193);
			this.rtbQL.Name = "rtbQL";
			this.rtbQL.ReadOnly = true;
			this.rtbQL.Size = new System.Drawing.Size(264, 80);
			this.rtbQL.TabIndex = 9;
			this.rtbQL.Text = "Sample";
			this.toolTip1.SetToolTip(this.rtbQL, "Preview of the chosen font, style, and colors.");
			// 
			// btnFontColor
			// 
			this.btnFontColor.AutoSize = true;
			this.btnFontColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnFontColor.Location = new System.Drawing.Point(123, 163);
			this.btnFontColor.Name = "btnFontColor";
			this.btnFontColor.Size = new System.Drawing.Size(104, 26);
			this.btnFontColor.TabIndex = 6;
			this.btnFontColor.Text = "Font Color";
			this.toolTip1.SetToolTip(this.btnFontColor, "Choose the color to be used for the label text.");
			this.btnFontColor.Click += new System.EventHandler(this.btnFontColor_Click);
			// 
			// btnFont
			// 
			this.btnFont.AutoSize = true;
			this.btnFont.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnFont.Location = new System.Drawing.Point(13, 163);
			this.btnFont.Name = "btnFont";
			this.btnFont.Size = new System.Drawing.Size(104, 26);
			this.btnFont.TabIndex = 5;
			this.btnFont.Text = "Font Style";
			this.toolTip1.SetToolTip(this.btnFont, "Choose the font and style of font to be used on the labels");
			this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
			// 
			// btnACBrowse
			// 
			this.btnACBrowse.AutoSize = true;
			this.btnACBrowse.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnACBrowse.Location = new System.Drawing.Point(10, 411);
			this.btnACBrowse.Name = "btnACBrowse";
			this.btnACBrowse.Size = new System.Drawing.Size(133, 26);
			this.btnACBrowse.TabIndex = 18;
			this.btnACBrowse.Text = "Storage Directory";
			this.toolTip1.SetToolTip(this.btnACBrowse, "Click here to specify a new save directory.");
			this.btnACBrowse.Visible = false;
			this.btnACBrowse.Click += new System.EventHandler(this.btnACBrowse_Click);
			// 
			// txtQLDir
			// 
			this.txtQLDir.BackColor = System.Drawing.SystemColors.Control;
			this.txtQLDir.Enabled = false;
			this.txtQLDir.Location = new System.Drawing.Point(141, 411);
			this.txtQLDir.Name = "txtQLDir";
			this.txtQLDir.Size = new System.Drawing.Size(408, 22);
			this.txtQLDir.TabIndex = 20;
			this.toolTip1.SetToolTip(this.txtQLDir, "Directory for storing all of the renders.");
			this.txtQLDir.Visible = false;
			// 
			// txtYPos
			// 
			this.txtYPos.Location = new System.Drawing.Point(7, 52);
			this.txtYPos.Name = "txtYPos";
			this.txtYPos.Size = new System.Drawing.Size(56, 22);
			this.txtYPos.TabIndex = 1;
			this.txtYPos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip1.SetToolTip(this.txtYPos, resources.GetString("txtYPos.ToolTip"));
			this.txtYPos.TextChanged += new System.EventHandler(this.txtYPos_TextChanged);
			// 
			// txtXPos
			// 
			this.txtXPos.Location = new System.Drawing.Point(279, 124);
			this.txtXPos.Name = "txtXPos";
			this.txtXPos.Size = new System.Drawing.Size(56, 22);
			this.txtXPos.TabIndex = 4;
			this.txtXPos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip1.SetToolTip(this.txtXPos, resources.GetString("txtXPos.ToolTip"));
			this.txtXPos.TextChanged += new System.EventHandler(this.txtXPos_TextChanged);
			// 
			// chkAutoRegion
			// 
			this.chkAutoRegion.AutoSize = true;
			this.chkAutoRegion.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkAutoRegion.Location = new System.Drawing.Point(162, 288);
			this.chkAutoRegion.Name = "chkAutoRegion";
			this.chkAutoRegion.Size = new System.Drawing.Size(231, 22);
			this.chkAutoRegion.TabIndex = 11;
			this.chkAutoRegion.Text = "Auto Create Regions on Events";
			this.toolTip1.SetToolTip(this.chkAutoRegion, "Automatically create a region for each event on the timeline and use the Take Name" +
					" as the label.");
			// 
			// chkDoRegions
			// 
			this.chkDoRegions.AutoSize = true;
			this.chkDoRegions.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkDoRegions.Location = new System.Drawing.Point(10, 288);
			this.chkDoRegions.Name = "chkDoRegions";
			this.chkDoRegions.Size = new System.Drawing.Size(173, 22);
			this.chkDoRegions.TabIndex = 10;
			this.chkDoRegions.Text = "Label for each Region";
			this.toolTip1.SetToolTip(this.chkDoRegions, "Set a label for each region on the timeline.");
			this.chkDoRegions.CheckedChanged += new System.EventHandler(this.chkDoRegions_CheckedChanged);
			// 
			// btnQuickLabel
			// 
			this.btnQuickLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnQuickLabel.Location = new System.Drawing.Point(12, 15);
			this.btnQuickLabel.Name = "btnQuickLabel";
			this.btnQuickLabel.Size = new System.Drawing.Size(152, 32);
			this.btnQuickLabel.TabIndex = 19;
			this.btnQuickLabel.Text = "Quick Label";
			this.toolTip1.SetToolTip(this.btnQuickLabel, "Add a series of labels with individualized info for each item.");
			this.btnQuickLabel.Click += new System.EventHandler(this.btnQuickLabel_Click);
			// 
			// grpQuickLabel
			// 
			this.grpQuickLabel.AutoSize = true;
			this.grpQuickLabel.Controls.Add(this.label5);
			this.grpQuickLabel.Controls.Add(this.cmbSepChar);
			this.grpQuickLabel.Controls.Add(this.chkComment);
			this.grpQuickLabel.Controls.Add(this.chkQLRegDown);
			this.grpQuickLabel.Controls.Add(this.chkQLRegion);
			this.grpQuickLabel.Controls.Add(this.txtCInc);
			this.grpQuickLabel.Controls.Add(this.label4);
			this.grpQuickLabel.Controls.Add(this.txtCEnd);
			this.grpQuickLabel.Controls.Add(this.label3);
			this.grpQuickLabel.Controls.Add(this.txtCStart);
			this.grpQuickLabel.Controls.Add(this.label2);
			this.grpQuickLabel.Controls.Add(this.chkCount);
			this.grpQuickLabel.Controls.Add(this.gbVBox);
			this.grpQuickLabel.Controls.Add(this.tbY);
			this.grpQuickLabel.Controls.Add(this.tbX);
			this.grpQuickLabel.Controls.Add(this.txtVPos);
			this.grpQuickLabel.Controls.Add(this.chkChromaKey);
			this.grpQuickLabel.Controls.Add(this.btnBGColor);
			this.grpQuickLabel.Controls.Add(this.rtbQL);
			this.grpQuickLabel.Controls.Add(this.btnFontColor);
			this.grpQuickLabel.Controls.Add(this.btnFont);
			this.grpQuickLabel.Controls.Add(this.btnACBrowse);
			this.grpQuickLabel.Controls.Add(this.txtQLDir);
			this.grpQuickLabel.Controls.Add(this.txtYPos);
			this.grpQuickLabel.Controls.Add(this.txtXPos);
			this.grpQuickLabel.Controls.Add(this.chkAutoRegion);
			this.grpQuickLabel.Controls.Add(this.chkDoRegions);
			this.grpQuickLabel.Controls.Add(this.label1);
			this.grpQuickLabel.Location = new System.Drawing.Point(220, 40);
			this.grpQuickLabel.Name = "grpQuickLabel";
			this.grpQuickLabel.Size = new System.Drawing.Size(569, 458);
			this.grpQuickLabel.TabIndex = 8;
			this.grpQuickLabel.TabStop = false;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(313, 218);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(162, 17);
			this.label5.TabIndex = 39;
			this.label5.Text = "Multi-Line File Seperator";
			// 
			// cmbSepChar
			// 
			this.cmbSepChar.FormattingEnabled = true;
			this.cmbSepChar.Items.AddRange(new object[] {
            "|",
            "-",
            "~"});
			this.cmbSepChar.Location = new System.Drawing.Point(481, 215);
			this.cmbSepChar.MaxLength = 5;
			this.cmbSepChar.Name = "cmbSepChar";
			this.cmbSepChar.Size = new System.Drawing.Size(62, 24);
			this.cmbSepChar.TabIndex = 38;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(327, 343);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(77, 17);
			this.label4.TabIndex = 36;
			this.label4.Text = "Change By";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(155, 367);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(68, 17);
			this.label3.TabIndex = 34;
			this.label3.Text = "End Time";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(153, 343);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(73, 17);
			this.label2.TabIndex = 32;
			this.label2.Text = "Start Time";
			// 
			// gbVBox
			// 
			this.gbVBox.Enabled = false;
			this.gbVBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gbVBox.Location = new System.Drawing.Point(159, 52);
			this.gbVBox.Name = "gbVBox";
			this.gbVBox.Size = new System.Drawing.Size(40, 16);
			this.gbVBox.TabIndex = 30;
			this.gbVBox.Text = "Sample";
			this.gbVBox.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtVPos
			// 
			this.txtVPos.Enabled = false;
			this.txtVPos.Location = new System.Drawing.Point(103, 28);
			this.txtVPos.Multiline = true;
			this.txtVPos.Name = "txtVPos";
			this.txtVPos.Size = new System.Drawing.Size(168, 88);
			this.txtVPos.TabIndex = 26;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(7, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(62, 17);
			this.label1.TabIndex = 11;
			this.label1.Text = "Position:";
			// 
			// rbQuickLabel
			// 
			this.rbQuickLabel.AutoSize = true;
			this.rbQuickLabel.Location = new System.Drawing.Point(178, 25);
			this.rbQuickLabel.Name = "rbQuickLabel";
			this.rbQuickLabel.Size = new System.Drawing.Size(17, 16);
			this.rbQuickLabel.TabIndex = 39;
			this.rbQuickLabel.TabStop = true;
			this.rbQuickLabel.UseVisualStyleBackColor = true;
			this.rbQuickLabel.CheckedChanged += new System.EventHandler(this.rbQuickLabel_CheckedChanged);
			// 
			// btnSaveDefaults
			// 
			this.btnSaveDefaults.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSaveDefaults.Location = new System.Drawing.Point(228, 18);
			this.btnSaveDefaults.Name = "btnSaveDefaults";
			this.btnSaveDefaults.Size = new System.Drawing.Size(101, 23);
			this.btnSaveDefaults.TabIndex = 40;
			this.btnSaveDefaults.Text = "Save Defaults";
			this.btnSaveDefaults.UseVisualStyleBackColor = true;
			this.btnSaveDefaults.Click += new System.EventHandler(this.btnSaveDefaults_Click);
			// 
			// QLForm
			// 
			this.AutoSize = true;
			this.Controls.Add(this.btnSaveDefaults);
			this.Controls.Add(this.rbQuickLabel);
			this.Controls.Add(this.grpQuickLabel);
			this.Controls.Add(this.btnQuickLabel);
			this.Name = "QLForm";
			this.Size = new System.Drawing.Size(838, 550);
			this.TabIndexChanged += new System.EventHandler(this.QLForm_TabIndexChanged);
			((System.ComponentModel.ISupportInitialize)(this.tbY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbX)).EndInit();
			this.grpQuickLabel.ResumeLayout(false);
			this.grpQuickLabel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Marker creation and label generation share one undo block. Markers are built only when
		/// both region boxes are checked. A bad position returns after any markers are made and
		/// skips FocusToVegas.
		/// </summary>
		void btnQuickLabel_Click(object sender, EventArgs e) {
			Timeline.Timeline myVBTimeline = new Timeline.Timeline(SharedVars.Vegas);
			QL myQL = new QL(SharedVars.Vegas);
			using (UndoBlock undo = new UndoBlock("Quick Label")) {
				if (chkAutoRegion.Checked && chkDoRegions.Checked) {
					myVBTimeline.MarkerWizard(true, false, "00:00:00:00", false, true, true, false, false, false, false, "1", chkComment.Checked);
				}
				Single xPos, yPos;
				if (!Single.TryParse(txtXPos.Text, out xPos) || !Single.TryParse(txtYPos.Text, out yPos)) {
					MessageBox.Show("The position must be a number");
					return;
				}
				myQL.QckL(xPos, yPos, chkDoRegions.Checked, txtQLDir.Text, QLFont.Font, QLColor.Color, 
				          QLBGColor.Color, chkChromaKey.Checked, chkCount.Checked, txtCStart.Text, txtCEnd.Text, 
				          txtCInc.Text, chkQLRegion.Checked, chkQLRegDown.Checked, cmbSepChar.Text);
			}
			new Common(SharedVars.Vegas).FocusToVegas();
		}

		void btnACBrowse_Click(object sender, EventArgs e) {
			txtQLDir.Text = new Common(SharedVars.Vegas).GetSaveDir(txtQLDir.Text);
		}
		/// <summary>
		/// The dialog result is not checked; the preview takes whatever QLFont.Font holds
		/// afterwards, which is also what QckL and SaveDefaults use.
		/// </summary>
		void btnFont_Click(object sender, EventArgs e) {
			QLFont.ShowEffects = true;
			QLFont.ShowDialog();
			this.rtbQL.SelectAll();
			rtbQL.SelectionFont = QLFont.Font;

		}
		void btnFontColor_Click(object sender, EventArgs e) {
			QLColor.AnyColor = true;
			QLColor.ShowDialog();
			this.rtbQL.SelectAll();
			this.rtbQL.SelectionColor = QLColor.Color;
		}
		/// <summary>
		/// Light grey stands in for "no background" in the preview only; QLBGColor itself is
		/// untouched.
		/// </summary>
		void chkChromaKey_CheckedChanged(object sender, EventArgs e) {
			if (chkChromaKey.Checked) {
				this.lastColor = rtbQL.BackColor;
				rtbQL.BackColor = Color.FromArgb(200,200,200);
			} else {
				rtbQL.BackColor = lastColor;
			}
		}
		/// <summary>
		/// Unchecking chkChromaKey first restores the real background; lastColor is then updated so
		/// later transparency toggles return to the new color.
		/// </summary>
		void btnBGColor_Click(object sender, EventArgs e) {
			chkChromaKey.Checked = false;
			rtbQL.BackColor = lastColor;
			QLBGColor.AnyColor = true;
			QLBGColor.ShowDialog();
			rtbQL.BackColor = QLBGColor.Color;
			lastColor = rtbQL.BackColor;
		}
		/// <summary>
		/// The vertical bar is inverted: yPos = height − value. With height 480 and value 100, yPos
		/// is 380 and percent is 79 by integer division. gbVBox.Top becomes txtVPos.Top + 88·79/100
		/// = +69.
		/// </summary>
		void tbY_Scroll(object sender, EventArgs e) {
			int yPos = SharedVars.Vegas.Project.Video.Height - tbY.Value;
			txtYPos.Text = yPos.ToString();
			int percent = (yPos * 100) / SharedVars.Vegas.Project.Video.Height;
			gbVBox.Top = txtVPos.Top + (txtVPos.Height * percent / 100);
		}
		/// <summary>
		/// With width 720 and value 70, percent is 9 (7000/720 truncated), so gbVBox sits 168·9/100
		/// = 15 pixels into txtVPos.
		/// </summary>
		void tbX_Scroll(object sender, EventArgs e) {
			txtXPos.Text = tbX.Value.ToString();
			int percent = (tbX.Value * 100) / SharedVars.Vegas.Project.Video.Width;
			gbVBox.Left = txtVPos.Left + (txtVPos.Width * percent / 100);
		}
		/// <summary>
		/// Text that is not an integer leaves the trackbar alone. Otherwise the inverted value is
		/// clamped to tbY's range, so at height 480 a yPos of 380 gives 100. tbY_Scroll may rewrite
		/// the text and re-enter this handler once, with a value that settles.
		/// </summary>
		void txtYPos_TextChanged(object sender, EventArgs e) {
			int yPos;
			if (!int.TryParse(txtYPos.Text, out yPos)) return;
			int tbYValue = SharedVars.Vegas.Project.Video.Height - yPos;
			if (tbYValue < tbY.Minimum) tbYValue = tbY.Minimum;
			if (tbYValue > tbY.Maximum) tbYValue = tbY.Maximum;
			tbY.Value = tbYValue;
			tbY_Scroll(this,EventArgs.Empty);
		}
		/// <summary>
		/// Same as the Y case, without inversion; clamping to 0..width means a negative x becomes 0
		/// once tbX_Scroll rewrites the text.
		/// </summary>
		void txtXPos_TextChanged(object sender, EventArgs e) {
			int xPos;
			if (!int.TryParse(txtXPos.Text, out xPos)) return;
			if (xPos < tbX.Minimum) xPos = tbX.Minimum;
			if (xPos > tbX.Maximum) xPos = tbX.Maximum;
			tbX.Value = xPos;
			tbX_Scroll(this,EventArgs.Empty);
		}
		/// <summary>
		/// chkDoRegions and chkCount exclude each other; clearing the other box raises its handler,
		/// which then does nothing.
		/// </summary>
		void chkDoRegions_CheckedChanged(object sender, EventArgs e) {
			if (chkDoRegions.Checked) {
				chkCount.Checked = false;
			}
		}
		void chkCount_CheckedChanged(object sender, EventArgs e) {
			if (chkCount.Checked) {
				chkDoRegions.Checked = false;
			}
		}
		/// <summary>
		/// Filling the selection area enables Count Down and disables the end time.
		/// </summary>
		void chkQLRegion_CheckedChanged(object sender, EventArgs e) {
			if (chkQLRegion.Checked) {
				chkQLRegDown.Enabled = true;
				txtCEnd.Enabled = false;
			} else {
				chkQLRegDown.Enabled = false;
				txtCEnd.Enabled = true;
			}
		}
		/// <summary>
		/// This is the only caller of RecallDefaults here, so settings load only when TabIndex
		/// changes.
		/// </summary>
		void QLForm_TabIndexChanged(object sender, EventArgs e) {
			RecallDefaults();
		}
		/// <summary>
		/// This fires on both check and uncheck, and each time rewrites the QuickLabel appSettings
		/// entry.
		/// </summary>
		void rbQuickLabel_CheckedChanged(object sender, EventArgs e) {
			ShowParms("grpQuickLabel", false);
		}
		void btnSaveDefaults_Click(object sender, EventArgs e) {
			SaveDefaults();
		}
	}
}
