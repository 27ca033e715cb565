/*
 * One row of a form: a title label, an edit box at LeftMargin and a unit label after it.
 * ValueDouble reads the box as a number kept within MinValue..MaxValue; SetValue writes it with
 * DotCount decimals.
 */
using System;
using System.Windows.Forms;

namespace LorroviaControl
{
    public class JLabelTextBox : UserControl
    {
        /// <summary>
        /// Number of decimals, used only by SetValue.
        /// </summary>
        private int m_nDotCount = 3;
        /// <summary>
        /// The default of 80 matches the edit box's designer position, so UpdateLayout keeps the
        /// designed default layout.
        /// </summary>
        private int m_nLeftMargin = 80;
        private decimal m_decMinValue = 0;
        private decimal m_decMaxValue = 100;
        private decimal m_decIncrementValue = 1;
        private bool m_bUpDownMode = false;

        public JLabelTextBox()
        {
            InitializeComponent();
        }

        public string TitleText
        {
            get { return labelTitle.Text; }
            set { labelTitle.Text = value; }
        }

        public string UnitText
        {
            get { return labelUnit.Text; }
            set { labelUnit.Text = value; }
        }

        public string EditText
        {
            get { return textBoxEdit.Text; }
            set { textBoxEdit.Text = value; }
        }

        public int DotCount
        {
            get { return m_nDotCount; }
            set { m_nDotCount = value; }
        }

        public int EditBoxWidth
        {
            get { return textBoxEdit.Width; }
            // Re-runs the layout so the unit label stays 4 pixels to the right of the resized box.
            set { textBoxEdit.Width = value; UpdateLayout(); }
        }

        public int LeftMargin
        {
            get { return m_nLeftMargin; }
            set { m_nLeftMargin = value; UpdateLayout(); }
        }

        public decimal MinValue
        {
            get { return m_decMinValue; }
            set { m_decMinValue = value; }
        }

        public decimal MaxValue
        {
            get { return m_decMaxValue; }
            set { m_decMaxValue = value; }
        }

        public decimal IncrementValue
        {
            get { return m_decIncrementValue; }
            set { m_decIncrementValue = value; }
        }

        public bool UpDownMode
        {
            get { return m_bUpDownMode; }
            set { m_bUpDownMode = value; }
        }

        /// <summary>
        /// Reads the text without changing it. Text that does not parse gives MinValue, and parsed
        /// values are clamped; with the defaults 0..100, "abc" and "-5" give 0, "250" gives 100 and
        /// "42.5" gives 42.5. Parsing uses the current culture.
        /// </summary>
        public double ValueDouble
        {
            get
            {
                double dValue;
                if (!double.TryParse(textBoxEdit.Text, out dValue))
                    return (double)m_decMinValue;
                if (dValue < (double)m_decMinValue)
                    return (double)m_decMinValue;
                if (dValue > (double)m_decMaxValue)
                    return (double)m_decMaxValue;
                return dValue;
            }
        }

        /// <summary>
        /// Writes without clamping; with DotCount 3, 1.23456 becomes "1.235" and 250 becomes
        /// "250.000".
        /// </summary>
        public void SetValue(double dValue)
        {
            EditText = dValue.ToString("F" + m_nDotCount.ToString());
        }

        private void UpdateLayout()
        {
            textBoxEdit.Left = m_nLeftMargin;
            // With the defaults the box spans 80 to 160, so the unit label goes to 164, as in the
            // designer.
            labelUnit.Left = textBoxEdit.Right + 4;
        }

        private void InitializeComponent()
        {
            this.labelTitle = new System.Windows.Forms.Label();
            this.textBoxEdit = new System.Windows.Forms.TextBox();
            this.labelUnit = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Location = new System.Drawing.Point(0, 4);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "Title";
            // 
            // textBoxEdit
            // 
            this.textBoxEdit.Location = new System.Drawing.Point(80, 0);
            this.textBoxEdit.Name = "textBoxEdit";
            this.textBoxEdit.Size = new System.Drawing.Size(80, 21);
            this.textBoxEdit.TabIndex = 1;
            // 
            // labelUnit
            // 
            this.labelUnit.AutoSize = true;
            this.labelUnit.Location = new System.Drawing.Point(164, 4);
            this.labelUnit.Name = "labelUnit";
            this.labelUnit.TabIndex = 2;
            this.labelUnit.Text = "mm";
            // 
            // JLabelTextBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelUnit);
            this.Controls.Add(this.textBoxEdit);
            this.Controls.Add(this.labelTitle);
            this.Name = "JLabelTextBox";
            this.Size = new System.Drawing.Size(240, 24);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.TextBox textBoxEdit;
        private System.Windows.Forms.Label labelUnit;
    }
}
