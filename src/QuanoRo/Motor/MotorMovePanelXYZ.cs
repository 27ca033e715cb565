/*
 * Jog panel for X, Y and Z motors. Arrow buttons move an axis by the step in cqLabelTextBox1, home
 * buttons run homing or drive to zero, and three read-only boxes show coordinates. Motors come
 * either from a JMotorMgr, looked up by ID on every access to MotorX/MotorY/MotorZ, or, when no
 * manager is set, from those properties' setters. Each motor's m_DelegateCoorChanged is hooked to
 * CoorChange, which refreshes the boxes and marshals to the UI thread when raised elsewhere. With
 * a manager, X and Y jogs go through GotoXY; Z and lone motors use GoPos.
 */
using LorroviaTool;
using System;
using System.Linq;
using System.Windows.Forms;

namespace QuanoRo.Motor
{
    public partial class MotorMovePanelXYZ : UserControl
    {
        private JMotorMgr m_motorMgr;
        private JMotor m_motorX;
        private JMotor m_motorY;
        private JMotor m_motorZ;
        /// <summary>
        /// Static, so the last step used in any panel is restored by the next panel's Load.
        /// </summary>
        static private double m_dLastStep = 1.0;

        public MotorMovePanelXYZ()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Detaches CoorChange from whichever motors are currently resolved before switching, so
        /// the old manager's motors stop updating this panel. This must happen before m_motorMgr
        /// changes, because the getters look motors up through it. Assigning null only detaches,
        /// which is what Dispose does.
        /// </summary>
        public JMotorMgr Mgr
        {
            set 
            {
                foreach (JMotor motor in new JMotor[] { MotorX, MotorY, MotorZ })
                {
                    if (motor != null) motor.m_DelegateCoorChanged -= CoorChange;
                }
                m_motorMgr = value;
                if (m_motorMgr != null)
                {
                    JMotor motorX = m_motorMgr.GetMotorByID(JMotor.MOTOR_ID_X);
                    JMotor motorY = m_motorMgr.GetMotorByID(JMotor.MOTOR_ID_Y);
                    JMotor motorZ = m_motorMgr.GetMotorByID(JMotor.MOTOR_ID_Z);
                    if (motorX != null)
                    {
                        motorX.m_DelegateCoorChanged += CoorChange;
                    }
                    if (motorY != null)
                    {
                        motorY.m_DelegateCoorChanged += CoorChange;
                    }
                    if (motorZ != null)
                    {
                        motorZ.m_DelegateCoorChanged += CoorChange;
                    }
                    UpdateMotor();
                }
            }
            get
            {
                return m_motorMgr;
            }
        }

        /// <summary>
        /// The setter is ignored while a manager is set, and the getter then returns the manager's
        /// X motor. Assigning replaces the event subscription, so the panel is hooked to one X
        /// motor at a time.
        /// </summary>
        public JMotor MotorX
        {
            set 
            {
                if (m_motorMgr == null)
                {
                    if (m_motorX != null) m_motorX.m_DelegateCoorChanged -= CoorChange;
                    m_motorX = value;
                    if (m_motorX != null)
                    {
                        m_motorX.m_DelegateCoorChanged += CoorChange;
                    }
                }
            }
            get
            {
                if (m_motorMgr == null)
                {
                    return m_motorX;
                }
                else
                {
                    return m_motorMgr.GetMotorByID(JMotor.MOTOR_ID_X);
                }
            }
        }

        /// <summary>
        /// Same rules as MotorX, for the Y axis.
        /// </summary>
        public JMotor MotorY
        {
            set
            {
                if (m_motorMgr == null)
                {
                    if (m_motorY != null) m_motorY.m_DelegateCoorChanged -= CoorChange;
                    m_motorY = value;
                    if (m_motorY != null)
                    {
                        m_motorY.m_DelegateCoorChanged += CoorChange;
                    }
                }
            }
            get
            {
                if (m_motorMgr == null)
                {
                    return m_motorY;
                }
                else
                {
                    return m_motorMgr.GetMotorByID(JMotor.MOTOR_ID_Y);
                }
            }
        }

