/*
 * Asks for a note, makes it fit a file name, and saves one version now through
 * AutoSaveForm.SaveVersion, using the name parts and emergency folder last set on the Auto Save
 * form.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ScriptPortal.Vegas;

namespace AutoSave {
	public class SaveAs : Form {
		private Vegas myVegas;

		public SaveAs(Vegas vegas, CustomCommand cmd) {
			myVegas = vegas;
			InitializeComponent();
		}

		// Saves a version now, named with the parts chosen on the Auto Save form and the note
		private void btnOK_Click(object sender, EventArgs e) {
			string note = txtNote.Text.Trim();
			// Each character that is invalid in a file name becomes an underscore, so "mix/v2"
			// gives "mix_v2".
			foreach (char c in Path.GetInvalidFileNameChars()) note = note.Replace(c, '_');
			AutoSaveForm.SaveVersion(myVegas, note);
			Close();
		}

		private void btnCancel_Click(object sender, EventArgs e) {
			Close();
		}

		private Label lblNote;
		private TextBox txtNote;
		private Button btnOK;
		private Button btnCancel;

		private void InitializeComponent() {
			this.lblNote = new Label();
			this.txtNote = new TextBox();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();
			// 
			// lblNote
			// 
			this.lblNote.AutoSize = true;
			this.lblNote.Location = new System.Drawing.Point(12, 12);
			this.lblNote.Name = "lblNote";
			this.lblNote.Size = new System.Drawing.Size(200, 13);
			this.lblNote.Text = "Note for the name of this saved version";
			// 
			// txtNote
			// 
			this.txtNote.Location = new System.Drawing.Point(12, 30);
			this.txtNote.Name = "txtNote";
			this.txtNote.Size = new System.Drawing.Size(336, 20);
			this.txtNote.TabIndex = 0;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(192, 62);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(273, 62);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			// 
			// SaveAs
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(360, 97);
			this.Controls.Add(this.lblNote);
			this.Controls.Add(this.txtNote);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "SaveAs";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Auto Save Now With Note";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
