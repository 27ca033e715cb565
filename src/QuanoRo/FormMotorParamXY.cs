/*
 * Shows a dialog for editing an X and a Y motor side by side, with a calibration button per axis
 * and optional buttons for two further motors. MotorX and MotorY live inside the two editor
 * controls, while MotorA and MotorB are only held in fields, read when the form loads and when
 * their buttons are pressed. Callers assign the motors before showing the form. OK first pulls
 * edits back from both editors, then refreshes the axis parameters of each assigned motor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LorroviaTool;

namespace QuanoRo
{
	public class FormMotorParamXY : Form
	{
		/// <summary>
		/// Read in Load to decide whether the Motor A button is shown, so it must be assigned
		/// before the form is displayed.
		/// </summary>
		private JMotor m_motorA;
		private JMotor m_motorB;

		private IContainer components;

		private MotorParamEdit motorParamEdit1;

		private MotorParamEdit motorParamEdit2;
		private Button buttonCancel;
		private Button buttonOK;
		private Button buttonCaliX;
		private Button buttonCaliY;
		private Button buttonMotorA;
		private Button buttonMotorB;

		public FormMotorParamXY()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Reads and writes straight through to the left editor control, so the form keeps no motor
		/// field of its own for X.
		/// </summary>
		public JMotor MotorX
		{
			get
			{
				return motorParamEdit1.Motor;
			}
			set
			{
				motorParamEdit1.Motor = value;
			}
		}

		public JMotor MotorY
		{
			get
			{
				return motorParamEdit2.Motor;
			}
			set
			{
				motorParamEdit2.Motor = value;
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

		public JMotor MotorB
		{
			get
			{
				return m_motorB;
			}
			set
			{
				m_motorB = value;
			}
		}

		private void FormMotorParam_Load(object sender, EventArgs e)
		{
			motorParamEdit1.TitleText = "X";
			motorParamEdit2.TitleText = "Y";

			motorParamEdit1.HideMotorType = true;
			motorParamEdit2.HideMotorType = true;

			buttonOK.Text = JLangFile.Str("IDOK", "OK");
			buttonCancel.Text = JLangFile.Str("IDCANCEL", "Cancel");

			buttonCaliX.Text = JLangFile.Str("CALIBRATION", "Calibration") + " X";
			buttonCaliY.Text = JLangFile.Str("CALIBRATION", "Calibration") + " Y";

			// The designer leaves both extra-motor buttons hidden. Only an assigned motor makes
			// its button appear.
			buttonMotorA.Visible = m_motorA != null;
			buttonMotorB.Visible = m_motorB != null;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// The editors write their values into the motors before UpdateAxisParam runs, so the
			// axis update sees the edited values. The button's DialogResult then closes the form
			// with OK.
			motorParamEdit1.UpdateGetParam();
			motorParamEdit2.UpdateGetParam();

			if(MotorX != null)
			{
				MotorX.UpdateAxisParam();
			}

			if(MotorY != null)
			{
				MotorY.UpdateAxisParam();
			}
		}

		private void buttonCaliX_Click(object sender, EventArgs e)
		{
			Motor.FormCaliMotor dlg = new Motor.FormCaliMotor();
			dlg.Motor = MotorX;

			// Snapshot of the calibration table, so that a cancelled dialog can put it back. It
			// stays null when the motor had no table, and cancelling then restores null.
			Motor.JMotorLinearCali lastLinearCali = null;

			if(dlg.Motor.LinearCali != null)
			{
				lastLinearCali = dlg.Motor.LinearCali.GetClone();
			}

			if(dlg.ShowDialog() != DialogResult.OK)
			{
				dlg.Motor.LinearCali = lastLinearCali;
			}

			// Calibration is switched on only with at least two points. For example, ValueCount 2
			// enables it, while 1 leaves the flag as it was. The flag is never cleared here.
			if(dlg.Motor.LinearCali != null && dlg.Motor.LinearCali.ValueCount > 1)
			{
				dlg.Motor.EnableCali = true;
			}
			dlg.Dispose();
		}

		private void buttonCaliY_Click(object sender, EventArgs e)
		{
			Motor.FormCaliMotor dlg = new Motor.FormCaliMotor();
			dlg.Motor = MotorY;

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

		private void buttonMotorA_Click(object sender, EventArgs e)
		{
			if(m_motorA != null)
			{
				// The same dialog type serves both extra motors. It gets the motor object itself
				// to edit.
				FormSetMotorAParam dlg = new FormSetMotorAParam();
				dlg.Motor = m_motorA;
				dlg.ShowDialog();
				dlg.Dispose();
			}
		}

		private void buttonMotorB_Click(object sender, EventArgs e)
		{
			if(m_motorB != null)
			{
				FormSetMotorAParam dlg = new FormSetMotorAParam();
				dlg.Motor = m_motorB;
				dlg.ShowDialog();
				dlg.Dispose();
			}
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
			this.motorParamEdit1 = new QuanoRo.MotorParamEdit();
			this.motorParamEdit2 = new QuanoRo.MotorParamEdit();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCaliX = new System.Windows.Forms.Button();
			this.buttonCaliY = new System.Windows.Forms.Button();
			this.buttonMotorA = new System.Windows.Forms.Button();
			this.buttonMotorB = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// motorParamEdit1
			// 
			this.motorParamEdit1.HideMotorType = false;
			this.motorParamEdit1.Location = new System.Drawing.Point(12, 12);
			this.motorParamEdit1.Motor = null;
			this.motorParamEdit1.Name = "motorParamEdit1";
			this.motorParamEdit1.Size = new System.Drawing.Size(307, 481);
			this.motorParamEdit1.TabIndex = 0;
			this.motorParamEdit1.TitleText = "Motor";
			// 
			// motorParamEdit2
			// 
			this.motorParamEdit2.HideMotorType = false;
			this.motorParamEdit2.Location = new System.Drawing.Point(314, 12);
			this.motorParamEdit2.Motor = null;
			this.motorParamEdit2.Name = "motorParamEdit2";
			this.motorParamEdit2.Size = new System.Drawing.Size(307, 481);
			this.motorParamEdit2.TabIndex = 1;
			this.motorParamEdit2.TitleText = "Motor";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(627, 61);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(115, 31);
			this.buttonCancel.TabIndex = 51;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(627, 24);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(115, 31);
			this.buttonOK.TabIndex = 50;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCaliX
			// 
			this.buttonCaliX.Location = new System.Drawing.Point(627, 149);
			this.buttonCaliX.Name = "buttonCaliX";
			this.buttonCaliX.Size = new System.Drawing.Size(115, 33);
			this.buttonCaliX.TabIndex = 52;
			this.buttonCaliX.Text = "Calibration X";
			this.buttonCaliX.UseVisualStyleBackColor = true;
			this.buttonCaliX.Click += new System.EventHandler(this.buttonCaliX_Click);
			// 
			// buttonCaliY
			// 
			this.buttonCaliY.Location = new System.Drawing.Point(627, 188);
			this.buttonCaliY.Name = "buttonCaliY";
			this.buttonCaliY.Size = new System.Drawing.Size(115, 33);
			this.buttonCaliY.TabIndex = 53;
			this.buttonCaliY.Text = "Calibration Y";
			this.buttonCaliY.UseVisualStyleBackColor = true;
			this.buttonCaliY.Click += new System.EventHandler(this.buttonCaliY_Click);
			// 
			// buttonMotorA
			// 
			this.buttonMotorA.Location = new System.Drawing.Point(627, 261);
			this.buttonMotorA.Name = "buttonMotorA";
			this.buttonMotorA.Size = new System.Drawing.Size(115, 33);
			this.buttonMotorA.TabIndex = 54;
			this.buttonMotorA.Text = "Motor A";
			this.buttonMotorA.UseVisualStyleBackColor = true;
			this.buttonMotorA.Visible = false;
			this.buttonMotorA.Click += new System.EventHandler(this.buttonMotorA_Click);
			// 
			// buttonMotorB
			// 
			this.buttonMotorB.Location = new System.Drawing.Point(627, 300);
			this.buttonMotorB.Name = "buttonMotorB";
			this.buttonMotorB.Size = new System.Drawing.Size(115, 33);
			this.buttonMotorB.TabIndex = 55;
			this.buttonMotorB.Text = "Motor B";
			this.buttonMotorB.UseVisualStyleBackColor = true;
			this.buttonMotorB.Visible = false;
			this.buttonMotorB.Click += new System.EventHandler(this.buttonMotorB_Click);
			// 
			// FormMotorParamXY
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(758, 480);
			this.Controls.Add(this.buttonMotorB);
			this.Controls.Add(this.buttonMotorA);
			this.Controls.Add(this.buttonCaliY);
			this.Controls.Add(this.buttonCaliX);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.motorParamEdit2);
			this.Controls.Add(this.motorParamEdit1);
			this.Name = "FormMotorParamXY";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FormMotorParam";
			this.Load += new System.EventHandler(this.FormMotorParam_Load);
			this.ResumeLayout(false);

		}
	}
}
