/*
 * Shows a grid of camera buttons sized to the chosen 2x2 to 5x5 layout, and a click switches the
 * Vegas project to that camera as one undo step. The constructor reads dissolve length, tally
 * value and dissolve position from the script's config, collects the 25 buttons and lays them out.
 * Resizing or changing the combo box re-runs the layout, and a click joins the button label with
 * the checked A–D letter.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms;


namespace Excalibur
{
	public partial class CamerasForm : UserControl
	{
		/// <summary>
		/// Buttons c1 to c25 in numeric order, so index i sits at row i/5, column i%5 of the layout
		/// grid.
		/// </summary>
		private System.Windows.Forms.Button [] btnAr ;

 		private string DefDisLen = "00:00:00:16";
 		private string TallyCam = "365";
		private int DissPos;

		private int numcams = 2;

		public CamerasForm()
		{
			InitializeComponent();
			 
			//	read config file

			Excalibur.Common cmn = new Excalibur.Common(SharedVars.Vegas);
			Excalibur.Config cfg = new Excalibur.Config();
 			cfg.cfgFile=SharedVars.ScriptFile;
 
 
			string parent = "//multicam//add[@key=" ;
			
			DefDisLen = cmn.ReadParam(cfg,parent + "'DefaultDissolveBox']", "00:00:00:16");
			TallyCam =cmn. ReadParam(cfg,parent + "'txtTallyCam']", "365");
			DissPos=Convert.ToInt32(cmn.ReadParam(cfg,parent + "'cmbDissPos']", "0"));
			
  			//	Fill the class array with the buttons in the panes
			btnAr = new System.Windows.Forms.Button [25];
			
			btnAr[0] =  c1 ;
			btnAr[1] =  c2 ;
			btnAr[2] =  c3 ;
			btnAr[3] =  c4 ;
			btnAr[4] =  c5 ;
			btnAr[5] =  c6 ;
			btnAr[6] =  c7 ;
			btnAr[7] =  c8 ;
			btnAr[8] =  c9 ;
			btnAr[9] =  c10 ;
			btnAr[10] =  c11 ;
			btnAr[11] =  c12 ;
			btnAr[12] =  c13 ;
			btnAr[13] =  c14 ;
			btnAr[14] =  c15 ;
			btnAr[15] =  c16 ;
			btnAr[16] =  c17 ;
			btnAr[17] =  c18 ;
			btnAr[18] =  c19 ;
			btnAr[19] =  c20 ;
			btnAr[20] =  c21 ;
			btnAr[21] =  c22 ;
			btnAr[22] =  c23 ;
			btnAr[23] =  c24 ;
			btnAr[24] =  c25 ;
			
			foreach (Button btn in btnAr) {
				btn.Click+= ClickButton;
			}
			
			//	Combobox selection
			this.cmbPIP.SelectedIndex=numcams-2;

			//	Initial layout
			CamerasForm_Resize (this,System.EventArgs.Empty);
			
		}
		private void CamerasForm_Resize(object sender, EventArgs e)
		{
			// Combo index 0 to 3 gives a grid 2 to 5 wide; the columns share the width to the
			// right of c1's left edge.
			int numPIP = cmbPIP.SelectedIndex+2;

			int pos = c1.Left;
			int w = (this.ClientRectangle.Width - pos)/numPIP;
			int h = (this.ClientRectangle.Height)/numPIP ;
			string camLabels = "123456789ABCDEFGHIJKLNOPQRSTUVWXYZ";
			string label = "";
			int labelNumber = 0;
			// Only the 5x5 grid starts at label index 10, 'A', so its 25 buttons are labelled with
			// letters.
			if (numPIP>4 ) {
				labelNumber = 10;
			} else {
				labelNumber = 1;
			}
			
			int row = 0;
			int col = 0;
			
			foreach (Button btn in btnAr) {
				label = camLabels.Substring(labelNumber-1,1);
				btn.Width  = w;
				btn.Height = h;
				btn.Left = c1.Left + (w * col);
				btn.Top = (h * row)+row;

				btn.Text =  label;
				// A button shows only when its column and row both fall inside the grid, and the
				// label advances only for in-grid columns; in 3x3, index 5 (row 1, col 0) gets
				// "4".
				if (col < numPIP) {
					labelNumber ++;
					if (row < numPIP) {
						btn.Visible=true;
					}else {
						btn.Visible = false;
					}
				} else {
					btn.Visible = false;
				}
				col ++;
				if (col > 4) {
					row++;
					col = 0;

				}

			}
			
		}
		void ClickButton (object sender, EventArgs e) {
			
			string cam =  ((System.Windows.Forms.Button)sender).Text;
 
			if(this.rbtA.Checked)
			{
				cam = cam + "A";

			}
			if(this.rbtB.Checked)
			{
			    cam = cam + "B";
			}
			if(this.rbtC.Checked)
			{
			    cam = cam + "C";
			}
			if(this.rbtD.Checked)
			{
			    cam = cam + "D";
			}
			 
			Excalibur.MultiCam.MultiCam mclass;
			
			mclass = new Excalibur.MultiCam.MultiCam (SharedVars.Vegas);

			using ( ScriptPortal.Vegas.UndoBlock undo = new ScriptPortal.Vegas.UndoBlock("Switch to Camera: " + cam))
			{
				mclass.SetCamTalley ( cam , DefDisLen,DissPos,TallyCam);
			}
			// Gives keyboard focus back to the Vegas main window after the click.
			SetFocus(new HandleRef(null,SharedVars.Vegas.MainWindow.Handle));
		}
		
		void cmbPIP_SelectedIndexChanged(object sender, EventArgs e) {
			CamerasForm_Resize(this,System.EventArgs.Empty);
		}
	}
}
