/*
 * Edits the settings of one UimMotor that UimMotorMgr saves: UpdateShowParam shows them,
 * UpdateGetParam writes the edits back; a number that does not parse leaves its field as it was.
 */
using System.Windows.Forms;

namespace UimMotorInterface
{
    /// <summary>
    /// Unlike MotorParamEdit, this class is not partial; it builds its own controls in
    /// InitializeComponent.
    /// </summary>
    public class UimMotorParamEdit : UserControl
    {
        /// <summary>
        /// The UimMotor whose public fields are read and written directly. While it is null, both
        /// Update methods do nothing.
        /// </summary>
        private UimMotor m_motor = null;

        public UimMotorParamEdit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The setter only stores the reference and does not refresh the controls. Call
        /// UpdateShowParam after assigning, or the controls keep their old text.
        /// </summary>
        public UimMotor Motor
        {
            get { return m_motor; }
            set { m_motor = value; }
        }

        /// <summary>
        /// Values are shown with ToString in the current culture, matching the culture the TryParse
        /// calls in UpdateGetParam use.
        /// </summary>
        public void UpdateShowParam()
        {
            if (m_motor == null)
                return;

            checkBoxRotateAxis.Checked = m_motor.m_bRotateAxis;
            textBoxUnitPerRound.Text = m_motor.m_fUnitPerRound.ToString();
            textBoxPulsePerRound.Text = m_motor.m_fPulsePerRound.ToString();
            textBoxMinSpeed.Text = m_motor.m_nMinSpeed.ToString();
            textBoxMaxSpeed.Text = m_motor.m_nMaxSpeed.ToString();
            textBoxAccelerateTimeMs.Text = m_motor.m_nAccelerateTimeMs.ToString();
            textBoxDecelerateTimeMs.Text = m_motor.m_nDecelerateTimeMs.ToString();
            checkBoxEnableHome.Checked = m_motor.m_bEnableHome;
            textBoxHomeSpeed.Text = m_motor.m_nHomeSpeed.ToString();
            checkBoxHomeDirNegative.Checked = m_motor.m_bHomeDirNegative;
        }

        /// <summary>
        /// Check boxes always overwrite their fields; each text box field changes only when its
        /// text parses.
        /// </summary>
        public void UpdateGetParam()
        {
            if (m_motor == null)
                return;

            float f;
            int n;
            m_motor.m_bRotateAxis = checkBoxRotateAxis.Checked;
            // The two per-round values are floats and accept decimals.
            if (float.TryParse(textBoxUnitPerRound.Text, out f)) m_motor.m_fUnitPerRound = f;
            if (float.TryParse(textBoxPulsePerRound.Text, out f)) m_motor.m_fPulsePerRound = f;
            // The speed and time fields are ints, so "1.5" or an empty box fails to parse and the
            // previous value stays.
            if (int.TryParse(textBoxMinSpeed.Text, out n)) m_motor.m_nMinSpeed = n;
            if (int.TryParse(textBoxMaxSpeed.Text, out n)) m_motor.m_nMaxSpeed = n;
            if (int.TryParse(textBoxAccelerateTimeMs.Text, out n)) m_motor.m_nAccelerateTimeMs = n;
            if (int.TryParse(textBoxDecelerateTimeMs.Text, out n)) m_motor.m_nDecelerateTimeMs = n;
            m_motor.m_bEnableHome = checkBoxEnableHome.Checked;
            if (int.TryParse(textBoxHomeSpeed.Text, out n)) m_motor.m_nHomeSpeed = n;
            m_motor.m_bHomeDirNegative = checkBoxHomeDirNegative.Checked;
        }

