/*
 * Edits the settings of one JMotor that SaveMotorParam writes, except the calibration. Setting
 * Motor shows its values; UpdateGetParam writes the edits back, and a number that does not parse
 * leaves that setting as it was.
 */
using System.Windows.Forms;

namespace QuanoRo
{
    public partial class MotorParamEdit : UserControl
    {
        /// <summary>
        /// The motor being edited, held by reference so UpdateGetParam writes straight into that
        /// JMotor's properties. While it is null, both Update methods return at once and leave the
        /// controls and any motor untouched.
        /// </summary>
        private JMotor m_motor = null;
        /// <summary>
        /// Remembers only the last value given to HideMotorType so the getter can report it. The
        /// controls' visibility is set in that setter, not read from here.
        /// </summary>
        private bool m_bHideMotorType = false;

        /// <summary>
        /// InitializeComponent creates the controls, so it must run before any property or method
        /// here touches them.
        /// </summary>
        public MotorParamEdit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting a motor refreshes the controls at once through UpdateShowParam. Setting null
        /// leaves the controls showing the previous motor's values, because UpdateShowParam returns
        /// early.
        /// </summary>
        public JMotor Motor
        {
            get { return m_motor; }
            set { m_motor = value; UpdateShowParam(); }
        }

        /// <summary>
        /// Maps straight onto the caption of groupBox1; nothing is stored here.
        /// </summary>
        public string TitleText
        {
            get { return groupBox1.Text; }
            set { groupBox1.Text = value; }
        }

        /// <summary>
        /// This changes only visibility. UpdateGetParam still copies a valid combo selection into
        /// MotorType when the combo is hidden.
        /// </summary>
        public bool HideMotorType
        {
            get { return m_bHideMotorType; }
            set { m_bHideMotorType = value; comboBoxMotorType.Visible = !value; labelMotorType.Visible = !value; }
        }

        /// <summary>
        /// Numbers are shown with ToString in the current culture, which is the same culture the
        /// TryParse calls in UpdateGetParam use, so an unedited value reads back.
        /// </summary>
        public void UpdateShowParam()
        {
            if (m_motor == null)
                return;

            // A MotorType outside the combo's range, such as -1 or Items.Count, leaves the earlier
            // selection in place. For example, with 3 items and MotorType 5, a combo still on
            // index 1 makes a later UpdateGetParam set MotorType to 1.
            if (m_motor.MotorType >= 0 && m_motor.MotorType < comboBoxMotorType.Items.Count)
                comboBoxMotorType.SelectedIndex = m_motor.MotorType;
            checkBoxRotateAxis.Checked = m_motor.RotateAxis;
            checkBoxDirInvert.Checked = m_motor.DirInvert;
            checkBoxHaveEncoder.Checked = m_motor.HaveEncoder;
            textBoxUnitPerRound.Text = m_motor.UnitPerRound.ToString();
            textBoxPulsePerRound.Text = m_motor.PulsePerRound.ToString();
            textBoxMinSpeed.Text = m_motor.MinSpeed.ToString();
            textBoxMaxSpeed.Text = m_motor.MaxSpeed.ToString();
            textBoxAccelerate.Text = m_motor.Accelerate.ToString();
            textBoxDecelerate.Text = m_motor.Decelerate.ToString();
            checkBoxEnableHome.Checked = m_motor.EnableHome;
            checkBoxHomeDirNegative.Checked = m_motor.HomeDirNegative;
            textBoxHomeSpeed.Text = m_motor.HomeSpeed.ToString();
            textBoxHomeLeaveSpeed.Text = m_motor.HomeLeaveSpeed.ToString();
            textBoxHomeCoor.Text = m_motor.HomeCoor.ToString();
            checkBoxHomeLowValid.Checked = m_motor.HomeLowValid;
            checkBoxHomeUseLimitSignal.Checked = m_motor.HomeUseLimitSignal;
            checkBoxHomeHaveIndex.Checked = m_motor.HomeHaveIndex;
            checkBoxEnableCheckCoor.Checked = m_motor.EnableCheckCoor;
            textBoxMinCoor.Text = m_motor.MinCoor.ToString();
            textBoxMaxCoor.Text = m_motor.MaxCoor.ToString();
            checkBoxEnableLimit.Checked = m_motor.EnableLimit;
            checkBoxLimitLowValid.Checked = m_motor.LimitLowValid;
            textBoxMaxFollowError.Text = m_motor.MaxFollowError.ToString();
            textBoxReverseError.Text = m_motor.ReverseError.ToString();
        }

        /// <summary>
        /// Edits reach the motor only when this runs. Check boxes always overwrite their settings;
        /// text boxes overwrite only on a successful parse.
        /// </summary>
        public void UpdateGetParam()
        {
            if (m_motor == null)
                return;

            double d;
            int n;
            // SelectedIndex is -1 when nothing is selected, and that case keeps the current
            // MotorType.
            if (comboBoxMotorType.SelectedIndex >= 0) m_motor.MotorType = comboBoxMotorType.SelectedIndex;
            m_motor.RotateAxis = checkBoxRotateAxis.Checked;
            m_motor.DirInvert = checkBoxDirInvert.Checked;
            m_motor.HaveEncoder = checkBoxHaveEncoder.Checked;
            if (double.TryParse(textBoxUnitPerRound.Text, out d)) m_motor.UnitPerRound = d;
            if (double.TryParse(textBoxPulsePerRound.Text, out d)) m_motor.PulsePerRound = d;
            if (double.TryParse(textBoxMinSpeed.Text, out d)) m_motor.MinSpeed = d;
            if (double.TryParse(textBoxMaxSpeed.Text, out d)) m_motor.MaxSpeed = d;
            if (double.TryParse(textBoxAccelerate.Text, out d)) m_motor.Accelerate = d;
            if (double.TryParse(textBoxDecelerate.Text, out d)) m_motor.Decelerate = d;
            m_motor.EnableHome = checkBoxEnableHome.Checked;
            m_motor.HomeDirNegative = checkBoxHomeDirNegative.Checked;
            if (double.TryParse(textBoxHomeSpeed.Text, out d)) m_motor.HomeSpeed = d;
            if (double.TryParse(textBoxHomeLeaveSpeed.Text, out d)) m_motor.HomeLeaveSpeed = d;
            if (double.TryParse(textBoxHomeCoor.Text, out d)) m_motor.HomeCoor = d;
            m_motor.HomeLowValid = checkBoxHomeLowValid.Checked;
            m_motor.HomeUseLimitSignal = checkBoxHomeUseLimitSignal.Checked;
            m_motor.HomeHaveIndex = checkBoxHomeHaveIndex.Checked;
            m_motor.EnableCheckCoor = checkBoxEnableCheckCoor.Checked;
            if (double.TryParse(textBoxMinCoor.Text, out d)) m_motor.MinCoor = d;
            if (double.TryParse(textBoxMaxCoor.Text, out d)) m_motor.MaxCoor = d;
            m_motor.EnableLimit = checkBoxEnableLimit.Checked;
            m_motor.LimitLowValid = checkBoxLimitLowValid.Checked;
            // This is the only setting parsed as an integer, so an entry like "2.5" fails here and
            // the old MaxFollowError stays, while the other numeric settings accept decimals.
            if (int.TryParse(textBoxMaxFollowError.Text, out n)) m_motor.MaxFollowError = n;
            if (double.TryParse(textBoxReverseError.Text, out d)) m_motor.ReverseError = d;
        }
    }
}
