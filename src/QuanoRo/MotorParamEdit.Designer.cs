namespace QuanoRo
{
    partial class MotorParamEdit
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelMotorType = new System.Windows.Forms.Label();
            this.comboBoxMotorType = new System.Windows.Forms.ComboBox();
            this.labelUnitPerRound = new System.Windows.Forms.Label();
            this.textBoxUnitPerRound = new System.Windows.Forms.TextBox();
            this.labelPulsePerRound = new System.Windows.Forms.Label();
            this.textBoxPulsePerRound = new System.Windows.Forms.TextBox();
            this.labelMinSpeed = new System.Windows.Forms.Label();
            this.textBoxMinSpeed = new System.Windows.Forms.TextBox();
            this.labelMaxSpeed = new System.Windows.Forms.Label();
            this.textBoxMaxSpeed = new System.Windows.Forms.TextBox();
            this.labelAccelerate = new System.Windows.Forms.Label();
            this.textBoxAccelerate = new System.Windows.Forms.TextBox();
            this.labelDecelerate = new System.Windows.Forms.Label();
            this.textBoxDecelerate = new System.Windows.Forms.TextBox();
            this.labelHomeSpeed = new System.Windows.Forms.Label();
            this.textBoxHomeSpeed = new System.Windows.Forms.TextBox();
            this.labelHomeLeaveSpeed = new System.Windows.Forms.Label();
            this.textBoxHomeLeaveSpeed = new System.Windows.Forms.TextBox();
            this.labelHomeCoor = new System.Windows.Forms.Label();
            this.textBoxHomeCoor = new System.Windows.Forms.TextBox();
            this.labelMinCoor = new System.Windows.Forms.Label();
            this.textBoxMinCoor = new System.Windows.Forms.TextBox();
            this.labelMaxCoor = new System.Windows.Forms.Label();
            this.textBoxMaxCoor = new System.Windows.Forms.TextBox();
            this.labelMaxFollowError = new System.Windows.Forms.Label();
            this.textBoxMaxFollowError = new System.Windows.Forms.TextBox();
            this.labelReverseError = new System.Windows.Forms.Label();
            this.textBoxReverseError = new System.Windows.Forms.TextBox();
            this.checkBoxRotateAxis = new System.Windows.Forms.CheckBox();
            this.checkBoxDirInvert = new System.Windows.Forms.CheckBox();
            this.checkBoxHaveEncoder = new System.Windows.Forms.CheckBox();
            this.checkBoxEnableHome = new System.Windows.Forms.CheckBox();
            this.checkBoxHomeDirNegative = new System.Windows.Forms.CheckBox();
            this.checkBoxHomeLowValid = new System.Windows.Forms.CheckBox();
            this.checkBoxHomeUseLimitSignal = new System.Windows.Forms.CheckBox();
            this.checkBoxHomeHaveIndex = new System.Windows.Forms.CheckBox();
            this.checkBoxEnableCheckCoor = new System.Windows.Forms.CheckBox();
            this.checkBoxEnableLimit = new System.Windows.Forms.CheckBox();
            this.checkBoxLimitLowValid = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labelMotorType);
            this.groupBox1.Controls.Add(this.comboBoxMotorType);
            this.groupBox1.Controls.Add(this.labelUnitPerRound);
            this.groupBox1.Controls.Add(this.textBoxUnitPerRound);
            this.groupBox1.Controls.Add(this.labelPulsePerRound);
            this.groupBox1.Controls.Add(this.textBoxPulsePerRound);
            this.groupBox1.Controls.Add(this.labelMinSpeed);
            this.groupBox1.Controls.Add(this.textBoxMinSpeed);
            this.groupBox1.Controls.Add(this.labelMaxSpeed);
            this.groupBox1.Controls.Add(this.textBoxMaxSpeed);
            this.groupBox1.Controls.Add(this.labelAccelerate);
            this.groupBox1.Controls.Add(this.textBoxAccelerate);
            this.groupBox1.Controls.Add(this.labelDecelerate);
            this.groupBox1.Controls.Add(this.textBoxDecelerate);
            this.groupBox1.Controls.Add(this.labelHomeSpeed);
            this.groupBox1.Controls.Add(this.textBoxHomeSpeed);
            this.groupBox1.Controls.Add(this.labelHomeLeaveSpeed);
            this.groupBox1.Controls.Add(this.textBoxHomeLeaveSpeed);
            this.groupBox1.Controls.Add(this.labelHomeCoor);
            this.groupBox1.Controls.Add(this.textBoxHomeCoor);
            this.groupBox1.Controls.Add(this.labelMinCoor);
            this.groupBox1.Controls.Add(this.textBoxMinCoor);
            this.groupBox1.Controls.Add(this.labelMaxCoor);
            this.groupBox1.Controls.Add(this.textBoxMaxCoor);
            this.groupBox1.Controls.Add(this.labelMaxFollowError);
            this.groupBox1.Controls.Add(this.textBoxMaxFollowError);
            this.groupBox1.Controls.Add(this.labelReverseError);
            this.groupBox1.Controls.Add(this.textBoxReverseError);
            this.groupBox1.Controls.Add(this.checkBoxRotateAxis);
            this.groupBox1.Controls.Add(this.checkBoxDirInvert);
            this.groupBox1.Controls.Add(this.checkBoxHaveEncoder);
            this.groupBox1.Controls.Add(this.checkBoxEnableHome);
            this.groupBox1.Controls.Add(this.checkBoxHomeDirNegative);
            this.groupBox1.Controls.Add(this.checkBoxHomeLowValid);
            this.groupBox1.Controls.Add(this.checkBoxHomeUseLimitSignal);
            this.groupBox1.Controls.Add(this.checkBoxHomeHaveIndex);
            this.groupBox1.Controls.Add(this.checkBoxEnableCheckCoor);
            this.groupBox1.Controls.Add(this.checkBoxEnableLimit);
            this.groupBox1.Controls.Add(this.checkBoxLimitLowValid);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(300, 366);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Motor";
            // 
            // labelMotorType
            // 
            this.labelMotorType.AutoSize = true;
            this.labelMotorType.Location = new System.Drawing.Point(8, 24);
            this.labelMotorType.Name = "labelMotorType";
            this.labelMotorType.TabIndex = 0;
            this.labelMotorType.Text = "Motor type";
            // 
            // comboBoxMotorType
            // 
            this.comboBoxMotorType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMotorType.FormattingEnabled = true;
            this.comboBoxMotorType.Items.AddRange(new object[] {
            "None",
            "HIWINLMSP_X1",
            "MOONS",
            "UIM",
            "MPC07",
            "MPC08",
            "COPLEY",
            "DF9030",
            "LMC1"});
            this.comboBoxMotorType.Location = new System.Drawing.Point(84, 20);
            this.comboBoxMotorType.Name = "comboBoxMotorType";
            this.comboBoxMotorType.Size = new System.Drawing.Size(210, 20);
            this.comboBoxMotorType.TabIndex = 1;
            // 
            // labelUnitPerRound
            // 
            this.labelUnitPerRound.AutoSize = true;
            this.labelUnitPerRound.Location = new System.Drawing.Point(8, 50);
            this.labelUnitPerRound.Name = "labelUnitPerRound";
            this.labelUnitPerRound.TabIndex = 2;
            this.labelUnitPerRound.Text = "Unit/round";
            // 
            // textBoxUnitPerRound
            // 
            this.textBoxUnitPerRound.Location = new System.Drawing.Point(84, 46);
            this.textBoxUnitPerRound.Name = "textBoxUnitPerRound";
            this.textBoxUnitPerRound.Size = new System.Drawing.Size(64, 21);
            this.textBoxUnitPerRound.TabIndex = 3;
            // 
            // labelPulsePerRound
            // 
            this.labelPulsePerRound.AutoSize = true;
            this.labelPulsePerRound.Location = new System.Drawing.Point(154, 50);
            this.labelPulsePerRound.Name = "labelPulsePerRound";
            this.labelPulsePerRound.TabIndex = 4;
            this.labelPulsePerRound.Text = "Pulse/round";
            // 
            // textBoxPulsePerRound
            // 
            this.textBoxPulsePerRound.Location = new System.Drawing.Point(230, 46);
            this.textBoxPulsePerRound.Name = "textBoxPulsePerRound";
            this.textBoxPulsePerRound.Size = new System.Drawing.Size(64, 21);
            this.textBoxPulsePerRound.TabIndex = 5;
            // 
            // labelMinSpeed
            // 
            this.labelMinSpeed.AutoSize = true;
            this.labelMinSpeed.Location = new System.Drawing.Point(8, 76);
            this.labelMinSpeed.Name = "labelMinSpeed";
            this.labelMinSpeed.TabIndex = 6;
            this.labelMinSpeed.Text = "Min speed";
            // 
            // textBoxMinSpeed
            // 
            this.textBoxMinSpeed.Location = new System.Drawing.Point(84, 72);
            this.textBoxMinSpeed.Name = "textBoxMinSpeed";
            this.textBoxMinSpeed.Size = new System.Drawing.Size(64, 21);
            this.textBoxMinSpeed.TabIndex = 7;
            // 
            // labelMaxSpeed
            // 
            this.labelMaxSpeed.AutoSize = true;
            this.labelMaxSpeed.Location = new System.Drawing.Point(154, 76);
            this.labelMaxSpeed.Name = "labelMaxSpeed";
            this.labelMaxSpeed.TabIndex = 8;
            this.labelMaxSpeed.Text = "Max speed";
            // 
            // textBoxMaxSpeed
            // 
            this.textBoxMaxSpeed.Location = new System.Drawing.Point(230, 72);
            this.textBoxMaxSpeed.Name = "textBoxMaxSpeed";
            this.textBoxMaxSpeed.Size = new System.Drawing.Size(64, 21);
            this.textBoxMaxSpeed.TabIndex = 9;
            // 
            // labelAccelerate
            // 
            this.labelAccelerate.AutoSize = true;
            this.labelAccelerate.Location = new System.Drawing.Point(8, 102);
            this.labelAccelerate.Name = "labelAccelerate";
            this.labelAccelerate.TabIndex = 10;
            this.labelAccelerate.Text = "Acc time";
            // 
            // textBoxAccelerate
            // 
            this.textBoxAccelerate.Location = new System.Drawing.Point(84, 98);
            this.textBoxAccelerate.Name = "textBoxAccelerate";
            this.textBoxAccelerate.Size = new System.Drawing.Size(64, 21);
            this.textBoxAccelerate.TabIndex = 11;
            // 
            // labelDecelerate
            // 
            this.labelDecelerate.AutoSize = true;
            this.labelDecelerate.Location = new System.Drawing.Point(154, 102);
            this.labelDecelerate.Name = "labelDecelerate";
            this.labelDecelerate.TabIndex = 12;
            this.labelDecelerate.Text = "Dec time";
            // 
            // textBoxDecelerate
            // 
            this.textBoxDecelerate.Location = new System.Drawing.Point(230, 98);
            this.textBoxDecelerate.Name = "textBoxDecelerate";
            this.textBoxDecelerate.Size = new System.Drawing.Size(64, 21);
            this.textBoxDecelerate.TabIndex = 13;
            // 
            // labelHomeSpeed
            // 
            this.labelHomeSpeed.AutoSize = true;
            this.labelHomeSpeed.Location = new System.Drawing.Point(8, 128);
            this.labelHomeSpeed.Name = "labelHomeSpeed";
            this.labelHomeSpeed.TabIndex = 14;
            this.labelHomeSpeed.Text = "Home speed";
            // 
            // textBoxHomeSpeed
            // 
            this.textBoxHomeSpeed.Location = new System.Drawing.Point(84, 124);
            this.textBoxHomeSpeed.Name = "textBoxHomeSpeed";
            this.textBoxHomeSpeed.Size = new System.Drawing.Size(64, 21);
            this.textBoxHomeSpeed.TabIndex = 15;
            // 
            // labelHomeLeaveSpeed
            // 
            this.labelHomeLeaveSpeed.AutoSize = true;
            this.labelHomeLeaveSpeed.Location = new System.Drawing.Point(154, 128);
            this.labelHomeLeaveSpeed.Name = "labelHomeLeaveSpeed";
            this.labelHomeLeaveSpeed.TabIndex = 16;
            this.labelHomeLeaveSpeed.Text = "Leave speed";
            // 
            // textBoxHomeLeaveSpeed
            // 
            this.textBoxHomeLeaveSpeed.Location = new System.Drawing.Point(230, 124);
            this.textBoxHomeLeaveSpeed.Name = "textBoxHomeLeaveSpeed";
            this.textBoxHomeLeaveSpeed.Size = new System.Drawing.Size(64, 21);
            this.textBoxHomeLeaveSpeed.TabIndex = 17;
            // 
            // labelHomeCoor
            // 
            this.labelHomeCoor.AutoSize = true;
            this.labelHomeCoor.Location = new System.Drawing.Point(8, 154);
            this.labelHomeCoor.Name = "labelHomeCoor";
            this.labelHomeCoor.TabIndex = 18;
            this.labelHomeCoor.Text = "Home coor";
            // 
            // textBoxHomeCoor
            // 
            this.textBoxHomeCoor.Location = new System.Drawing.Point(84, 150);
            this.textBoxHomeCoor.Name = "textBoxHomeCoor";
            this.textBoxHomeCoor.Size = new System.Drawing.Size(64, 21);
            this.textBoxHomeCoor.TabIndex = 19;
            // 
            // labelMinCoor
            // 
            this.labelMinCoor.AutoSize = true;
            this.labelMinCoor.Location = new System.Drawing.Point(154, 154);
            this.labelMinCoor.Name = "labelMinCoor";
            this.labelMinCoor.TabIndex = 20;
            this.labelMinCoor.Text = "Min coor";
            // 
            // textBoxMinCoor
            // 
            this.textBoxMinCoor.Location = new System.Drawing.Point(230, 150);
            this.textBoxMinCoor.Name = "textBoxMinCoor";
            this.textBoxMinCoor.Size = new System.Drawing.Size(64, 21);
            this.textBoxMinCoor.TabIndex = 21;
            // 
            // labelMaxCoor
            // 
            this.labelMaxCoor.AutoSize = true;
            this.labelMaxCoor.Location = new System.Drawing.Point(8, 180);
            this.labelMaxCoor.Name = "labelMaxCoor";
            this.labelMaxCoor.TabIndex = 22;
            this.labelMaxCoor.Text = "Max coor";
            // 
            // textBoxMaxCoor
            // 
            this.textBoxMaxCoor.Location = new System.Drawing.Point(84, 176);
            this.textBoxMaxCoor.Name = "textBoxMaxCoor";
            this.textBoxMaxCoor.Size = new System.Drawing.Size(64, 21);
            this.textBoxMaxCoor.TabIndex = 23;
            // 
            // labelMaxFollowError
            // 
            this.labelMaxFollowError.AutoSize = true;
            this.labelMaxFollowError.Location = new System.Drawing.Point(154, 180);
            this.labelMaxFollowError.Name = "labelMaxFollowError";
            this.labelMaxFollowError.TabIndex = 24;
            this.labelMaxFollowError.Text = "Follow err";
            // 
            // textBoxMaxFollowError
            // 
            this.textBoxMaxFollowError.Location = new System.Drawing.Point(230, 176);
            this.textBoxMaxFollowError.Name = "textBoxMaxFollowError";
            this.textBoxMaxFollowError.Size = new System.Drawing.Size(64, 21);
            this.textBoxMaxFollowError.TabIndex = 25;
            // 
            // labelReverseError
            // 
            this.labelReverseError.AutoSize = true;
            this.labelReverseError.Location = new System.Drawing.Point(8, 206);
            this.labelReverseError.Name = "labelReverseError";
            this.labelReverseError.TabIndex = 26;
            this.labelReverseError.Text = "Reverse err";
            // 
            // textBoxReverseError
            // 
            this.textBoxReverseError.Location = new System.Drawing.Point(84, 202);
            this.textBoxReverseError.Name = "textBoxReverseError";
            this.textBoxReverseError.Size = new System.Drawing.Size(64, 21);
            this.textBoxReverseError.TabIndex = 27;
            // 
            // checkBoxRotateAxis
            // 
            this.checkBoxRotateAxis.AutoSize = true;
            this.checkBoxRotateAxis.Location = new System.Drawing.Point(8, 228);
            this.checkBoxRotateAxis.Name = "checkBoxRotateAxis";
            this.checkBoxRotateAxis.TabIndex = 28;
            this.checkBoxRotateAxis.Text = "Rotate axis";
            this.checkBoxRotateAxis.UseVisualStyleBackColor = true;
            // 
            // checkBoxDirInvert
            // 
            this.checkBoxDirInvert.AutoSize = true;
            this.checkBoxDirInvert.Location = new System.Drawing.Point(154, 228);
            this.checkBoxDirInvert.Name = "checkBoxDirInvert";
            this.checkBoxDirInvert.TabIndex = 29;
            this.checkBoxDirInvert.Text = "Dir invert";
            this.checkBoxDirInvert.UseVisualStyleBackColor = true;
            // 
            // checkBoxHaveEncoder
            // 
            this.checkBoxHaveEncoder.AutoSize = true;
            this.checkBoxHaveEncoder.Location = new System.Drawing.Point(8, 250);
            this.checkBoxHaveEncoder.Name = "checkBoxHaveEncoder";
            this.checkBoxHaveEncoder.TabIndex = 30;
            this.checkBoxHaveEncoder.Text = "Encoder";
            this.checkBoxHaveEncoder.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnableHome
            // 
            this.checkBoxEnableHome.AutoSize = true;
            this.checkBoxEnableHome.Location = new System.Drawing.Point(154, 250);
            this.checkBoxEnableHome.Name = "checkBoxEnableHome";
            this.checkBoxEnableHome.TabIndex = 31;
            this.checkBoxEnableHome.Text = "Enable home";
            this.checkBoxEnableHome.UseVisualStyleBackColor = true;
            // 
            // checkBoxHomeDirNegative
            // 
            this.checkBoxHomeDirNegative.AutoSize = true;
            this.checkBoxHomeDirNegative.Location = new System.Drawing.Point(8, 272);
            this.checkBoxHomeDirNegative.Name = "checkBoxHomeDirNegative";
            this.checkBoxHomeDirNegative.TabIndex = 32;
            this.checkBoxHomeDirNegative.Text = "Home dir neg.";
            this.checkBoxHomeDirNegative.UseVisualStyleBackColor = true;
            // 
            // checkBoxHomeLowValid
            // 
            this.checkBoxHomeLowValid.AutoSize = true;
            this.checkBoxHomeLowValid.Location = new System.Drawing.Point(154, 272);
            this.checkBoxHomeLowValid.Name = "checkBoxHomeLowValid";
            this.checkBoxHomeLowValid.TabIndex = 33;
            this.checkBoxHomeLowValid.Text = "Home low valid";
            this.checkBoxHomeLowValid.UseVisualStyleBackColor = true;
            // 
            // checkBoxHomeUseLimitSignal
            // 
            this.checkBoxHomeUseLimitSignal.AutoSize = true;
            this.checkBoxHomeUseLimitSignal.Location = new System.Drawing.Point(8, 294);
            this.checkBoxHomeUseLimitSignal.Name = "checkBoxHomeUseLimitSignal";
            this.checkBoxHomeUseLimitSignal.TabIndex = 34;
            this.checkBoxHomeUseLimitSignal.Text = "Limit as home";
            this.checkBoxHomeUseLimitSignal.UseVisualStyleBackColor = true;
            // 
            // checkBoxHomeHaveIndex
            // 
            this.checkBoxHomeHaveIndex.AutoSize = true;
            this.checkBoxHomeHaveIndex.Location = new System.Drawing.Point(154, 294);
            this.checkBoxHomeHaveIndex.Name = "checkBoxHomeHaveIndex";
            this.checkBoxHomeHaveIndex.TabIndex = 35;
            this.checkBoxHomeHaveIndex.Text = "Find index";
            this.checkBoxHomeHaveIndex.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnableCheckCoor
            // 
            this.checkBoxEnableCheckCoor.AutoSize = true;
            this.checkBoxEnableCheckCoor.Location = new System.Drawing.Point(8, 316);
            this.checkBoxEnableCheckCoor.Name = "checkBoxEnableCheckCoor";
            this.checkBoxEnableCheckCoor.TabIndex = 36;
            this.checkBoxEnableCheckCoor.Text = "Check coor";
            this.checkBoxEnableCheckCoor.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnableLimit
            // 
            this.checkBoxEnableLimit.AutoSize = true;
            this.checkBoxEnableLimit.Location = new System.Drawing.Point(154, 316);
            this.checkBoxEnableLimit.Name = "checkBoxEnableLimit";
            this.checkBoxEnableLimit.TabIndex = 37;
            this.checkBoxEnableLimit.Text = "Enable limit";
            this.checkBoxEnableLimit.UseVisualStyleBackColor = true;
            // 
            // checkBoxLimitLowValid
            // 
            this.checkBoxLimitLowValid.AutoSize = true;
            this.checkBoxLimitLowValid.Location = new System.Drawing.Point(8, 338);
            this.checkBoxLimitLowValid.Name = "checkBoxLimitLowValid";
            this.checkBoxLimitLowValid.TabIndex = 38;
            this.checkBoxLimitLowValid.Text = "Limit low valid";
            this.checkBoxLimitLowValid.UseVisualStyleBackColor = true;
            // 
            // MotorParamEdit
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.groupBox1);
            this.Name = "MotorParamEdit";
            this.Size = new System.Drawing.Size(307, 481);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label labelMotorType;
        private System.Windows.Forms.ComboBox comboBoxMotorType;
        private System.Windows.Forms.Label labelUnitPerRound;
        private System.Windows.Forms.TextBox textBoxUnitPerRound;
        private System.Windows.Forms.Label labelPulsePerRound;
        private System.Windows.Forms.TextBox textBoxPulsePerRound;
        private System.Windows.Forms.Label labelMinSpeed;
        private System.Windows.Forms.TextBox textBoxMinSpeed;
        private System.Windows.Forms.Label labelMaxSpeed;
        private System.Windows.Forms.TextBox textBoxMaxSpeed;
        private System.Windows.Forms.Label labelAccelerate;
        private System.Windows.Forms.TextBox textBoxAccelerate;
        private System.Windows.Forms.Label labelDecelerate;
        private System.Windows.Forms.TextBox textBoxDecelerate;
        private System.Windows.Forms.Label labelHomeSpeed;
        private System.Windows.Forms.TextBox textBoxHomeSpeed;
        private System.Windows.Forms.Label labelHomeLeaveSpeed;
        private System.Windows.Forms.TextBox textBoxHomeLeaveSpeed;
        private System.Windows.Forms.Label labelHomeCoor;
        private System.Windows.Forms.TextBox textBoxHomeCoor;
        private System.Windows.Forms.Label labelMinCoor;
        private System.Windows.Forms.TextBox textBoxMinCoor;
        private System.Windows.Forms.Label labelMaxCoor;
        private System.Windows.Forms.TextBox textBoxMaxCoor;
        private System.Windows.Forms.Label labelMaxFollowError;
        private System.Windows.Forms.TextBox textBoxMaxFollowError;
        private System.Windows.Forms.Label labelReverseError;
        private System.Windows.Forms.TextBox textBoxReverseError;
        private System.Windows.Forms.CheckBox checkBoxRotateAxis;
        private System.Windows.Forms.CheckBox checkBoxDirInvert;
        private System.Windows.Forms.CheckBox checkBoxHaveEncoder;
        private System.Windows.Forms.CheckBox checkBoxEnableHome;
        private System.Windows.Forms.CheckBox checkBoxHomeDirNegative;
        private System.Windows.Forms.CheckBox checkBoxHomeLowValid;
        private System.Windows.Forms.CheckBox checkBoxHomeUseLimitSignal;
        private System.Windows.Forms.CheckBox checkBoxHomeHaveIndex;
        private System.Windows.Forms.CheckBox checkBoxEnableCheckCoor;
        private System.Windows.Forms.CheckBox checkBoxEnableLimit;
        private System.Windows.Forms.CheckBox checkBoxLimitLowValid;
    }
}