        /// <summary>
        /// Same rules as MotorX, for the Z axis.
        /// </summary>
        public JMotor MotorZ
        {
            set
            {
                if (m_motorMgr == null)
                {
                    if (m_motorZ != null) m_motorZ.m_DelegateCoorChanged -= CoorChange;
                    m_motorZ = value;
                    if (m_motorZ != null)
                    {
                        m_motorZ.m_DelegateCoorChanged += CoorChange;
                    }
                }
            }
            get
            {
                if (m_motorMgr == null)
                {
                    return m_motorZ;
                }
                else
                {
                    return m_motorMgr.GetMotorByID(JMotor.MOTOR_ID_Z);
                }
            }
        }

        /// <summary>
        /// Handler for m_DelegateCoorChanged; refreshes all three boxes whichever motor raised it.
        /// </summary>
        public void CoorChange()
        {
            UpdateCoorX();
            UpdateCoorY();
            UpdateCoorZ();
        }

        /// <summary>
        /// Jog buttons of an axis with homing stay disabled until that axis has homed, and axes
        /// without homing get enabled buttons. A null motor leaves its buttons as they are. The XY
        /// home buttons show when X or Y supports homing; the Z home buttons follow Z alone.
        /// </summary>
        public void UpdateMotor()
        {
            if (MotorX != null)
            {
                if (MotorX.EnableHome)
                {
                    buttonXDN.Enabled = MotorX.AlreadyGoHome;
                    buttonXUP.Enabled = MotorX.AlreadyGoHome;
                }
                else
                {
                    buttonXDN.Enabled = true;
                    buttonXUP.Enabled = true;
                }
            }

            if (MotorY != null)
            {
                if (MotorY.EnableHome)
                {
                    buttonYDN.Enabled = MotorY.AlreadyGoHome;
                    buttonYUP.Enabled = MotorY.AlreadyGoHome;
                }
                else
                {
                    buttonYDN.Enabled = true;
                    buttonYUP.Enabled = true;
                }
            }

            if (MotorZ != null)
            {
                if (MotorZ.EnableHome)
                {
                    buttonZDN.Enabled = MotorZ.AlreadyGoHome;
                    buttonZUP.Enabled = MotorZ.AlreadyGoHome;
                    buttonHomeZ.Visible = true;
                    buttonMoveToHomeZ.Visible = true;
                }
                else
                {
                    buttonZDN.Enabled = true;
                    buttonZUP.Enabled = true;
                    buttonHomeZ.Visible = false;
                    buttonMoveToHomeZ.Visible = false;
                }
            }

            if ((MotorX != null && MotorX.EnableHome) || (MotorY != null && MotorY.EnableHome))
            {// has home function
                buttonHomeXY.Visible = true;
                buttonMoveToHomeXY.Visible = true;
            }
            else
            {
                buttonHomeXY.Visible = false;
                buttonMoveToHomeXY.Visible = false;
            }

            UpdateCoorX();
            UpdateCoorY();
            UpdateCoorZ();
        }

        /// <summary>
        /// Delegate used to re-enter the UpdateCoor methods on the UI thread.
        /// </summary>
        private delegate void SetTextCallback();
        /// <summary>
        /// Invoke runs this same method on the control's thread and blocks the caller until it
        /// finishes, so motor events raised from another thread can still update textBox1.
        /// </summary>
        private void UpdateCoorX()
        {
            if (this.InvokeRequired)
            {
                SetTextCallback d = new SetTextCallback(UpdateCoorX);
                this.Invoke(d, new object[] { });
            }
            else
            {
                if (MotorX != null)
                {
                    textBox1.Text = JUnitStr.Str(MotorX.Coor);
                }
            }
        }

        private void UpdateCoorY()
        {
            if (this.InvokeRequired)
            {
                SetTextCallback d = new SetTextCallback(UpdateCoorY);
                this.Invoke(d, new object[] { });
            }
            else
            {
                if (MotorY != null)
                {
                    textBox2.Text = JUnitStr.Str(MotorY.Coor);
                }
            }
        }

        private void UpdateCoorZ()
        {
            if (this.InvokeRequired)
            {
                SetTextCallback d = new SetTextCallback(UpdateCoorZ);
                this.Invoke(d, new object[] { });
            }
            else
            {
                if (MotorZ != null)
                {
                    textBox3.Text = JUnitStr.Str(MotorZ.Coor);
                }
            }
        }

