/*
 * Keeps a project-versioning panel whose checkboxes, folder box and interval are copied into
 * static fields, so SaveAs can save with the same choices without holding this form. The
 * constructor seeds those statics from the controls' defaults and sets the timer interval. The
 * timer stays off until the ON toggle is checked, and each tick saves a version through
 * SaveVersion unless the project is untitled. When the user closes the form it is only hidden, so
 * the timer and settings live on.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ScriptPortal.Vegas;

namespace AutoSave {
	public class AutoSaveForm : Form {
		// The name parts and emergency folder chosen here; "Auto Save Now With Note" (SaveAs) saves with them too
		public static bool Year, Month, Day, Hour, Minute, Second, AmPm;
		public static string EmergencyFolder = "";

		private Vegas myVegas;
		private CustomCommand myCmd;

		public AutoSaveForm(Vegas vegas, CustomCommand cmd) {
			myVegas = vegas;
			myCmd = cmd;
			InitializeComponent();
			// Copies the checkbox defaults into the statics; no handler has run yet, because
			// NamePartBox sets Checked before it attaches the handler.
			NamePart_CheckedChanged(this, EventArgs.Empty);
			EmergencyFolder = txtEmerDir.Text;
			// Minutes become milliseconds: the default 10 gives 600000, and the range 0.1 to 1440
			// keeps the result between 6000 and 86400000, within an int.
			timerSave.Interval = (int)(numMinutes.Value * 60000);
		}

		// Saves a version of the project now, named with the chosen parts and the note
		public static void SaveVersion(Vegas vegas, string note) {
			string emerDir = EmergencyFolder.Trim();
			// A non-empty folder gets a trailing separator, so C:\Backup becomes C:\Backup\; an
			// empty folder stays empty.
			if (emerDir.Length > 0 && !emerDir.EndsWith(Path.DirectorySeparatorChar.ToString())) emerDir += Path.DirectorySeparatorChar;
			new Excalibur.RepairMaint.RepairTools(vegas).SVWizard(Year, Month, Day, Hour, Minute, Second, AmPm, emerDir, note);
		}

		private void NamePart_CheckedChanged(object sender, EventArgs e) {
			Year = chkYear.Checked;
			Month = chkMonth.Checked;
			Day = chkDay.Checked;
			Hour = chkHour.Checked;
			Minute = chkMinute.Checked;
			Second = chkSecond.Checked;
			AmPm = chkAmPm.Checked;
		}

		private void txtEmerDir_TextChanged(object sender, EventArgs e) {
			EmergencyFolder = txtEmerDir.Text;
		}

		private void btnBrowse_Click(object sender, EventArgs e) {
			using (FolderBrowserDialog fbd = new FolderBrowserDialog()) {
				fbd.SelectedPath = txtEmerDir.Text;
				if (fbd.ShowDialog(this) == DialogResult.OK) txtEmerDir.Text = fbd.SelectedPath;
			}
		}

		private void numMinutes_ValueChanged(object sender, EventArgs e) {
			timerSave.Interval = (int)(numMinutes.Value * 60000);
		}

		private void chkOn_CheckedChanged(object sender, EventArgs e) {
			timerSave.Enabled = chkOn.Checked;
			// Mirrors the on/off state onto the menu command's check mark.
			myCmd.Checked = chkOn.Checked;
			chkOn.Text = chkOn.Checked ? "Auto Save is ON" : "Auto Save is OFF";
		}

		private void timerSave_Tick(object sender, EventArgs e) {
			if (myVegas.Project.IsUntitled) return; // nothing to name a version after until the project is saved
			SaveVersion(myVegas, "");
		}

		private void AutoSaveForm_FormClosing(object sender, FormClosingEventArgs e) {
			if (e.CloseReason == CloseReason.UserClosing) {
				// Cancelling and hiding keeps the form, its timer and its static settings alive;
				// other close reasons, such as the application exiting, still close it.
				e.Cancel = true;
				Hide();
			}
		}

		private System.ComponentModel.IContainer components;
		private GroupBox grpName;
		private CheckBox chkYear, chkMonth, chkDay, chkHour, chkMinute, chkSecond, chkAmPm;
		private Label lblEmerDir, lblMinutes;
		private TextBox txtEmerDir;
		private Button btnBrowse;
		private NumericUpDown numMinutes;
		private CheckBox chkOn;
		private Timer timerSave;

		private CheckBox NamePartBox(string name, string text, int x, int y, bool check) {
			CheckBox chk = new CheckBox();
			chk.AutoSize = true;
			chk.Location = new System.Drawing.Point(x, y);
			chk.Name = name;
			chk.Size = new System.Drawing.Size(70, 17);
			chk.Text = text;
			chk.Checked = check;
			chk.CheckedChanged += new EventHandler(NamePart_CheckedChanged);
			grpName.Controls.Add(chk);
			return chk;
		}

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.grpName = new GroupBox();
			this.lblEmerDir = new Label();
			this.txtEmerDir = new TextBox();
			this.btnBrowse = new Button();
			this.lblMinutes = new Label();
			this.numMinutes = new NumericUpDown();
			this.chkOn = new CheckBox();
			this.timerSave = new Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.numMinutes)).BeginInit();
			this.grpName.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpName
			// 
			this.grpName.Location = new System.Drawing.Point(12, 12);
			this.grpName.Name = "grpName";
			this.grpName.Size = new System.Drawing.Size(336, 70);
			this.grpName.TabIndex = 0;
			this.grpName.TabStop = false;
			this.grpName.Text = "Name the saved versions with";
			this.chkYear = NamePartBox("chkYear", "Year", 10, 20, true);
			this.chkMonth = NamePartBox("chkMonth", "Month", 90, 20, true);
			this.chkDay = NamePartBox("chkDay", "Day", 170, 20, true);
			this.chkAmPm = NamePartBox("chkAmPm", "AM/PM", 250, 20, false);
			this.chkHour = NamePartBox("chkHour", "Hour", 10, 44, true);
			this.chkMinute = NamePartBox("chkMinute", "Minute", 90, 44, true);
			this.chkSecond = NamePartBox("chkSecond", "Second", 170, 44, false);
			// 
			// lblEmerDir
			// 
			this.lblEmerDir.AutoSize = true;
			this.lblEmerDir.Location = new System.Drawing.Point(12, 92);
			this.lblEmerDir.Name = "lblEmerDir";
			this.lblEmerDir.Size = new System.Drawing.Size(180, 13);
			this.lblEmerDir.Text = "Emergency folder (a second copy)";
			// 
			// txtEmerDir
			// 
			this.txtEmerDir.Location = new System.Drawing.Point(12, 110);
			this.txtEmerDir.Name = "txtEmerDir";
			this.txtEmerDir.Size = new System.Drawing.Size(255, 20);
			this.txtEmerDir.TabIndex = 1;
			this.txtEmerDir.TextChanged += new EventHandler(this.txtEmerDir_TextChanged);
			// 
			// btnBrowse
			// 
			this.btnBrowse.Location = new System.Drawing.Point(273, 108);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(75, 23);
			this.btnBrowse.TabIndex = 2;
			this.btnBrowse.Text = "Browse...";
			this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
			// 
			// lblMinutes
			// 
			this.lblMinutes.AutoSize = true;
			this.lblMinutes.Location = new System.Drawing.Point(12, 144);
			this.lblMinutes.Name = "lblMinutes";
			this.lblMinutes.Size = new System.Drawing.Size(110, 13);
			this.lblMinutes.Text = "Minutes apart";
			// 
			// numMinutes
			// 
			this.numMinutes.Location = new System.Drawing.Point(130, 142);
			this.numMinutes.Maximum = new decimal(1440);
			this.numMinutes.DecimalPlaces = 1;
			this.numMinutes.Minimum = new decimal(0.1);
			this.numMinutes.Name = "numMinutes";
			this.numMinutes.Size = new System.Drawing.Size(60, 20);
			this.numMinutes.TabIndex = 3;
			this.numMinutes.Value = new decimal(10);
			this.numMinutes.ValueChanged += new EventHandler(this.numMinutes_ValueChanged);
			// 
			// chkOn
			// 
			this.chkOn.Appearance = Appearance.Button;
			this.chkOn.Location = new System.Drawing.Point(12, 176);
			this.chkOn.Name = "chkOn";
			this.chkOn.Size = new System.Drawing.Size(336, 30);
			this.chkOn.TabIndex = 4;
			this.chkOn.Text = "Auto Save is OFF";
			this.chkOn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chkOn.CheckedChanged += new EventHandler(this.chkOn_CheckedChanged);
			// 
			// timerSave
			// 
			this.timerSave.Tick += new EventHandler(this.timerSave_Tick);
			// 
			// AutoSaveForm
			// 
			this.ClientSize = new System.Drawing.Size(360, 218);
			this.Controls.Add(this.grpName);
			this.Controls.Add(this.lblEmerDir);
			this.Controls.Add(this.txtEmerDir);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.lblMinutes);
			this.Controls.Add(this.numMinutes);
			this.Controls.Add(this.chkOn);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "AutoSaveForm";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Auto Save";
			this.FormClosing += new FormClosingEventHandler(this.AutoSaveForm_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.numMinutes)).EndInit();
			this.grpName.ResumeLayout(false);
			this.grpName.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
