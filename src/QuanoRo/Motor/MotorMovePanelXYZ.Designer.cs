namespace QuanoRo.Motor
{
    partial class MotorMovePanelXYZ
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                Mgr = null;
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.buttonMoveToHomeZ = new System.Windows.Forms.Button();
            this.buttonMoveToHomeXY = new System.Windows.Forms.Button();
            this.buttonHomeXY = new System.Windows.Forms.Button();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cqLabelTextBox1 = new LorroviaControl.JLabelTextBox();
            this.buttonHomeZ = new System.Windows.Forms.Button();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonZDN = new System.Windows.Forms.Button();
            this.buttonZUP = new System.Windows.Forms.Button();
            this.buttonXUP = new System.Windows.Forms.Button();
            this.buttonXDN = new System.Windows.Forms.Button();
            this.buttonYDN = new System.Windows.Forms.Button();
            this.buttonYUP = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonMoveToHomeZ
            // 
            this.buttonMoveToHomeZ.Location = new System.Drawing.Point(3, 148);
            this.buttonMoveToHomeZ.Name = "buttonMoveToHomeZ";
            this.buttonMoveToHomeZ.Size = new System.Drawing.Size(106, 30);
            this.buttonMoveToHomeZ.TabIndex = 36;
            this.buttonMoveToHomeZ.Text = "Go Home Z";
            this.buttonMoveToHomeZ.UseVisualStyleBackColor = true;
            this.buttonMoveToHomeZ.Click += new System.EventHandler(this.buttonMoveToHomeZ_Click);
            // 
            // buttonMoveToHomeXY
            // 
            this.buttonMoveToHomeXY.Location = new System.Drawing.Point(3, 112);
            this.buttonMoveToHomeXY.Name = "buttonMoveToHomeXY";
            this.buttonMoveToHomeXY.Size = new System.Drawing.Size(106, 30);
            this.buttonMoveToHomeXY.TabIndex = 35;
            this.buttonMoveToHomeXY.Text = "Go Home XY";
            this.buttonMoveToHomeXY.UseVisualStyleBackColor = true;
            this.buttonMoveToHomeXY.Click += new System.EventHandler(this.buttonMoveToHomeXY_Click);
            // 
            // buttonHomeXY
            // 
            this.buttonHomeXY.Location = new System.Drawing.Point(3, 8);
            this.buttonHomeXY.Name = "buttonHomeXY";
            this.buttonHomeXY.Size = new System.Drawing.Size(106, 30);
            this.buttonHomeXY.TabIndex = 34;
            this.buttonHomeXY.Text = "Home XY";
            this.buttonHomeXY.UseVisualStyleBackColor = true;
            this.buttonHomeXY.Click += new System.EventHandler(this.buttonHomeXY_Click);
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(216, 12);
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.Size = new System.Drawing.Size(63, 21);
            this.textBox2.TabIndex = 33;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(198, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(11, 12);
            this.label2.TabIndex = 32;
            this.label2.Text = "Y";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(132, 12);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(63, 21);
            this.textBox1.TabIndex = 31;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(115, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(11, 12);
            this.label1.TabIndex = 30;
            this.label1.Text = "X";
            // 
            // cqLabelTextBox1
            // 
            this.cqLabelTextBox1.DotCount = 3;
            this.cqLabelTextBox1.EditBoxWidth = 80;
            this.cqLabelTextBox1.EditText = "1.000";
            this.cqLabelTextBox1.IncrementValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.cqLabelTextBox1.LeftMargin = 80;
            this.cqLabelTextBox1.Location = new System.Drawing.Point(117, 42);
            this.cqLabelTextBox1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cqLabelTextBox1.MaxValue = new decimal(new int[] { 1000, 0, 0, 0 });
            this.cqLabelTextBox1.MinValue = new decimal(new int[] { 1, 0, 0, 196608 });
            this.cqLabelTextBox1.Name = "cqLabelTextBox1";
            this.cqLabelTextBox1.Size = new System.Drawing.Size(195, 21);
            this.cqLabelTextBox1.TabIndex = 29;
            this.cqLabelTextBox1.TitleText = "Move Step";
            this.cqLabelTextBox1.UnitText = "mm";
            this.cqLabelTextBox1.UpDownMode = false;
            // 
            // buttonHomeZ
            // 
            this.buttonHomeZ.Location = new System.Drawing.Point(3, 42);
            this.buttonHomeZ.Name = "buttonHomeZ";
            this.buttonHomeZ.Size = new System.Drawing.Size(106, 30);
            this.buttonHomeZ.TabIndex = 28;
            this.buttonHomeZ.Text = "Home Z";
            this.buttonHomeZ.UseVisualStyleBackColor = true;
            this.buttonHomeZ.Click += new System.EventHandler(this.buttonHomeZ_Click);
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(303, 12);
            this.textBox3.Name = "textBox3";
            this.textBox3.ReadOnly = true;
            this.textBox3.Size = new System.Drawing.Size(63, 21);
            this.textBox3.TabIndex = 41;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(286, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(11, 12);
            this.label3.TabIndex = 40;
            this.label3.Text = "Z";
            // 
            // buttonZDN
            // 
            this.buttonZDN.Image = global::QuanoRo.Properties.Resources.ZDownArrow2;
            this.buttonZDN.Location = new System.Drawing.Point(298, 124);
            this.buttonZDN.Name = "buttonZDN";
            this.buttonZDN.Size = new System.Drawing.Size(51, 45);
            this.buttonZDN.TabIndex = 39;
            this.buttonZDN.UseVisualStyleBackColor = true;
            this.buttonZDN.Click += new System.EventHandler(this.buttonZDN_Click);
            // 
            // buttonZUP
            // 
            this.buttonZUP.Image = global::QuanoRo.Properties.Resources.ZUpArrow2;
            this.buttonZUP.Location = new System.Drawing.Point(298, 70);
            this.buttonZUP.Name = "buttonZUP";
            this.buttonZUP.Size = new System.Drawing.Size(51, 45);
            this.buttonZUP.TabIndex = 38;
            this.buttonZUP.UseVisualStyleBackColor = true;
            this.buttonZUP.Click += new System.EventHandler(this.buttonZUP_Click);
            // 
            // buttonXUP
            // 
            this.buttonXUP.Image = global::QuanoRo.Properties.Resources.RightArrow1;
            this.buttonXUP.Location = new System.Drawing.Point(241, 96);
            this.buttonXUP.Name = "buttonXUP";
            this.buttonXUP.Size = new System.Drawing.Size(51, 41);
            this.buttonXUP.TabIndex = 26;
            this.buttonXUP.UseVisualStyleBackColor = true;
            this.buttonXUP.Click += new System.EventHandler(this.buttonXUP_Click);
            // 
            // buttonXDN
            // 
            this.buttonXDN.Image = global::QuanoRo.Properties.Resources.LeftArrow2;
            this.buttonXDN.Location = new System.Drawing.Point(127, 96);
            this.buttonXDN.Name = "buttonXDN";
            this.buttonXDN.Size = new System.Drawing.Size(51, 41);
            this.buttonXDN.TabIndex = 25;
            this.buttonXDN.UseVisualStyleBackColor = true;
            this.buttonXDN.Click += new System.EventHandler(this.buttonXDN_Click);
            // 
            // buttonYDN
            // 
            this.buttonYDN.Image = global::QuanoRo.Properties.Resources.DownArrow1;
            this.buttonYDN.Location = new System.Drawing.Point(184, 124);
            this.buttonYDN.Name = "buttonYDN";
            this.buttonYDN.Size = new System.Drawing.Size(51, 45);
            this.buttonYDN.TabIndex = 24;
            this.buttonYDN.UseVisualStyleBackColor = true;
            this.buttonYDN.Click += new System.EventHandler(this.buttonYDN_Click);
            // 
            // buttonYUP
            // 
            this.buttonYUP.Image = global::QuanoRo.Properties.Resources.UpArrow1;
            this.buttonYUP.Location = new System.Drawing.Point(184, 70);
            this.buttonYUP.Name = "buttonYUP";
            this.buttonYUP.Size = new System.Drawing.Size(51, 45);
            this.buttonYUP.TabIndex = 23;
            this.buttonYUP.UseVisualStyleBackColor = true;
            this.buttonYUP.Click += new System.EventHandler(this.buttonYUP_Click);
            // 
            // MotorMovePanelXYZ
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBox3);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.buttonZDN);
            this.Controls.Add(this.buttonZUP);
            this.Controls.Add(this.buttonMoveToHomeZ);
            this.Controls.Add(this.buttonMoveToHomeXY);
            this.Controls.Add(this.buttonHomeXY);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cqLabelTextBox1);
            this.Controls.Add(this.buttonHomeZ);
            this.Controls.Add(this.buttonXUP);
            this.Controls.Add(this.buttonXDN);
            this.Controls.Add(this.buttonYDN);
            this.Controls.Add(this.buttonYUP);
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Name = "MotorMovePanelXYZ";
            this.Size = new System.Drawing.Size(374, 182);
            this.Load += new System.EventHandler(this.MotorMovePanelXYZ_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button buttonMoveToHomeZ;
        private System.Windows.Forms.Button buttonMoveToHomeXY;
        private System.Windows.Forms.Button buttonHomeXY;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label1;
        private LorroviaControl.JLabelTextBox cqLabelTextBox1;
        private System.Windows.Forms.Button buttonHomeZ;
        private System.Windows.Forms.Button buttonXUP;
        private System.Windows.Forms.Button buttonXDN;
        private System.Windows.Forms.Button buttonYDN;
        private System.Windows.Forms.Button buttonYUP;
        private System.Windows.Forms.Button buttonZDN;
        private System.Windows.Forms.Button buttonZUP;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.Label label3;
    }
}