        /// <summary>
        /// Writes both boxes only when the manager reports that X and Y can move together;
        /// otherwise the boxes depend on CoorChange. It has no InvokeRequired check, so it is
        /// called only from click handlers, and it needs m_motorMgr and both motors to be non-null.
        /// </summary>
        private void UpdateCoorXY()
        {
            if (m_motorMgr.IsMotorXYCanMoveTogether())
            {
                textBox1.Text = JUnitStr.Str(MotorX.Coor);
                textBox2.Text = JUnitStr.Str(MotorY.Coor);
            }
        }

        /// <summary>
        /// Steps down to the largest preset below the current step: 1 becomes 0.5 and 0.3 becomes
        /// 0.1. At or below 0.001 the step stays 0.001.
        /// </summary>
        public void buttonPageDown()
        {
            double dStep = GetCurStep();
            double[] dSteps = new double[] { 100, 50, 10, 5, 1, 0.5, 0.1, 0.05, 0.01, 0.005, 0.001 };

            for (int i = 0; i < dSteps.Length; ++i)
            {
                if (dStep > dSteps[i])
                {
                    dStep = dSteps[i];
                    break;
                }
                else
                {
                    if (i == dSteps.Length - 1)
                    {
                        dStep = dSteps[dSteps.Length - 1];
                    }
                }
            }

            cqLabelTextBox1.EditText = dStep.ToString();
        }

        /// <summary>
        /// Steps up to the smallest preset above the current step: 1 becomes 5 and 0.3 becomes 0.5.
        /// At or above 100 the step stays 100.
        /// </summary>
        public void buttonPageUp()
        {
            double dStep = GetCurStep();
            double[] dSteps = new double[] { 100, 50, 10, 5, 1, 0.5, 0.1, 0.05, 0.01, 0.005, 0.001 };

            for (int i = dSteps.Length - 1; i >= 0; --i)
            {
                if (dStep < dSteps[i])
                {
                    dStep = dSteps[i];
                    break;
                }
                else
                {
                    if (i == 0)
                    {
                        dStep = dSteps[0];
                    }
                }
            }

            cqLabelTextBox1.EditText = dStep.ToString();
        }

        /// <summary>
        /// Reading the step also stores it in the static m_dLastStep, so every jog updates the
        /// value that later panels start with.
        /// </summary>
        double GetCurStep()
        {
            return m_dLastStep = cqLabelTextBox1.ValueDouble;
        }

        /// <summary>
        /// Localizes texts through JLangFile with English defaults, restores the shared step and
        /// sets button state from the current motors.
        /// </summary>
        private void MotorMovePanelXYZ_Load(object sender, EventArgs e)
        {
            cqLabelTextBox1.TitleText = JLangFile.Str("MOVESTEP", "Move Step");
            buttonHomeXY.Text = JLangFile.Str("HOME", "Home") + " XY";
            buttonHomeZ.Text = JLangFile.Str("HOME", "Home") + " Z";
            buttonMoveToHomeXY.Text = JLangFile.Str("MOVETOHOME", "Go home") + " XY";
            buttonMoveToHomeZ.Text = JLangFile.Str("MOVETOHOME", "Go home") + " Z";
            cqLabelTextBox1.UnitText = JUnitStr.StrUnitLen;
            cqLabelTextBox1.SetValue(m_dLastStep);
            UpdateMotor();
        }

        /// <summary>
        /// Homing changes AlreadyGoHome, so UpdateMotor follows to enable the XY jog buttons.
        /// </summary>
        private void buttonHomeXY_Click(object sender, EventArgs e)
        {
            if (m_motorMgr == null) return;
            m_motorMgr.GoHomeXY(true, true);
            UpdateCoorXY();
            UpdateMotor();
        }

        /// <summary>
        /// Without homing support only the Z box is refreshed.
        /// </summary>
        private void buttonHomeZ_Click(object sender, EventArgs e)
        {
            if (MotorZ != null)
            {
                if (MotorZ.EnableHome)
                {
                    MotorZ.GoHome(true, true);
                    UpdateMotor();
                }
                UpdateCoorZ();
            }
        }

