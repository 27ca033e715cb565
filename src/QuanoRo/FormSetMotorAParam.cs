/*
 * Wraps a MotorParamEdit whose Motor is passed straight through the Motor property. Only the OK
 * path calls UpdateGetParam, and Cancel closes without it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LorroviaTool;

namespace QuanoRo
{
	/// <summary>
	/// Edits the settings of one axis. OK writes the edits back to Motor; Cancel changes nothing.
	/// </summary>
	public class FormSetMotorAParam : Form
	{
		private IContainer components;

		private MotorParamEdit motorParamEdit1;
		private Button buttonOK;
		private Button buttonCancel;

		public FormSetMotorAParam()
		{
			InitializeComponent();
		}

		public JMotor Motor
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

		private void FormSetMotorAParam_Load(object sender, EventArgs e)
		{
			buttonOK.Text = JLangFile.Str("IDOK", "OK");
			buttonCancel.Text = JLangFile.Str("IDCANCEL", "Cancel");
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// Runs in the Click handler, before the dialog closes with the OK result set by the
			// button.
			motorParamEdit1.UpdateGetParam();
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
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// motorParamEdit1
			// 
			this.motorParamEdit1.HideMotorType = true;
			this.motorParamEdit1.Location = new System.Drawing.Point(12, 12);
			this.motorParamEdit1.Motor = null;
			this.motorParamEdit1.Name = "motorParamEdit1";
			this.motorParamEdit1.Size = new System.Drawing.Size(307, 481);
			this.motorParamEdit1.TabIndex = 0;
			this.motorParamEdit1.TitleText = "Motor";
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(325, 24);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(115, 31);
			this.buttonOK.TabIndex = 50;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(325, 61);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(115, 31);
			this.buttonCancel.TabIndex = 51;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// FormSetMotorAParam
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(452, 390);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.motorParamEdit1);
			this.Name = "FormSetMotorAParam";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Motor parameter";
			this.Load += new System.EventHandler(this.FormSetMotorAParam_Load);
			this.ResumeLayout(false);

		}
	}
}
