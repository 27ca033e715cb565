namespace QuanoRo
{
    partial class MotorMovePanel
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonXUP = new System.Windows.Forms.Button();
            this.buttonXDN = new System.Windows.Forms.Button();
            this.buttonYDN = new System.Windows.Forms.Button();
            this.buttonHomeX = new System.Windows.Forms.Button();
            this.buttonHomeY = new System.Windows.Forms.Button();
            this.cqLabelTextBox1 = new LorroviaControl.JLabelTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonHomeXY = new System.Windows.Forms.Button();
            this.buttonMoveToHome = new System.Windows.Forms.Button();
            this.buttonMoveToHomeX = new System.Windows.Forms.Button();
            this.buttonMoveToHomeY = new System.Windows.Forms.Button();
            this.buttonYUP = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonXUP
            // 
            this.buttonXUP.Image = global::QuanoRo.Properties.Resources.RightArrow1;
            this.buttonXUP.Location = new System.Drawing.Point(464, 179);
            this.buttonXUP.Margin = new System.Windows.Forms.Padding(6);
            this.buttonXUP.Name = "buttonXUP";
            this.buttonXUP.Size = new System.Drawing.Size(102, 82);
            this.buttonXUP.TabIndex = 3;
            this.buttonXUP.UseVisualStyleBackColor = true;
            this.buttonXUP.Click += new System.EventHandler(this.buttonXUP_Click);
            // 
            // buttonXDN
            // 
            this.buttonXDN.Image = global::QuanoRo.Properties.Resources.LeftArrow2;
            this.buttonXDN.Location = new System.Drawing.Point(236, 179);
            this.buttonXDN.Margin = new System.Windows.Forms.Padding(6);
            this.buttonXDN.Name = "buttonXDN";
            this.buttonXDN.Size = new System.Drawing.Size(102, 82);
            this.buttonXDN.TabIndex = 2;
            this.buttonXDN.UseVisualStyleBackColor = true;
            this.buttonXDN.Click += new System.EventHandler(this.buttonXDN_Click);
            // 
            // buttonYDN
            // 
            this.buttonYDN.Image = global::QuanoRo.Properties.Resources.DownArrow1;
            this.buttonYDN.Location = new System.Drawing.Point(350, 234);
            this.buttonYDN.Margin = new System.Windows.Forms.Padding(6);
            this.buttonYDN.Name = "buttonYDN";
            this.buttonYDN.Size = new System.Drawing.Size(102, 90);
            this.buttonYDN.TabIndex = 1;
            this.buttonYDN.UseVisualStyleBackColor = true;
            this.buttonYDN.Click += new System.EventHandler(this.buttonYDN_Click);
            // 
            // buttonHomeX
            // 
            this.buttonHomeX.Location = new System.Drawing.Point(6, 10);
            this.buttonHomeX.Margin = new System.Windows.Forms.Padding(6);
            this.buttonHomeX.Name = "buttonHomeX";
            this.buttonHomeX.Size = new System.Drawing.Size(180, 61);
            this.buttonHomeX.TabIndex = 12;
            this.buttonHomeX.Text = "Home X";
            this.buttonHomeX.UseVisualStyleBackColor = true;
            this.buttonHomeX.Click += new System.EventHandler(this.buttonHomeX_Click);
            // 
            // buttonHomeY
            // 
            this.buttonHomeY.Location = new System.Drawing.Point(6, 74);
            this.buttonHomeY.Margin = new System.Windows.Forms.Padding(6);
            this.buttonHomeY.Name = "buttonHomeY";
            this.buttonHomeY.Size = new System.Drawing.Size(180, 61);
            this.buttonHomeY.TabIndex = 13;
            this.buttonHomeY.Text = "Home Y";
            this.buttonHomeY.UseVisualStyleBackColor = true;
            this.buttonHomeY.Click += new System.EventHandler(this.buttonHomeY_Click);
            // 
            // cqLabelTextBox1
            // 
            this.cqLabelTextBox1.DotCount = 3;
            this.cqLabelTextBox1.EditBoxWidth = 80;
            this.cqLabelTextBox1.EditText = "1.000";
            this.cqLabelTextBox1.IncrementValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.cqLabelTextBox1.LeftMargin = 80;
            this.cqLabelTextBox1.Location = new System.Drawing.Point(208, 70);
            this.cqLabelTextBox1.Margin = new System.Windows.Forms.Padding(8);
            this.cqLabelTextBox1.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.cqLabelTextBox1.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.cqLabelTextBox1.Name = "cqLabelTextBox1";
            this.cqLabelTextBox1.Size = new System.Drawing.Size(390, 35);
            this.cqLabelTextBox1.TabIndex = 14;
            this.cqLabelTextBox1.TitleText = "Move Step";
            this.cqLabelTextBox1.UnitText = "mm";
            this.cqLabelTextBox1.UpDownMode = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(212, 19);
            this.label1.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(22, 24);
            this.label1.TabIndex = 15;
            this.label1.Text = "X";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(246, 10);
            this.textBox1.Margin = new System.Windows.Forms.Padding(6);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(122, 35);
            this.textBox1.TabIndex = 16;
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(440, 10);
            this.textBox2.Margin = new System.Windows.Forms.Padding(6);
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.Size = new System.Drawing.Size(122, 35);
            this.textBox2.TabIndex = 18;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(406, 19);
            this.label2.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(22, 24);
            this.label2.TabIndex = 17;
            this.label2.Text = "Y";
            // 
            // buttonHomeXY
            // 
            this.buttonHomeXY.Location = new System.Drawing.Point(6, 154);
            this.buttonHomeXY.Margin = new System.Windows.Forms.Padding(6);
            this.buttonHomeXY.Name = "buttonHomeXY";
            this.buttonHomeXY.Size = new System.Drawing.Size(180, 61);
            this.buttonHomeXY.TabIndex = 19;
            this.buttonHomeXY.Text = "Home";
            this.buttonHomeXY.UseVisualStyleBackColor = true;
            this.buttonHomeXY.Click += new System.EventHandler(this.buttonHomeXY_Click);
            // 
            // buttonMoveToHome
            // 
            this.buttonMoveToHome.Location = new System.Drawing.Point(6, 218);
            this.buttonMoveToHome.Margin = new System.Windows.Forms.Padding(6);
            this.buttonMoveToHome.Name = "buttonMoveToHome";
            this.buttonMoveToHome.Size = new System.Drawing.Size(180, 61);
            this.buttonMoveToHome.TabIndex = 20;
            this.buttonMoveToHome.Text = "Go Home";
            this.buttonMoveToHome.UseVisualStyleBackColor = true;
            this.buttonMoveToHome.Click += new System.EventHandler(this.buttonMoveToHome_Click);
            // 
            // buttonMoveToHomeX
            // 
            this.buttonMoveToHomeX.Location = new System.Drawing.Point(6, 152);
            this.buttonMoveToHomeX.Margin = new System.Windows.Forms.Padding(6);
            this.buttonMoveToHomeX.Name = "buttonMoveToHomeX";
            this.buttonMoveToHomeX.Size = new System.Drawing.Size(180, 61);
            this.buttonMoveToHomeX.TabIndex = 21;
            this.buttonMoveToHomeX.Text = "Go Home X";
            this.buttonMoveToHomeX.UseVisualStyleBackColor = true;
            this.buttonMoveToHomeX.Click += new System.EventHandler(this.buttonMoveToHomeX_Click);
            // 
            // buttonMoveToHomeY
            // 
            this.buttonMoveToHomeY.Location = new System.Drawing.Point(6, 216);
            this.buttonMoveToHomeY.Margin = new System.Windows.Forms.Padding(6);
            this.buttonMoveToHomeY.Name = "buttonMoveToHomeY";
            this.buttonMoveToHomeY.Size = new System.Drawing.Size(180, 61);
            this.buttonMoveToHomeY.TabIndex = 22;
            this.buttonMoveToHomeY.Text = "Go Home Y";
            this.buttonMoveToHomeY.UseVisualStyleBackColor = true;
            this.buttonMoveToHomeY.Click += new System.EventHandler(this.buttonMoveToHomeY_Click);
            // 
            // buttonYUP
            // 
            this.buttonYUP.Image = global::QuanoRo.Properties.Resources.UpArrow1;
            this.buttonYUP.Location = new System.Drawing.Point(350, 125);
            this.buttonYUP.Margin = new System.Windows.Forms.Padding(6);
            this.buttonYUP.Name = "buttonYUP";
            this.buttonYUP.Size = new System.Drawing.Size(102, 90);
            this.buttonYUP.TabIndex = 0;
            this.buttonYUP.UseVisualStyleBackColor = true;
            this.buttonYUP.Click += new System.EventHandler(this.buttonYUP_Click);
            // 
            // MotorMovePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonMoveToHomeY);
            this.Controls.Add(this.buttonMoveToHomeX);
            this.Controls.Add(this.buttonMoveToHome);
            this.Controls.Add(this.buttonHomeXY);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cqLabelTextBox1);
            this.Controls.Add(this.buttonHomeY);
            this.Controls.Add(this.buttonHomeX);
            this.Controls.Add(this.buttonXUP);
            this.Controls.Add(this.buttonXDN);
            this.Controls.Add(this.buttonYDN);
            this.Controls.Add(this.buttonYUP);
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "MotorMovePanel";
            this.Size = new System.Drawing.Size(799, 346);
            this.Load += new System.EventHandler(this.MotorMovePanel_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Button buttonXUP;
        private System.Windows.Forms.Button buttonXDN;
        private System.Windows.Forms.Button buttonYDN;
        private System.Windows.Forms.Button buttonYUP;
        private System.Windows.Forms.Button buttonHomeX;
        private System.Windows.Forms.Button buttonHomeY;
        private LorroviaControl.JLabelTextBox cqLabelTextBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonHomeXY;
        private System.Windows.Forms.Button buttonMoveToHome;
        private System.Windows.Forms.Button buttonMoveToHomeX;
        private System.Windows.Forms.Button buttonMoveToHomeY;
    }
}