        /// <summary>
        /// Drives X and Y to 0,0 at the lower of the two axes' maximum speeds, so neither axis is
        /// asked to exceed its own limit. The manager must supply both motors.
        /// </summary>
        private void buttonMoveToHomeXY_Click(object sender, EventArgs e)
        {
            if (m_motorMgr == null) return;
            m_motorMgr.GotoXY(0.0, 0.0, Math.Min(MotorX.MaxSpeed, MotorY.MaxSpeed), true);
            UpdateCoorXY();
        }

        /// <summary>
        /// Refuses to move while an axis with homing has not yet homed; an axis without homing
        /// moves to 0 at once.
        /// </summary>
        private void buttonMoveToHomeZ_Click(object sender, EventArgs e)
        {
            if (MotorZ != null)
            {
                if (MotorZ.EnableHome)
                {
                    if (!MotorZ.AlreadyGoHome) return;
                }
                MotorZ.GoPos(0.0, MotorZ.MaxSpeed, true);
                UpdateCoorZ();
            }
        }

        /// <summary>
        /// Public, and checks the button's Enabled itself so that calls from outside the button
        /// keep the homing lock. With a manager, X moves through GotoXY while Y's current
        /// coordinate is passed back unchanged; for example, X at 10 with step 1 targets 9.
        /// </summary>
        public void buttonXDN_Click(object sender, EventArgs e)
        {
            if (!buttonXDN.Enabled) return;
            if (m_motorMgr != null)
            {
                m_motorMgr.GotoXY(MotorX.Coor - GetCurStep(), MotorY.Coor, MotorX.MaxSpeed, true);
                UpdateCoorXY();
            }
            else if (MotorX != null)
            {
                MotorX.GoPos(MotorX.Coor - GetCurStep(), MotorX.MaxSpeed, true);
                UpdateCoorX();
            }
        }

        public void buttonXUP_Click(object sender, EventArgs e)
        {
            if (!buttonXUP.Enabled) return;
            if (m_motorMgr != null)
            {
                m_motorMgr.GotoXY(MotorX.Coor + GetCurStep(), MotorY.Coor, MotorX.MaxSpeed, true);
                UpdateCoorXY();
            }
            else if (MotorX != null)
            {
                MotorX.GoPos(MotorX.Coor + GetCurStep(), MotorX.MaxSpeed, true);
                UpdateCoorX();
            }
        }

        public void buttonYUP_Click(object sender, EventArgs e)
        {
            if (!buttonYUP.Enabled) return;
            if (m_motorMgr != null)
            {
                m_motorMgr.GotoXY(MotorX.Coor, MotorY.Coor + GetCurStep(), MotorY.MaxSpeed, true);
                UpdateCoorXY();
            }
            else if (MotorY != null)
            {
                MotorY.GoPos(MotorY.Coor + GetCurStep(), MotorY.MaxSpeed, true);
                UpdateCoorY();
            }
        }

        public void buttonYDN_Click(object sender, EventArgs e)
        {
            if (!buttonYDN.Enabled) return;
            if (m_motorMgr != null)
            {
                m_motorMgr.GotoXY(MotorX.Coor, MotorY.Coor - GetCurStep(), MotorY.MaxSpeed, true);
                UpdateCoorXY();
            }
            else if (MotorY != null)
            {
                MotorY.GoPos(MotorY.Coor - GetCurStep(), MotorY.MaxSpeed, true);
                UpdateCoorY();
            }
        }

        /// <summary>
        /// No manager branch is needed, because MotorZ already resolves through the manager when
        /// one is set.
        /// </summary>
        public void buttonZUP_Click(object sender, EventArgs e)
        {
            if (!buttonZUP.Enabled) return;
            if (MotorZ != null)
            {
                MotorZ.GoPos(MotorZ.Coor + GetCurStep(), MotorZ.MaxSpeed, true);
                UpdateCoorZ();
            }
        }

        public void buttonZDN_Click(object sender, EventArgs e)
        {
            if (!buttonZDN.Enabled) return;
            if (MotorZ != null)
            {
                MotorZ.GoPos(MotorZ.Coor - GetCurStep(), MotorZ.MaxSpeed, true);
                UpdateCoorZ();
            }
        }

        /// <summary>
        /// Only blocks typing; buttonPageUp and buttonPageDown still change the step through
        /// EditText.
        /// </summary>
        public void DisableInputStep()
        {
            cqLabelTextBox1.Enabled = false;
        }
    }
}
