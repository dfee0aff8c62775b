namespace Excalibur
{
	partial class CamerasForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		[System.Runtime.InteropServices.DllImport("USER32.DLL")]

public static extern System.IntPtr SetFocus (System.Runtime.InteropServices.HandleRef hWnd);  

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.rbtA = new System.Windows.Forms.RadioButton();
			this.rbtB = new System.Windows.Forms.RadioButton();
			this.rbtC = new System.Windows.Forms.RadioButton();
			this.rbtD = new System.Windows.Forms.RadioButton();
			this.c1 = new System.Windows.Forms.Button();
			this.c2 = new System.Windows.Forms.Button();
			this.c4 = new System.Windows.Forms.Button();
			this.c3 = new System.Windows.Forms.Button();
			this.c5 = new System.Windows.Forms.Button();
			this.c6 = new System.Windows.Forms.Button();
			this.c7 = new System.Windows.Forms.Button();
			this.c8 = new System.Windows.Forms.Button();
			this.c9 = new System.Windows.Forms.Button();
			this.c10 = new System.Windows.Forms.Button();
			this.c11 = new System.Windows.Forms.Button();
			this.c12 = new System.Windows.Forms.Button();
			this.c13 = new System.Windows.Forms.Button();
			this.c14 = new System.Windows.Forms.Button();
			this.c15 = new System.Windows.Forms.Button();
			this.c16 = new System.Windows.Forms.Button();
			this.c17 = new System.Windows.Forms.Button();
			this.c18 = new System.Windows.Forms.Button();
			this.c19 = new System.Windows.Forms.Button();
			this.c20 = new System.Windows.Forms.Button();
			this.c21 = new System.Windows.Forms.Button();
			this.c22 = new System.Windows.Forms.Button();
			this.c23 = new System.Windows.Forms.Button();
			this.c24 = new System.Windows.Forms.Button();
			this.c25 = new System.Windows.Forms.Button();
			this.cmbPIP = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// rbtA
			// 
			this.rbtA.AutoSize = true;
			this.rbtA.Location = new System.Drawing.Point(12, 12);
			this.rbtA.Name = "rbtA";
			this.rbtA.Size = new System.Drawing.Size(32, 17);
			this.rbtA.TabIndex = 0;
			this.rbtA.Text = "A";
			this.rbtA.UseVisualStyleBackColor = true;
			// 
			// rbtB
			// 
			this.rbtB.AutoSize = true;
			this.rbtB.Location = new System.Drawing.Point(12, 35);
			this.rbtB.Name = "rbtB";
			this.rbtB.Size = new System.Drawing.Size(32, 17);
			this.rbtB.TabIndex = 1;
			this.rbtB.Text = "B";
			this.rbtB.UseVisualStyleBackColor = true;
			// 
			// rbtC
			// 
			this.rbtC.AutoSize = true;
			this.rbtC.Location = new System.Drawing.Point(12, 58);
			this.rbtC.Name = "rbtC";
			this.rbtC.Size = new System.Drawing.Size(32, 17);
			this.rbtC.TabIndex = 2;
			this.rbtC.Text = "C";
			this.rbtC.UseVisualStyleBackColor = true;
			// 
			// rbtD
			// 
			this.rbtD.AutoSize = true;
			this.rbtD.Checked = true;
			this.rbtD.Location = new System.Drawing.Point(12, 81);
			this.rbtD.Name = "rbtD";
			this.rbtD.Size = new System.Drawing.Size(33, 17);
			this.rbtD.TabIndex = 3;
			this.rbtD.TabStop = true;
			this.rbtD.Text = "D";
			this.rbtD.UseVisualStyleBackColor = true;
			// 
			// c1
			// 
			this.c1.BackColor = System.Drawing.SystemColors.Control;
			this.c1.FlatAppearance.BorderSize = 0;
			this.c1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.c1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.c1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.c1.Location = new System.Drawing.Point(109, 0);
			this.c1.Margin = new System.Windows.Forms.Padding(0);
			this.c1.Name = "c1";
			this.c1.Size = new System.Drawing.Size(48, 29);
			this.c1.TabIndex = 4;
			this.c1.Text = "1";
			this.c1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.c1.UseVisualStyleBackColor = false;
			// 
			// c2
			// 
			this.c2.BackColor = System.Drawing.SystemColors.Control;
			this.c2.FlatAppearance.BorderSize = 0;
			this.c2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.c2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.c2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.c2.Location = new System.Drawing.Point(172, 0);
			this.c2.Margin = new System.Windows.Forms.Padding(0);
			this.c2.Name = "c2";
			this.c2.Size = new System.Drawing.Size(47, 29);
			this.c2.TabIndex = 5;
			this.c2.Text = "2";
			this.c2.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.c2.UseVisualStyleBackColor = false;
			// 
			// c4
			// 
			this.c4.BackColor = System.Drawing.SystemColors.Control;
			this.c4.FlatAppearance.BorderSize = 0;
			this.c4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.c4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.c4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.c4.Location = new System.Drawing.Point(294, 0);
			this.c4.Margin = new System.Windows.Forms.Padding(0);
			this.c4.Name = "c4";
			this.c4.Size = new System.Drawing.Size(49, 29);
			this.c4.TabIndex = 7;
			this.c4.Text = "4";
			this.c4.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.c4.UseVisualStyleBackColor = false;
			// 
			// c3
			// 
			this.c3.BackColor = System.Drawing.SystemColors.Control;
			this.c3.FlatAppearance.BorderSize = 0;
			this.c3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.c3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.c3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.c3.Location = new System.Drawing.Point(233, -2);
			this.c3.Margin = new System.Windows.Forms.Padding(0);
			this.c3.Name = "c3";
			this.c3.Size = new System.Drawing.Size(48, 31);
			this.c3.TabIndex = 6;
			this.c3.Text = "3";
			this.c3.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.c3.UseVisualStyleBackColor = false;
			// 
			// c5
			// 
			this.c5.BackColor = System.Drawing.SystemColors.Control;
			this.c5.FlatAppearance.BorderSize = 0;
			this.c5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.c5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.c5.ForeColor = System.Drawing.SystemColors.ControlText;
			this.c5.Location = new System.Drawing.Point(360, 0);
			this.c5.Margin = new System.Windows.Forms.Padding(0);
			this.c5.Name = "c5";
			this.c5.Size = new System.Drawing.Size(49, 29);
			this.c5.TabIndex = 8;
			this.c5.Text = "5";
			this.c5.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.c5.UseVisualStyleBackColor = false;
			// 
			// c6
			// 
			this.c6.BackColor = System.Drawing.SystemColors.Control;
			this.c6.FlatAppearance.BorderSize = 0;
			this.c6.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.c6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.c6.ForeColor = System.Drawing.SystemColors.ControlText;
			this.c6.Location = new System.Drawing.Point(109, 46);
			this.c6.Margin = new System.Windows.Forms.Padding(0);
			this.c6.Name = "c6";
			this.c6.Size = new System.Drawing.Size(49, 29);
			this.c6.TabIndex = 9;
			this.c6.Text = "6";
			this.c6.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.c6.UseVisualStyleBackColor = false;
			// 
			// c7
			// 
			this.c7.BackColor = System.Drawing.SystemColors.Control;
			this.c7.FlatAppearance.BorderSize = 0;
			this.c7.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.c7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.c7.ForeColor = System.Drawing.SystemColors.ControlText;
			this.c7.Location = new System.Drawing.Point(170, 46);
			this.c7.Margin = new System.Windows.Forms.Padding(0);
			this.c7.Name = "c7";
			this.c7.Size = new System.Drawing.Size(49, 29);
			this.c7.TabIndex = 10;
			this.c7.Text = "7";
			this.c7.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.c7.UseVisualStyleBackColor = false;
			// 
			// c8
			// 
			this.c8.BackColor = System.Drawing.SystemColors.Control;
			this.c8.FlatAppearance.BorderSize = 0;
			this.c8.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.c8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.c8.ForeColor = System.Drawing.SystemColors.ControlText;
			this.c8.Location = new System.Drawing.Point(232, 46);
			this.c8.Margin = new System.Windows.Forms.Padding(0);
			this.c8.Name = "c8";
			this.c8.Size = new System.Drawing.Size(49, 29);
			this.c8.TabIndex = 11;
			this.c8.Text = "8";
			this.c8.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.c8.UseVisualStyleBackColor = false;
			// 
			// c9
			// 
			this.c9.BackColor = System.Drawing.SystemColors.Control;
			this.c9.FlatAppearance.BorderSize = 0;
			this.c9.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.c9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.c9.ForeColor = System.Drawing.SystemColors.ControlText;
			this.c9.Location = new System.Drawing.Point(294, 46);
			this.c9.Margin = new System.Windows.Forms.Padding(0);
			this.c9.Name = "c9";
			this.c9.Size = new System.Drawing.Size(49, 29);
			this.c9.TabIndex = 12;
			this.c9.Text = "9";
			this.c9.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.c9.UseVisualStyleBackColor = false;
			// 
			// c10
			// 
			this.c10.BackColor = System.Drawing.SystemColors.Control;
			this.c10.FlatAppearance.BorderSize = 0;
			this.c10.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.c10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.c10.ForeColor = System.Drawing.SystemColors.ControlText;
			this.c10.Location = new System.Drawing.Point(360, 46);
			this.c10.Margin = new System.Windows.Forms.Padding(0);
			this.c10.Name = "c10";
			this.c10.Size = new System.Drawing.Size(49, 29);
			this.c10.TabIndex = 13;
			this.c10.Text = "10";
			this.c10.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.c10.UseVisualStyleBackColor = false;
			// 
			// c11
			// 
			this.c11.BackColor = System.Drawing.SystemColors.Control;
			this.c11.FlatAppearance.BorderSize = 0;
			this.c11.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.c11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.c11.ForeColor = System.Drawing.SystemColors.ControlText;
			this.c11.Location = new System.Drawing.Point(109, 91);
			this.c11.Margin = new System.Windows.Forms.Padding(0);
			this.c11.Name = "c11";
			this.c11.Size = new System.Drawing.Size(49, 29);
			this.c11.TabIndex = 14;
			this.c11.Text = "11";
			this.c11.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.c11.UseVisualStyleBackColor = false;
			// 
			// c12
			// 
			this.c12.BackColor = System.Drawing.SystemColors.Control;
			this.c12.FlatAppearance.BorderSize = 0;
			this.c12.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.c12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.c12.ForeColor = System.Drawing.SystemColors.ControlText;
			this.c12.Location = new System.Drawing.Point(172, 91);
			this.c12.Margin = new System.Windows.Forms.Padding(0);
			this.c12.Name = "c12";
			this.c12.Size = new System.Drawing.Size(49, 29);
			this.c12.TabIndex = 15;
			this.c12.Text = "12";
			this.c12.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.c12.UseVisualStyleBackColor = false;
			// 
			// c13
			// 
			this.c13.BackColor = System.Drawing.SystemColors.Control;
			this.c13.FlatAppearance.BorderSize = 0;
			this.c13.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.c13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.c13.ForeColor = System.Drawing.SystemColors.ControlText;
			this.c13.Location = new System.Drawing.Point(233, 91);
			this.c13.Margin = new System.Windows.Forms.Padding(0);
			this.c13.Name = "c13";
			this.c13.Size = new System.Drawing.Size(49, 29);
			this.c13.TabIndex = 16;
			this.c13.Text = "13";
			this.c13.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.c13.UseVisualStyleBackColor = false;
			// 
			// c14
			// 
			this.c14.BackColor = System.Drawing.SystemColors.Control;
			this.c14.FlatAppearance.BorderSize = 0;
			this.c14.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.c14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.c14.ForeColor = System.Drawing.SystemColors.ControlText;
			this.c14.Location = new System.Drawing.Point(294, 91);
			this.c14.Margin = new System.Windows.Forms.Padding(0);
			this.c14.Name = "c14";
			this.c14.Size = new System.Drawing.Size(49, 29);
			this.c14.TabIndex = 17;
			this.c14.Text = "14";
			this.c14.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.c14.UseVisualStyleBackColor = false;
			// 
			// c15
			// 
			this.c15.BackColor = System.Drawing.SystemColors.Control;
			this.c15.FlatAppearance.BorderSize = 0;
			this.c15.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.c15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.c15.ForeColor = System.Drawing.SystemColors.ControlText;
			this.c15.Location = new System.Drawing.Point(360, 91);
			this.c15.Margin = new System.Windows.Forms.Padding(0);
			this.c15.Name = "c15";
			this.c15.Size = new System.Drawing.Size(49, 29);
			this.c15.TabIndex = 18;
			this.c15.Text = "15";
			this.c15.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.c15.UseVisualStyleBackColor = false;
			// 
			// c16
			// 
			this.c16.BackColor = System.Drawing.SystemColors.Control;
			this.c16.FlatAppearance.BorderSize = 0;
			this.c16.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.c16.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.c16.ForeColor = System.Drawing.SystemColors.ControlText;
			this.c16.Location = new System.Drawing.Point(108, 135);
			this.c16.Margin = new System.Windows.Forms.Padding(0);
			this.c16.Name = "c16";
			this.c16.Size = new System.Drawing.Size(49, 29);
			this.c16.TabIndex = 19;
			this.c16.Text = "16";
			this.c16.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.c16.UseVisualStyleBackColor = false;
			// 
			// c17
			// 
			this.c17.BackColor = System.Drawing.SystemColors.Control;
			this.c17.FlatAppearance.BorderSize = 0;
			this.c17.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.c17.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.c17.ForeColor = System.Drawing.SystemColors.ControlText;
			this.c17.Location = new System.Drawing.Point(172, 135);
			this.c17.Margin = new System.Windows.Forms.Padding(0);
			this.c17.Name = "c17";
			this.c17.Size = new System.Drawing.Size(49, 29);
			this.c17.TabIndex = 20;
			this.c17.Text = "17";
			this.c17.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.c17.UseVisualStyleBackColor = false;
			// 
			// c18
			// 
			this.c18.BackColor = System.Drawing.SystemColors.Control;
			this.c18.FlatAppearance.BorderSize = 0;
			this.c18.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.c18.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.c18.ForeColor = System.Drawing.SystemColors.ControlText;
			this.c18.Location = new System.Drawing.Point(232, 135);
			this.c18.Margin = new System.Windows.Forms.Padding(0);
			this.c18.Name = "c18";
			this.c18.Size = new System.Drawing.Size(49, 29);
			this.c18.TabIndex = 21;
			this.c18.Text = "18";
			this.c18.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.c18.UseVisualStyleBackColor = false;
			// 
			// c19
			// 
			this.c19.BackColor = System.Drawing.SystemColors.Control;
			this.c19.FlatAppearance.BorderSize = 0;
			this.c19.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.c19.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.c19.ForeColor = System.Drawing.SystemColors.ControlText;
			this.c19.Location = new System.Drawing.Point(294, 135);
			this.c19.Margin = new System.Windows.Forms.Padding(0);
			this.c19.Name = "c19";
			this.c19.Size = new System.Drawing.Size(49, 29);
			this.c19.TabIndex = 22;
			this.c19.Text = "19";
			this.c19.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.c19.UseVisualStyleBackColor = false;
			// 
			// c20
			// 
			this.c20.BackColor = System.Drawing.SystemColors.Control;
			this.c20.FlatAppearance.BorderSize = 0;
			this.c20.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.c20.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.c20.ForeColor = System.Drawing.SystemColors.ControlText;
			this.c20.Location = new System.Drawing.Point(360, 135);
			this.c20.Margin = new System.Windows.Forms.Padding(0);
			this.c20.Name = "c20";
			this.c20.Size = new System.Drawing.Size(49, 29);
			this.c20.TabIndex = 23;
			this.c20.Text = "20";
			this.c20.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.c20.UseVisualStyleBackColor = false;
			// 
			// c21
			// 
			this.c21.BackColor = System.Drawing.SystemColors.Control;
			this.c21.FlatAppearance.BorderSize = 0;
			this.c21.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.c21.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.c21.ForeColor = System.Drawing.SystemColors.ControlText;
			this.c21.Location = new System.Drawing.Point(108, 177);
			this.c21.Margin = new System.Windows.Forms.Padding(0);
			this.c21.Name = "c21";
			this.c21.Size = new System.Drawing.Size(49, 29);
			this.c21.TabIndex = 24;
			this.c21.Text = "21";
			this.c21.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.c21.UseVisualStyleBackColor = false;
			// 
			// c22
			// 
			this.c22.BackColor = System.Drawing.SystemColors.Control;
			this.c22.FlatAppearance.BorderSize = 0;
			this.c22.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.c22.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.c22.ForeColor = System.Drawing.SystemColors.ControlText;
			this.c22.Location = new System.Drawing.Point(172, 177);
			this.c22.Margin = new System.Windows.Forms.Padding(0);
			this.c22.Name = "c22";
			this.c22.Size = new System.Drawing.Size(49, 29);
			this.c22.TabIndex = 25;
			this.c22.Text = "22";
			this.c22.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.c22.UseVisualStyleBackColor = false;
			// 
			// c23
			// 
			this.c23.BackColor = System.Drawing.SystemColors.Control;
			this.c23.FlatAppearance.BorderSize = 0;
			this.c23.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.c23.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.c23.ForeColor = System.Drawing.SystemColors.ControlText;
			this.c23.Location = new System.Drawing.Point(233, 177);
			this.c23.Margin = new System.Windows.Forms.Padding(0);
			this.c23.Name = "c23";
			this.c23.Size = new System.Drawing.Size(49, 29);
			this.c23.TabIndex = 26;
			this.c23.Text = "23";
			this.c23.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.c23.UseVisualStyleBackColor = false;
			// 
			// c24
			// 
			this.c24.BackColor = System.Drawing.SystemColors.Control;
			this.c24.FlatAppearance.BorderSize = 0;
			this.c24.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.c24.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.c24.ForeColor = System.Drawing.SystemColors.ControlText;
			this.c24.Location = new System.Drawing.Point(294, 177);
			this.c24.Margin = new System.Windows.Forms.Padding(0);
			this.c24.Name = "c24";
			this.c24.Size = new System.Drawing.Size(49, 29);
			this.c24.TabIndex = 27;
			this.c24.Text = "24";
			this.c24.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.c24.UseVisualStyleBackColor = false;
			// 
			// c25
			// 
			this.c25.BackColor = System.Drawing.SystemColors.Control;
			this.c25.FlatAppearance.BorderSize = 0;
			this.c25.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.c25.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.c25.ForeColor = System.Drawing.SystemColors.ControlText;
			this.c25.Location = new System.Drawing.Point(360, 177);
			this.c25.Margin = new System.Windows.Forms.Padding(0);
			this.c25.Name = "c25";
			this.c25.Size = new System.Drawing.Size(49, 29);
			this.c25.TabIndex = 28;
			this.c25.Text = "25";
			this.c25.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.c25.UseVisualStyleBackColor = false;
			// 
			// cmbPIP
			// 
			this.cmbPIP.FormattingEnabled = true;
			this.cmbPIP.Items.AddRange(new object[] {
            "2x2",
            "3x3",
            "4x4",
            "5x5"});
			this.cmbPIP.Location = new System.Drawing.Point(7, 119);
			this.cmbPIP.Name = "cmbPIP";
			this.cmbPIP.Size = new System.Drawing.Size(79, 21);
			this.cmbPIP.TabIndex = 29;
			this.cmbPIP.SelectedIndexChanged += new System.EventHandler(this.cmbPIP_SelectedIndexChanged);
			// 
			// CamerasForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(409, 211);
			this.Controls.Add(this.cmbPIP);
			this.Controls.Add(this.c25);
			this.Controls.Add(this.c24);
			this.Controls.Add(this.c23);
			this.Controls.Add(this.c22);
			this.Controls.Add(this.c21);
			this.Controls.Add(this.c20);
			this.Controls.Add(this.c19);
			this.Controls.Add(this.c18);
			this.Controls.Add(this.c17);
			this.Controls.Add(this.c16);
			this.Controls.Add(this.c15);
			this.Controls.Add(this.c14);
			this.Controls.Add(this.c13);
			this.Controls.Add(this.c12);
			this.Controls.Add(this.c11);
			this.Controls.Add(this.c10);
			this.Controls.Add(this.c9);
			this.Controls.Add(this.c8);
			this.Controls.Add(this.c7);
			this.Controls.Add(this.c6);
			this.Controls.Add(this.c5);
			this.Controls.Add(this.c4);
			this.Controls.Add(this.c3);
			this.Controls.Add(this.c2);
			this.Controls.Add(this.c1);
			this.Controls.Add(this.rbtD);
			this.Controls.Add(this.rbtC);
			this.Controls.Add(this.rbtB);
			this.Controls.Add(this.rbtA);
			this.Name = "CamerasForm";
			this.Text = "CamerasForm";
			this.Resize += new System.EventHandler(this.CamerasForm_Resize);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.RadioButton rbtA;
		private System.Windows.Forms.RadioButton rbtB;
		private System.Windows.Forms.RadioButton rbtC;
		private System.Windows.Forms.RadioButton rbtD;
		private System.Windows.Forms.Button c1;
		private System.Windows.Forms.Button c2;
		private System.Windows.Forms.Button c4;
		private System.Windows.Forms.Button c3;
		private System.Windows.Forms.Button c5;
		private System.Windows.Forms.Button c6;
		private System.Windows.Forms.Button c7;
		private System.Windows.Forms.Button c8;
		private System.Windows.Forms.Button c9;
		private System.Windows.Forms.Button c10;
		private System.Windows.Forms.Button c11;
		private System.Windows.Forms.Button c12;
		private System.Windows.Forms.Button c13;
		private System.Windows.Forms.Button c14;
		private System.Windows.Forms.Button c15;
		private System.Windows.Forms.Button c16;
		private System.Windows.Forms.Button c17;
		private System.Windows.Forms.Button c18;
		private System.Windows.Forms.Button c19;
		private System.Windows.Forms.Button c20;
		private System.Windows.Forms.Button c21;
		private System.Windows.Forms.Button c22;
		private System.Windows.Forms.Button c23;
		private System.Windows.Forms.Button c24;
		private System.Windows.Forms.Button c25;
		private System.Windows.Forms.ComboBox cmbPIP;

	}
}
