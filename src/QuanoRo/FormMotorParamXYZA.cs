/*
 * Shows a tabbed dialog that edits up to four motors, one editor per tab, with a calibration
 * button for each axis and a button for an IO state view. Callers set the four motors and
 * AxisIndexMode before showing the form. Load reads them to label tabs and buttons with numbers or
 * letters, bind each motor to its editor, and hide or remove tabs for motors left null. OK pulls
 * the edited values back from all four editors. Each calibration handler snapshots the motor's
 * calibration table, restores it if the dialog is not confirmed, and enables calibration once the
 * table holds more than one point.
 */
using LorroviaTool;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QuanoRo
{
	public class FormMotorParamXYZA : Form
	{
		/// <summary>
		/// When true, axes are labelled 1 to 4; when false, X, Y, Z and A. It is read in Load and
		/// in every calibration handler, so it must be set before showing.
		/// </summary>
		private bool m_bAxisIndexMode;

		/// <summary>
		/// Any motor may be null. A null motor hides its tab and calibration button in Load.
		/// </summary>
		private JMotor m_motorX;
		private JMotor m_motorY;
		private JMotor m_motorZ;
		private JMotor m_motorA;

		private IContainer components;

		private TabControl tabControl1;

		private TabPage tabPage1;

		private TabPage tabPage2;

		private TabPage tabPage3;

		private TabPage tabPage4;

		private Button buttonCancel;

		private Button buttonOK;

		private MotorParamEdit2 motorParamEdit21;

		private MotorParamEdit2 motorParamEdit22;

		private MotorParamEdit2 motorParamEdit23;

		private MotorParamEdit2 motorParamEdit24;
		private Button buttonCaliY;
		private Button buttonCaliX;
		private Button buttonCaliA;
		private Button buttonCaliZ;
		private Button buttonIOState;

		public bool AxisIndexMode
		{
			get
			{
				return m_bAxisIndexMode;
			}
			set
			{
				m_bAxisIndexMode = value;
			}
		}

		public JMotor MotorX
		{
			get
			{
				return m_motorX;
			}
			set
			{
				m_motorX = value;
			}
		}

		public JMotor MotorY
		{
			get
			{
				return m_motorY;
			}
			set
			{
				m_motorY = value;
			}
		}

		public JMotor MotorZ
		{
			get
			{
				return m_motorZ;
			}
			set
			{
				m_motorZ = value;
			}
		}

		public JMotor MotorA
		{
			get
			{
				return m_motorA;
			}
			set
			{
				m_motorA = value;
			}
		}

		public FormMotorParamXYZA()
		{
			InitializeComponent();
		}

		private void FormMotorParam_Load(object sender, EventArgs e)
		{
			Text = JLangFile.Str("MOTORPARAM", "Motor parameter");
			buttonOK.Text = JLangFile.Str("IDOK", "OK");
			buttonCancel.Text = JLangFile.Str("IDCANCEL", "Cancel");

			if(AxisIndexMode)
			{
				tabPage1.Text = JLangFile.Str("AXIS", "Axis") + "1";
				tabPage2.Text = JLangFile.Str("AXIS", "Axis") + "2";
				tabPage3.Text = JLangFile.Str("AXIS", "Axis") + "3";
				tabPage4.Text = JLangFile.Str("AXIS", "Axis") + "4";
				buttonCaliX.Text = JLangFile.Str("CALIBRATION", "Calibration") + " 1";
				buttonCaliY.Text = JLangFile.Str("CALIBRATION", "Calibration") + " 2";
				buttonCaliZ.Text = JLangFile.Str("CALIBRATION", "Calibration") + " 3";
				buttonCaliA.Text = JLangFile.Str("CALIBRATION", "Calibration") + " 4";
			}
			else
			{
				tabPage1.Text = JLangFile.Str("AXIS", "Axis") + "X";
				tabPage2.Text = JLangFile.Str("AXIS", "Axis") + "Y";
				tabPage3.Text = JLangFile.Str("AXIS", "Axis") + "Z";
				tabPage4.Text = JLangFile.Str("AXIS", "Axis") + "A";
				buttonCaliX.Text = JLangFile.Str("CALIBRATION", "Calibration") + " X";
				buttonCaliY.Text = JLangFile.Str("CALIBRATION", "Calibration") + " Y";
				buttonCaliZ.Text = JLangFile.Str("CALIBRATION", "Calibration") + " Z";
				buttonCaliA.Text = JLangFile.Str("CALIBRATION", "Calibration") + " A";
			}
			buttonIOState.Text = JLangFile.Str("IOSTATE", "IO state");

			motorParamEdit21.HideMotorType = true;
			motorParamEdit22.HideMotorType = true;
			motorParamEdit23.HideMotorType = true;
			// The motor type selector on the fourth editor stays visible only in letter mode.
			if(m_bAxisIndexMode)
			{
				motorParamEdit24.HideMotorType = true;
			}
			else
			{
				motorParamEdit24.HideMotorType = false;
			}

			// Binding happens here rather than in the setters, so motors assigned after Load are
			// not shown.
			motorParamEdit21.Motor = m_motorX;
			motorParamEdit22.Motor = m_motorY;
			motorParamEdit23.Motor = m_motorZ;
			motorParamEdit24.Motor = m_motorA;

			motorParamEdit21.UpdateShowParam();
			motorParamEdit22.UpdateShowParam();
			motorParamEdit23.UpdateShowParam();
			motorParamEdit24.UpdateShowParam();

			// A hidden TabPage keeps its tab header, which is why the pages for Z and A are also
			// removed below. The X and Y pages are only hidden.
			if(m_motorX == null)
			{
				tabPage1.Hide();
				buttonCaliX.Visible = false;
			}
			if(m_motorY == null)
			{
				tabPage2.Hide();
				buttonCaliY.Visible = false;
			}
			if(m_motorZ == null)
			{
				tabPage3.Hide();
				buttonCaliZ.Visible = false;
			}
			if(m_motorA == null)
			{
				tabPage4.Hide();
				buttonCaliA.Visible = false;
			}

			// Index 3 is removed before index 2, so that 3 still points at A's page. For example,
			// with Z and A both null, removing 3 and then 2 leaves the X and Y pages. With only Z
			// null, removing 2 shifts A's page to index 2.
			if(m_motorZ == null && m_motorA == null)
			{
				tabControl1.TabPages.RemoveAt(3);
				tabControl1.TabPages.RemoveAt(2);
			}
			else if(m_motorA == null)
			{
				tabControl1.TabPages.RemoveAt(3);
			}
			else if(m_motorZ == null)
			{
				tabControl1.TabPages.RemoveAt(2);
			}
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// Called on all four editors whether or not a motor is bound. The button's
			// DialogResult then closes the form with OK.
			motorParamEdit21.UpdateGetParam();
			motorParamEdit22.UpdateGetParam();
			motorParamEdit23.UpdateGetParam();
			motorParamEdit24.UpdateGetParam();
		}

		private void buttonCaliX_Click(object sender, EventArgs e)
		{
			Motor.FormCaliMotor dlg = new Motor.FormCaliMotor();
			
			// The caption follows the same numbering as the tab labels chosen in Load.
			if(m_bAxisIndexMode)
			{
				dlg.Text = JLangFile.Str("CALIBRATION", "Calibration") + " 1";
			}
			else
			{
				dlg.Text = JLangFile.Str("CALIBRATION", "Calibration") + " X";
			}

			// Requires the X motor to be set; the dialog edits this motor object directly.
			dlg.Motor = m_motorX;

			// Snapshot taken before the dialog changes anything. If the motor had no table, it
			// stays null, and a cancel restores null.
			Motor.JMotorLinearCali lastLinearCali = null;

			if(dlg.Motor.LinearCali != null)
			{
				lastLinearCali = dlg.Motor.LinearCali.GetClone();
			}

			if(dlg.ShowDialog() != DialogResult.OK)
			{
				dlg.Motor.LinearCali = lastLinearCali;
			}

			// Enabled only when the table holds at least two points. For example, a ValueCount of
			// 2 turns it on, while 1 leaves the flag unchanged. It is never cleared here.
			if(dlg.Motor.LinearCali != null && dlg.Motor.LinearCali.ValueCount > 1)
			{
				dlg.Motor.EnableCali = true;
			}

			// Records the resulting flag. Only the X handler writes this log entry.
			if(dlg.Motor.EnableCali)
			{
				JLogFile.Log("EnableCali=TRUE");
			}
			else
			{
				JLogFile.Log("EnableCali=FALSE");
			}
			dlg.Dispose();
		}

		private void buttonCaliY_Click(object sender, EventArgs e)
		{
			Motor.FormCaliMotor dlg = new Motor.FormCaliMotor();

			if(m_bAxisIndexMode)
			{
				dlg.Text = JLangFile.Str("CALIBRATION", "Calibration") + " 2";
			}
			else
			{
				dlg.Text = JLangFile.Str("CALIBRATION", "Calibration") + " Y";
			}

			dlg.Motor = m_motorY;

			Motor.JMotorLinearCali lastLinearCali = null;

			if(dlg.Motor.LinearCali != null)
			{
				lastLinearCali = dlg.Motor.LinearCali.GetClone();
			}

			if(dlg.ShowDialog() != DialogResult.OK)
			{
				dlg.Motor.LinearCali = lastLinearCali;
			}

			if(dlg.Motor.LinearCali != null && dlg.Motor.LinearCali.ValueCount > 1)
			{
				dlg.Motor.EnableCali = true;
			}
			dlg.Dispose();
		}

		private void buttonCaliZ_Click(object sender, EventArgs e)
		{
			Motor.FormCaliMotor dlg = new Motor.FormCaliMotor();

			if(m_bAxisIndexMode)
			{
				dlg.Text = JLangFile.Str("CALIBRATION", "Calibration") + " 3";
			}
			else
			{
				dlg.Text = JLangFile.Str("CALIBRATION", "Calibration") + " Z";
			}

			// Reached only when the button is visible, which Load allows only for a non-null Z
			// motor.
			dlg.Motor = m_motorZ;

			Motor.JMotorLinearCali lastLinearCali = null;

			if(dlg.Motor.LinearCali != null)
			{
				lastLinearCali = dlg.Motor.LinearCali.GetClone();
			}

			if(dlg.ShowDialog() != DialogResult.OK)
			{
				dlg.Motor.LinearCali = lastLinearCali;
			}

			if(dlg.Motor.LinearCali != null && dlg.Motor.LinearCali.ValueCount > 1)
			{
				dlg.Motor.EnableCali = true;
			}
			dlg.Dispose();
		}

		private void buttonCaliA_Click(object sender, EventArgs e)
		{
			Motor.FormCaliMotor dlg = new Motor.FormCaliMotor();

			if(m_bAxisIndexMode)
			{
				dlg.Text = JLangFile.Str("CALIBRATION", "Calibration") + " 4";
			}
			else
			{
				dlg.Text = JLangFile.Str("CALIBRATION", "Calibration") + " A";
			}

			dlg.Motor = m_motorA;

			Motor.JMotorLinearCali lastLinearCali = null;

			if(dlg.Motor.LinearCali != null)
			{
				lastLinearCali = dlg.Motor.LinearCali.GetClone();
			}

			if(dlg.ShowDialog() != DialogResult.OK)
			{
				dlg.Motor.LinearCali = lastLinearCali;
			}

			if(dlg.Motor.LinearCali != null && dlg.Motor.LinearCali.ValueCount > 1)
			{
				dlg.Motor.EnableCali = true;
			}
			dlg.Dispose();
		}

		private void buttonIOState_Click(object sender, EventArgs e)
		{
			// All four motors are passed on, including any that are null.
			FormMotionIO dlg = new FormMotionIO();

			dlg.MotorX = m_motorX;
			dlg.MotorY = m_motorY;
			dlg.MotorZ = m_motorZ;
			dlg.MotorA = m_motorA;

			dlg.ShowDialog();
			dlg.Dispose();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.motorParamEdit21 = new QuanoRo.MotorParamEdit2();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.motorParamEdit22 = new QuanoRo.MotorParamEdit2();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.motorParamEdit23 = new QuanoRo.MotorParamEdit2();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.motorParamEdit24 = new QuanoRo.MotorParamEdit2();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCaliY = new System.Windows.Forms.Button();
            this.buttonCaliX = new System.Windows.Forms.Button();
            this.buttonCaliA = new System.Windows.Forms.Button();
            this.buttonCaliZ = new System.Windows.Forms.Button();
            this.buttonIOState = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Location = new System.Drawing.Point(13, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(609, 426);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.motorParamEdit21);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(601, 401);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Axis1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // motorParamEdit21
            // 
            this.motorParamEdit21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.motorParamEdit21.HideMotorType = true;
            this.motorParamEdit21.Location = new System.Drawing.Point(3, 3);
            this.motorParamEdit21.Motor = null;
            this.motorParamEdit21.Name = "motorParamEdit21";
            this.motorParamEdit21.Size = new System.Drawing.Size(595, 395);
            this.motorParamEdit21.TabIndex = 3;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.motorParamEdit22);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(601, 401);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Axis2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // motorParamEdit22
            // 
            this.motorParamEdit22.Dock = System.Windows.Forms.DockStyle.Fill;
            this.motorParamEdit22.HideMotorType = true;
            this.motorParamEdit22.Location = new System.Drawing.Point(3, 3);
            this.motorParamEdit22.Motor = null;
            this.motorParamEdit22.Name = "motorParamEdit22";
            this.motorParamEdit22.Size = new System.Drawing.Size(595, 395);
            this.motorParamEdit22.TabIndex = 5;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.motorParamEdit23);
            this.tabPage3.Location = new System.Drawing.Point(4, 21);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(601, 401);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Axis3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // motorParamEdit23
            // 
            this.motorParamEdit23.Dock = System.Windows.Forms.DockStyle.Fill;
            this.motorParamEdit23.HideMotorType = true;
            this.motorParamEdit23.Location = new System.Drawing.Point(3, 3);
            this.motorParamEdit23.Motor = null;
            this.motorParamEdit23.Name = "motorParamEdit23";
            this.motorParamEdit23.Size = new System.Drawing.Size(595, 395);
            this.motorParamEdit23.TabIndex = 5;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.motorParamEdit24);
            this.tabPage4.Location = new System.Drawing.Point(4, 21);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(601, 401);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Axis4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // motorParamEdit24
            // 
            this.motorParamEdit24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.motorParamEdit24.HideMotorType = true;
            this.motorParamEdit24.Location = new System.Drawing.Point(3, 3);
            this.motorParamEdit24.Motor = null;
            this.motorParamEdit24.Name = "motorParamEdit24";
            this.motorParamEdit24.Size = new System.Drawing.Size(595, 395);
            this.motorParamEdit24.TabIndex = 5;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(628, 78);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(87, 31);
            this.buttonCancel.TabIndex = 49;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(628, 33);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(87, 31);
            this.buttonOK.TabIndex = 48;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCaliY
            // 
            this.buttonCaliY.Location = new System.Drawing.Point(628, 174);
            this.buttonCaliY.Name = "buttonCaliY";
            this.buttonCaliY.Size = new System.Drawing.Size(115, 33);
            this.buttonCaliY.TabIndex = 55;
            this.buttonCaliY.Text = "Calibration Y";
            this.buttonCaliY.UseVisualStyleBackColor = true;
            this.buttonCaliY.Click += new System.EventHandler(this.buttonCaliY_Click);
            // 
            // buttonCaliX
            // 
            this.buttonCaliX.Location = new System.Drawing.Point(628, 135);
            this.buttonCaliX.Name = "buttonCaliX";
            this.buttonCaliX.Size = new System.Drawing.Size(115, 33);
            this.buttonCaliX.TabIndex = 54;
            this.buttonCaliX.Text = "Calibration X";
            this.buttonCaliX.UseVisualStyleBackColor = true;
            this.buttonCaliX.Click += new System.EventHandler(this.buttonCaliX_Click);
            // 
            // buttonCaliA
            // 
            this.buttonCaliA.Location = new System.Drawing.Point(628, 252);
            this.buttonCaliA.Name = "buttonCaliA";
            this.buttonCaliA.Size = new System.Drawing.Size(115, 33);
            this.buttonCaliA.TabIndex = 57;
            this.buttonCaliA.Text = "Calibration A";
            this.buttonCaliA.UseVisualStyleBackColor = true;
            this.buttonCaliA.Click += new System.EventHandler(this.buttonCaliA_Click);
            // 
            // buttonCaliZ
            // 
            this.buttonCaliZ.Location = new System.Drawing.Point(628, 213);
            this.buttonCaliZ.Name = "buttonCaliZ";
            this.buttonCaliZ.Size = new System.Drawing.Size(115, 33);
            this.buttonCaliZ.TabIndex = 56;
            this.buttonCaliZ.Text = "Calibration Z";
            this.buttonCaliZ.UseVisualStyleBackColor = true;
            this.buttonCaliZ.Click += new System.EventHandler(this.buttonCaliZ_Click);
            // 
            // buttonIOState
            // 
            this.buttonIOState.Location = new System.Drawing.Point(628, 310);
            this.buttonIOState.Name = "buttonIOState";
            this.buttonIOState.Size = new System.Drawing.Size(115, 33);
            this.buttonIOState.TabIndex = 58;
            this.buttonIOState.Text = "IO State";
            this.buttonIOState.UseVisualStyleBackColor = true;
            this.buttonIOState.Click += new System.EventHandler(this.buttonIOState_Click);
            // 
            // FormMotorParamXYZA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(752, 450);
            this.Controls.Add(this.buttonIOState);
            this.Controls.Add(this.buttonCaliA);
            this.Controls.Add(this.buttonCaliZ);
            this.Controls.Add(this.buttonCaliY);
            this.Controls.Add(this.buttonCaliX);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.tabControl1);
            this.Name = "FormMotorParam";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FormMotorParam";
            this.Load += new System.EventHandler(this.FormMotorParam_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.ResumeLayout(false);

		}
	}
}
