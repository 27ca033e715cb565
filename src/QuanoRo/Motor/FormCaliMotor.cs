/*
 * Load fills one grid row per table point and fills the backlash box, or shows just "0" when there
 * is no motor or table. OK builds the table anew from the grid: it creates one if the motor has
 * none, clears it and adds each parsed row through Add, which merges near-equal std values and
 * re-sorts.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LorroviaTool;

namespace QuanoRo.Motor
{
	/// <summary>
	/// Shows the calibration points (std, real) of Motor.LinearCali and its backlash. OK writes the
	/// table back, leaving out the rows that do not parse.
	/// </summary>
	public class FormCaliMotor : Form
	{
		private JMotor m_motor;

		private IContainer components;

		private DataGridView dataGridView1;
		private DataGridViewTextBoxColumn ColumnStd;
		private DataGridViewTextBoxColumn ColumnReal;
		private Label labelInverErr;
		private TextBox textBoxInverErr;
		private Button buttonOK;
		private Button buttonCancel;

		public FormCaliMotor()
		{
			InitializeComponent();
		}

		public JMotor Motor
		{
			get
			{
				return m_motor;
			}
			set
			{
				m_motor = value;
			}
		}

		private void FormCaliMotor_Load(object sender, EventArgs e)
		{
			buttonOK.Text = JLangFile.Str("IDOK", "OK");
			buttonCancel.Text = JLangFile.Str("IDCANCEL", "Cancel");

			dataGridView1.Rows.Clear();
			if(m_motor == null || m_motor.LinearCali == null)
			{
				textBoxInverErr.Text = "0";
				return;
			}

			JMotorLinearCali cali = m_motor.LinearCali;
			for(int i = 0; i < cali.ValueCount; i++)
			{
				dataGridView1.Rows.Add(cali.m_listStd[i].ToString(), cali.m_listReal[i].ToString());
			}
			textBoxInverErr.Text = cali.m_dInverErr.ToString();
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			if(m_motor == null)
			{
				return;
			}

			if(m_motor.LinearCali == null)
			{
				m_motor.LinearCali = new JMotorLinearCali();
			}

			JMotorLinearCali cali = m_motor.LinearCali;
			double dInverErr;
			// Parsed before Clear and assigned after it, so the table keeps the typed value, or
			// the previous one when the text is not a number.
			if(!double.TryParse(textBoxInverErr.Text, out dInverErr))
			{
				dInverErr = cali.m_dInverErr;
			}

			cali.Clear();
			cali.m_dInverErr = dInverErr;
			foreach(DataGridViewRow row in dataGridView1.Rows)
			{
				double dStd, dReal;
				// The grid's empty new-row line has null cells; Convert.ToString turns them into
				// "", which fails to parse, so the row is skipped.
				if(double.TryParse(Convert.ToString(row.Cells[0].Value), out dStd) &&
				   double.TryParse(Convert.ToString(row.Cells[1].Value), out dReal))
				{
					// With tolerance 1e-05, rows (1.0, 1.02) and (1.000001, 1.03) become one point
					// with std 1.0 and real value 1.03.
					cali.Add(dStd, dReal, 1e-05);
				}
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
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.ColumnStd = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnReal = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.labelInverErr = new System.Windows.Forms.Label();
			this.textBoxInverErr = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGridView1
			// 
			this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.ColumnStd,
			this.ColumnReal});
			this.dataGridView1.Location = new System.Drawing.Point(12, 12);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.Size = new System.Drawing.Size(300, 330);
			this.dataGridView1.TabIndex = 0;
			// 
			// ColumnStd
			// 
			this.ColumnStd.HeaderText = "Std";
			this.ColumnStd.Name = "ColumnStd";
			// 
			// ColumnReal
			// 
			this.ColumnReal.HeaderText = "Real";
			this.ColumnReal.Name = "ColumnReal";
			// 
			// labelInverErr
			// 
			this.labelInverErr.AutoSize = true;
			this.labelInverErr.Location = new System.Drawing.Point(12, 354);
			this.labelInverErr.Name = "labelInverErr";
			this.labelInverErr.TabIndex = 1;
			this.labelInverErr.Text = "Backlash";
			// 
			// textBoxInverErr
			// 
			this.textBoxInverErr.Location = new System.Drawing.Point(90, 350);
			this.textBoxInverErr.Name = "textBoxInverErr";
			this.textBoxInverErr.Size = new System.Drawing.Size(100, 21);
			this.textBoxInverErr.TabIndex = 2;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(325, 12);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(87, 31);
			this.buttonOK.TabIndex = 3;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(325, 49);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(87, 31);
			this.buttonCancel.TabIndex = 4;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// FormCaliMotor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(424, 384);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.textBoxInverErr);
			this.Controls.Add(this.labelInverErr);
			this.Controls.Add(this.dataGridView1);
			this.Name = "FormCaliMotor";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Calibration";
			this.Load += new System.EventHandler(this.FormCaliMotor_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