        /// <summary>
        /// Places 17 controls inside groupBox1, with labels at x 12 and text boxes at x 162 on rows
        /// 30 pixels apart. SuspendLayout and ResumeLayout bracket the additions so layout runs
        /// once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelUnitPerRound = new System.Windows.Forms.Label();
            this.textBoxUnitPerRound = new System.Windows.Forms.TextBox();
            this.labelPulsePerRound = new System.Windows.Forms.Label();
            this.textBoxPulsePerRound = new System.Windows.Forms.TextBox();
            this.labelMinSpeed = new System.Windows.Forms.Label();
            this.textBoxMinSpeed = new System.Windows.Forms.TextBox();
            this.labelMaxSpeed = new System.Windows.Forms.Label();
            this.textBoxMaxSpeed = new System.Windows.Forms.TextBox();
            this.labelAccelerateTimeMs = new System.Windows.Forms.Label();
            this.textBoxAccelerateTimeMs = new System.Windows.Forms.TextBox();
            this.labelDecelerateTimeMs = new System.Windows.Forms.Label();
            this.textBoxDecelerateTimeMs = new System.Windows.Forms.TextBox();
            this.labelHomeSpeed = new System.Windows.Forms.Label();
            this.textBoxHomeSpeed = new System.Windows.Forms.TextBox();
            this.checkBoxRotateAxis = new System.Windows.Forms.CheckBox();
            this.checkBoxEnableHome = new System.Windows.Forms.CheckBox();
            this.checkBoxHomeDirNegative = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labelUnitPerRound);
            this.groupBox1.Controls.Add(this.textBoxUnitPerRound);
            this.groupBox1.Controls.Add(this.labelPulsePerRound);
            this.groupBox1.Controls.Add(this.textBoxPulsePerRound);
            this.groupBox1.Controls.Add(this.labelMinSpeed);
            this.groupBox1.Controls.Add(this.textBoxMinSpeed);
            this.groupBox1.Controls.Add(this.labelMaxSpeed);
            this.groupBox1.Controls.Add(this.textBoxMaxSpeed);
            this.groupBox1.Controls.Add(this.labelAccelerateTimeMs);
            this.groupBox1.Controls.Add(this.textBoxAccelerateTimeMs);
            this.groupBox1.Controls.Add(this.labelDecelerateTimeMs);
            this.groupBox1.Controls.Add(this.textBoxDecelerateTimeMs);
            this.groupBox1.Controls.Add(this.labelHomeSpeed);
            this.groupBox1.Controls.Add(this.textBoxHomeSpeed);
            this.groupBox1.Controls.Add(this.checkBoxRotateAxis);
            this.groupBox1.Controls.Add(this.checkBoxEnableHome);
            this.groupBox1.Controls.Add(this.checkBoxHomeDirNegative);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(298, 334);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "UIM motor";
            // 
            // labelUnitPerRound
            // 
            this.labelUnitPerRound.AutoSize = true;
            this.labelUnitPerRound.Location = new System.Drawing.Point(12, 28);
            this.labelUnitPerRound.Name = "labelUnitPerRound";
            this.labelUnitPerRound.TabIndex = 0;
            this.labelUnitPerRound.Text = "Unit per round";
            // 
            // textBoxUnitPerRound
            // 
            this.textBoxUnitPerRound.Location = new System.Drawing.Point(162, 24);
            this.textBoxUnitPerRound.Name = "textBoxUnitPerRound";
            this.textBoxUnitPerRound.Size = new System.Drawing.Size(120, 21);
            this.textBoxUnitPerRound.TabIndex = 1;
            // 
            // labelPulsePerRound
            // 
            this.labelPulsePerRound.AutoSize = true;
            this.labelPulsePerRound.Location = new System.Drawing.Point(12, 58);
            this.labelPulsePerRound.Name = "labelPulsePerRound";
            this.labelPulsePerRound.TabIndex = 2;
            this.labelPulsePerRound.Text = "Pulse per round";
            // 
            // textBoxPulsePerRound
            // 
            this.textBoxPulsePerRound.Location = new System.Drawing.Point(162, 54);
            this.textBoxPulsePerRound.Name = "textBoxPulsePerRound";
            this.textBoxPulsePerRound.Size = new System.Drawing.Size(120, 21);
            this.textBoxPulsePerRound.TabIndex = 3;
            // 
            // labelMinSpeed
            // 
            this.labelMinSpeed.AutoSize = true;
            this.labelMinSpeed.Location = new System.Drawing.Point(12, 88);
            this.labelMinSpeed.Name = "labelMinSpeed";
            this.labelMinSpeed.TabIndex = 4;
            this.labelMinSpeed.Text = "Min speed";
            // 
            // textBoxMinSpeed
            // 
            this.textBoxMinSpeed.Location = new System.Drawing.Point(162, 84);
            this.textBoxMinSpeed.Name = "textBoxMinSpeed";
            this.textBoxMinSpeed.Size = new System.Drawing.Size(120, 21);
            this.textBoxMinSpeed.TabIndex = 5;
            // 
            // labelMaxSpeed
            // 
            this.labelMaxSpeed.AutoSize = true;
            this.labelMaxSpeed.Location = new System.Drawing.Point(12, 118);
            this.labelMaxSpeed.Name = "labelMaxSpeed";
            this.labelMaxSpeed.TabIndex = 6;
            this.labelMaxSpeed.Text = "Max speed";
            // 
            // textBoxMaxSpeed
            // 
            this.textBoxMaxSpeed.Location = new System.Drawing.Point(162, 114);
            this.textBoxMaxSpeed.Name = "textBoxMaxSpeed";
            this.textBoxMaxSpeed.Size = new System.Drawing.Size(120, 21);
            this.textBoxMaxSpeed.TabIndex = 7;
            // 
            // labelAccelerateTimeMs
            // 
            this.labelAccelerateTimeMs.AutoSize = true;
            this.labelAccelerateTimeMs.Location = new System.Drawing.Point(12, 148);
            this.labelAccelerateTimeMs.Name = "labelAccelerateTimeMs";
            this.labelAccelerateTimeMs.TabIndex = 8;
            this.labelAccelerateTimeMs.Text = "Accelerate time(ms)";
            // 
            // textBoxAccelerateTimeMs
            // 
            this.textBoxAccelerateTimeMs.Location = new System.Drawing.Point(162, 144);
            this.textBoxAccelerateTimeMs.Name = "textBoxAccelerateTimeMs";
            this.textBoxAccelerateTimeMs.Size = new System.Drawing.Size(120, 21);
            this.textBoxAccelerateTimeMs.TabIndex = 9;
            // 
            // labelDecelerateTimeMs
            // 
            this.labelDecelerateTimeMs.AutoSize = true;
            this.labelDecelerateTimeMs.Location = new System.Drawing.Point(12, 178);
            this.labelDecelerateTimeMs.Name = "labelDecelerateTimeMs";
            this.labelDecelerateTimeMs.TabIndex = 10;
            this.labelDecelerateTimeMs.Text = "Decelerate time(ms)";
            // 
            // textBoxDecelerateTimeMs
            // 
            this.textBoxDecelerateTimeMs.Location = new System.Drawing.Point(162, 174);
            this.textBoxDecelerateTimeMs.Name = "textBoxDecelerateTimeMs";
            this.textBoxDecelerateTimeMs.Size = new System.Drawing.Size(120, 21);
            this.textBoxDecelerateTimeMs.TabIndex = 11;
            // 
            // labelHomeSpeed
            // 
            this.labelHomeSpeed.AutoSize = true;
            this.labelHomeSpeed.Location = new System.Drawing.Point(12, 208);
            this.labelHomeSpeed.Name = "labelHomeSpeed";
            this.labelHomeSpeed.TabIndex = 12;
            this.labelHomeSpeed.Text = "Home speed";
            // 
            // textBoxHomeSpeed
            // 
            this.textBoxHomeSpeed.Location = new System.Drawing.Point(162, 204);
            this.textBoxHomeSpeed.Name = "textBoxHomeSpeed";
            this.textBoxHomeSpeed.Size = new System.Drawing.Size(120, 21);
            this.textBoxHomeSpeed.TabIndex = 13;
            // 
            // checkBoxRotateAxis
            // 
            this.checkBoxRotateAxis.AutoSize = true;
            this.checkBoxRotateAxis.Location = new System.Drawing.Point(12, 234);
            this.checkBoxRotateAxis.Name = "checkBoxRotateAxis";
            this.checkBoxRotateAxis.TabIndex = 14;
            this.checkBoxRotateAxis.Text = "Rotate axis";
            this.checkBoxRotateAxis.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnableHome
            // 
            this.checkBoxEnableHome.AutoSize = true;
            this.checkBoxEnableHome.Location = new System.Drawing.Point(12, 264);
            this.checkBoxEnableHome.Name = "checkBoxEnableHome";
            this.checkBoxEnableHome.TabIndex = 15;
            this.checkBoxEnableHome.Text = "Enable home";
            this.checkBoxEnableHome.UseVisualStyleBackColor = true;
            // 
            // checkBoxHomeDirNegative
            // 
            this.checkBoxHomeDirNegative.AutoSize = true;
            this.checkBoxHomeDirNegative.Location = new System.Drawing.Point(12, 294);
            this.checkBoxHomeDirNegative.Name = "checkBoxHomeDirNegative";
            this.checkBoxHomeDirNegative.TabIndex = 16;
            this.checkBoxHomeDirNegative.Text = "Home direction negative";
            this.checkBoxHomeDirNegative.UseVisualStyleBackColor = true;
            // 
            // UimMotorParamEdit
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.groupBox1);
            this.Name = "UimMotorParamEdit";
            this.Size = new System.Drawing.Size(304, 369);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Each of these fields is assigned only in InitializeComponent.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label labelUnitPerRound;
        private System.Windows.Forms.TextBox textBoxUnitPerRound;
        private System.Windows.Forms.Label labelPulsePerRound;
        private System.Windows.Forms.TextBox textBoxPulsePerRound;
        private System.Windows.Forms.Label labelMinSpeed;
        private System.Windows.Forms.TextBox textBoxMinSpeed;
        private System.Windows.Forms.Label labelMaxSpeed;
        private System.Windows.Forms.TextBox textBoxMaxSpeed;
        private System.Windows.Forms.Label labelAccelerateTimeMs;
        private System.Windows.Forms.TextBox textBoxAccelerateTimeMs;
        private System.Windows.Forms.Label labelDecelerateTimeMs;
        private System.Windows.Forms.TextBox textBoxDecelerateTimeMs;
        private System.Windows.Forms.Label labelHomeSpeed;
        private System.Windows.Forms.TextBox textBoxHomeSpeed;
        private System.Windows.Forms.CheckBox checkBoxRotateAxis;
        private System.Windows.Forms.CheckBox checkBoxEnableHome;
        private System.Windows.Forms.CheckBox checkBoxHomeDirNegative;
    }
}
