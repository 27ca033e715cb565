/*
 * Shows and jogs one JMotor axis. Setting Motor refreshes the captions, the buttons and the
 * coordinate box, and subscribes CoorChange, so every later Coor write on that motor updates the
 * box from whatever thread makes it. Jog clicks move Coor by the step box value at MaxSpeed. Home
 * and the parameter dialog also act on the motor and then refresh. With homing enabled, jogging
 * stays locked until the motor reports AlreadyGoHome.
 */
using System;
using System.Windows.Forms;
using QuanoRo.Motor;
using LorroviaTool;

namespace QuanoRo 
{
    public partial class MotorRotatePanel : UserControl
    {
        private JMotor m_motor;
        public JMotor Motor
        {
            get { return m_motor; }
            // Leaves the old motor, then refreshes before subscribing, so the new motor is shown at once.
            set { if (m_motor != null) { m_motor.m_DelegateCoorChanged -= CoorChange; } m_motor = value; UpdateMotor(); UpdateCoor(); if (m_motor != null) { m_motor.m_DelegateCoorChanged += CoorChange; } }
        }

        public void HideParamButton()
        {
            buttonSet.Hide();
        }

        public MotorRotatePanel()
        {
            InitializeComponent();
        }

        private void MotorRotatePanel_Load(object sender, EventArgs e)
        {
            buttonSet.Text = JLangFile.Str("PARAM", "Param");
            buttonHome.Text = JLangFile.Str("HOME", "Home");
            label3.Text = JLangFile.Str("DEG", "Deg");
            label4.Text = JLangFile.Str("DEG", "Deg");
            // Starts the step at 10. When a motor is set, UpdateMotor then rewrites label3 and
            // label4 according to RotateAxis, overriding the two lines above.
            numericUpDown1.Value = new decimal(10);
            UpdateMotor();
        }

        public void UpdateMotor()
        {
            if (m_motor != null)
            {
                if (m_motor.EnableHome)
                    buttonHome.Visible = true;
                else
                    buttonHome.Visible = false;

                // With homing enabled, the jog buttons are enabled only once AlreadyGoHome is
                // true.
                if (m_motor.EnableHome)
                {
                    buttonCW.Enabled = m_motor.AlreadyGoHome;
                    buttonCCW.Enabled = m_motor.AlreadyGoHome;
                }
                else
                {
                    buttonCW.Enabled = true;
                    buttonCCW.Enabled = true;
                }

                if (m_motor.RotateAxis == true)
                {
                    label3.Text = JLangFile.Str("DEG", "Deg");
                    label4.Text = JLangFile.Str("DEG", "Deg");
                    label1.Text = JLangFile.Str("CURRENTANGLE", "Current Angle");
                    label2.Text = JLangFile.Str("ANGLESTEP", "Angle Step");
                }
                else
                {
                    label3.Text = JLangFile.Str("MM", "mm");
                    label4.Text = JLangFile.Str("MM", "mm");
                    label1.Text = JLangFile.Str("CURRENTPOS", "Current Postion");
                    label2.Text = JLangFile.Str("MOVESTEP", "Move Step");
                }

                // CW moves toward a lower Coor, hence the minus caption. IDs other than X, Y, Z
                // and A keep the designer captions A- and A+.
                if (m_motor.ID == JMotor.MOTOR_ID_X)
                { buttonCW.Text = "X-"; buttonCCW.Text = "X+"; }
                if (m_motor.ID == JMotor.MOTOR_ID_Y)
                { buttonCW.Text = "Y-"; buttonCCW.Text = "Y+"; }
                if (m_motor.ID == JMotor.MOTOR_ID_Z)
                { buttonCW.Text = "Z-"; buttonCCW.Text = "Z+"; }
                if (m_motor.ID == JMotor.MOTOR_ID_A)
                { buttonCW.Text = "A-"; buttonCCW.Text = "A+"; }
            }
        }

        delegate void SetTextCallback();

        private void UpdateCoor()
        {
            // Coor notifications may arrive on a worker thread. Invoke reruns this method on the
            // UI thread and blocks until it is done, because controls may only be touched from the
            // thread that created them.
            if (this.InvokeRequired)
            {
                SetTextCallback d = new SetTextCallback(UpdateCoor);
                this.Invoke(d, new object[] { });
            }
            else
            {
                if (m_motor != null) textBox1.Text = JUnitStr.GetStr(m_motor.Coor, 3);
            }
        }
        private void buttonHome_Click(object sender, EventArgs e)
        {
            if (m_motor != null)
            {
                if (m_motor.EnableHome) m_motor.GoHome(true, true);
                UpdateMotor();
                UpdateCoor();
            }
        }

        private double GetCurStep()
        {
            double dStep = 0.001;
            try
            {
                // The box allows 0 to 100000 with three decimals. A 0 step targets the current
                // coordinate, and 0.001 is used if the conversion throws.
                dStep = decimal.ToDouble(numericUpDown1.Value);
            }
            catch { dStep = 0.001; }
            return dStep;
        }

        public void buttonCW_Click(object sender, EventArgs e)
        {
            if (m_motor != null)
            {
                // Repeats the lock that UpdateMotor puts on the button, because this public
                // handler can be called directly.
                if (m_motor.EnableHome == true && m_motor.AlreadyGoHome == false)
                { return; }
                // Example: Coor 25 and step 10 sends GoPos(15, MaxSpeed, true), passing true for
                // bWaitForStop before the box refreshes.
                m_motor.GoPos(m_motor.Coor - GetCurStep(), m_motor.MaxSpeed, true);
                UpdateCoor();
            }
            else
            {
                JLogFile.Log("buttonCW_Click m_motor==null");
            }
        }

        public void buttonCCW_Click(object sender, EventArgs e)
        {
            if (m_motor != null)
            {
                if (m_motor.EnableHome == true && m_motor.AlreadyGoHome == false)
                { return; }
                m_motor.GoPos(m_motor.Coor + GetCurStep(), m_motor.MaxSpeed, true);
                UpdateCoor();
            }
            else
            {
                JLogFile.Log("buttonCCW_Click m_motor==null");
            }
        }

        private void buttonSet_Click(object sender, EventArgs e)
        {
            FormSetMotorAParam dlg = new FormSetMotorAParam();
            dlg.Motor = m_motor;
            if (dlg.ShowDialog() == DialogResult.OK && m_motor != null)
            {
                // Pushes the dialog's edits to the axis, then refreshes the panel from the motor.
                m_motor.UpdateAxisParam();
                UpdateMotor();
                UpdateCoor();
            }
            dlg.Dispose();
        }
        public void CoorChange()
        {
            UpdateCoor();
        }
    }

}
