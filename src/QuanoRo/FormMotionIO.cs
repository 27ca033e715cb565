/*
 * Builds one row when the form loads for each motor property that is not null, each row a label
 * and eight check boxes. The first four boxes show GetInState(0..3) and the last four show
 * GetOutState(0..3). The rows are filled at once and then every 200 ms by the timer, so the motors
 * must be assigned before the form is shown; assigning them later adds no rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LorroviaTool;

namespace QuanoRo
{
	/// <summary>
	/// Shows the input states 0-3 and the output states 0-3 of each axis that is set, one row per
	/// axis, read when the form opens and again on every tick of its timer.
	/// </summary>
	public class FormMotionIO : Form
	{
		private JMotor m_motorX;
		private JMotor m_motorY;
		private JMotor m_motorZ;
		private JMotor m_motorA;

		/// <summary>
		/// Parallel to m_listChecks: entry i holds the motor whose states fill check box row i.
		/// </summary>
		private List<JMotor> m_listMotors = new List<JMotor>();
		private List<CheckBox[]> m_listChecks = new List<CheckBox[]>();

		private IContainer components;

		private Label labelIn;
		private Label labelOut;
		private Button buttonOK;
		private Timer timer1;

		public FormMotionIO()
		{
			InitializeComponent();
		}

		public JMotor MotorX
		{
			get { return m_motorX; }
			set { m_motorX = value; }
		}

		public JMotor MotorY
		{
			get { return m_motorY; }
			set { m_motorY = value; }
		}

		public JMotor MotorZ
		{
			get { return m_motorZ; }
			set { m_motorZ = value; }
		}

		public JMotor MotorA
		{
			get { return m_motorA; }
			set { m_motorA = value; }
		}

		private void FormMotionIO_Load(object sender, EventArgs e)
		{
			Text = JLangFile.Str("IOSTATE", "IO state");
			labelIn.Text = JLangFile.Str("INPUT", "Input") + " 0-3";
			labelOut.Text = JLangFile.Str("OUTPUT", "Output") + " 0-3";
			buttonOK.Text = JLangFile.Str("IDOK", "OK");

			JMotor[] motors = { m_motorX, m_motorY, m_motorZ, m_motorA };
			string[] names = { "X", "Y", "Z", "A" };
			for(int i = 0; i < motors.Length; i++)
			{
				if(motors[i] == null)
				{
					continue;
				}

				// Rows are spaced by how many motors have been added, so unset axes leave no gap;
				// with only X and Z set, Z's row is at y 64.
				int y = 36 + m_listMotors.Count * 28;
				Label label = new Label();
				label.AutoSize = true;
				label.Location = new Point(12, y + 2);
				label.Text = names[i];
				Controls.Add(label);

				CheckBox[] checks = new CheckBox[8];
				for(int j = 0; j < checks.Length; j++)
				{
					checks[j] = new CheckBox();
					// The boxes only display state, and clicks do not toggle them.
					checks[j].AutoCheck = false;
					// j / 4 adds 40 pixels between the two groups, so box 3 sits at 140 and box 4
					// at 210, under labelOut.
					checks[j].Location = new Point(50 + j * 30 + (j / 4) * 40, y);
					checks[j].Size = new Size(20, 20);
					Controls.Add(checks[j]);
				}
				m_listMotors.Add(motors[i]);
				m_listChecks.Add(checks);
			}

			UpdateState();
			timer1.Start();
		}

		private void UpdateState()
		{
			for(int i = 0; i < m_listMotors.Count; i++)
			{
				for(int j = 0; j < 4; j++)
				{
					m_listChecks[i][j].Checked = m_listMotors[i].GetInState(j);
					m_listChecks[i][j + 4].Checked = m_listMotors[i].GetOutState(j);
				}
			}
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			UpdateState();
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
			this.components = new System.ComponentModel.Container();
			this.labelIn = new System.Windows.Forms.Label();
			this.labelOut = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// labelIn
			// 
			this.labelIn.AutoSize = true;
			this.labelIn.Location = new System.Drawing.Point(50, 12);
			this.labelIn.Name = "labelIn";
			this.labelIn.TabIndex = 0;
			this.labelIn.Text = "Input 0-3";
			// 
			// labelOut
			// 
			this.labelOut.AutoSize = true;
			this.labelOut.Location = new System.Drawing.Point(210, 12);
			this.labelOut.Name = "labelOut";
			this.labelOut.TabIndex = 1;
			this.labelOut.Text = "Output 0-3";
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(380, 12);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(87, 31);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			// 
			// timer1
			// 
			this.timer1.Interval = 200;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// FormMotionIO
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(480, 160);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.labelOut);
			this.Controls.Add(this.labelIn);
			this.Name = "FormMotionIO";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "IO state";
			this.Load += new System.EventHandler(this.FormMotionIO_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
