/*
 * Provides a dialog for editing each discovered motor's motion parameters through a
 * UimMotorParamEdit control, using the UimMotorMgr assigned to MotorMgr before the form loads. On
 * load, the combo box lists "Motor" plus the ID of every motor and the editor shows the first one.
 * Whenever the selection changes, the editor's values are stored into the motor it was showing and
 * sent to the device through UpdateMotionParam, and then the newly selected motor is shown. OK
 * applies the current motor the same way, and Cancel only closes the dialog.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace UimMotorInterface
{
    public class FormUimMotorParam : System.Windows.Forms.Form
    {
        public FormUimMotorParam()
        {
            InitializeComponent();
        }
       
        private UimMotorMgr m_motorMgr = null;
        public UimMotorMgr MotorMgr
        {
            get{return m_motorMgr;}
            set{m_motorMgr = value;}
        }
       
        private void FormUimMotorParam_Load(object sender, EventArgs e)
        {
            // Without a manager, the combo box stays empty and the editor keeps a null Motor.
            if (m_motorMgr != null)
            {
                for (int i = 0; i < m_motorMgr.GetMotorCount(); i++)
                {
                    UimMotor motor = m_motorMgr.GetMotorByIndex(i);
                    this.comboBox1.Items.Add("Motor" + motor.ID);
                    if (i == 0)
                    {
                        // The editor gets motor 0 before SelectedIndex is set because setting it
                        // raises comboBox1_SelectedIndexChanged, which reads
                        // uimMotorParamEdit1.Motor and would otherwise find it null.
                        uimMotorParamEdit1.Motor = motor;
                        uimMotorParamEdit1.UpdateShowParam();
                        comboBox1.SelectedIndex = 0;
                    }
                }
            }
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_motorMgr != null)
            {
                // The edited values are stored into the motor still shown and sent to it before
                // the editor switches. Changes are therefore applied as soon as another motor is
                // chosen, and Cancel does not undo them.
                uimMotorParamEdit1.UpdateGetParam();
                uimMotorParamEdit1.Motor.UpdateMotionParam();

                UimMotor newmotor = m_motorMgr.GetMotorByIndex(comboBox1.SelectedIndex);
                uimMotorParamEdit1.Motor = newmotor;
                uimMotorParamEdit1.UpdateShowParam();
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (m_motorMgr != null)
            {
                uimMotorParamEdit1.UpdateGetParam();
                if (uimMotorParamEdit1.Motor != null)
                {
                    uimMotorParamEdit1.Motor.UpdateMotionParam();
                }
            }
        }

        private void uimMotorParamEdit1_Load(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.uimMotorParamEdit1 = new UimMotorInterface.UimMotorParamEdit();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(30, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "Motor ID";
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(102, 21);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(121, 20);
            this.comboBox1.TabIndex = 1;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // uimMotorParamEdit1
            // 
            this.uimMotorParamEdit1.Location = new System.Drawing.Point(25, 47);
            this.uimMotorParamEdit1.Motor = null;
            this.uimMotorParamEdit1.Name = "uimMotorParamEdit1";
            this.uimMotorParamEdit1.Size = new System.Drawing.Size(304, 369);
            this.uimMotorParamEdit1.TabIndex = 2;
            this.uimMotorParamEdit1.Load += new System.EventHandler(this.uimMotorParamEdit1_Load);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(184, 429);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 45;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(92, 429);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 44;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // FormUimMotorParam
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(341, 464);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.uimMotorParamEdit1);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label1);
            this.Name = "FormUimMotorParam";
            this.Text = "FormUimMotorParam";
            this.Load += new System.EventHandler(this.FormUimMotorParam_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.ComponentModel.IContainer components; 

        #region Control
        private UimMotorInterface.UimMotorParamEdit uimMotorParamEdit1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        #endregion

    }
}
