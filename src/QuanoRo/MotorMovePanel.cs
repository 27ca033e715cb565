/*
 * A jog panel for two motor axes. Arrow buttons or arrow keys move X or Y by the step in the step
 * box, the Home buttons run homing, and the Go Home buttons drive axes to coordinate 0. Motors
 * come either from a manager assigned through Mgr, with UseXY2 choosing the X2/Y2 IDs over X/Y, or
 * from MotorX and MotorY assigned directly, in which case a manager is built once both are
 * present. The jog handlers and the combined Go Home handler use the manager's GotoXY when it
 * reports that XY can move together and DisMoveTogether is off; otherwise they call GoPos on the
 * single motor. Coordinate-changed callbacks from the motors refresh the two read-only text boxes,
 * marshalled onto the UI thread, and UpdateMotor must run again after homing because the jog
 * buttons depend on AlreadyGoHome.
 */
using System;
using System.Windows.Forms;

namespace QuanoRo
{
    public partial class MotorMovePanel : UserControl
    {
        /// <summary>
        /// Once this is non-null, the MotorX and MotorY getters look motors up by ID, and their
        /// setters ignore any assignment.
        /// </summary>
        JMotorMgr   m_motorMgr = null;
        
        /// <summary>
        /// Directly assigned motors. They are returned by the getters only while m_motorMgr is
        /// null.
        /// </summary>
        JMotor      m_motorX = null;
        JMotor      m_motorY = null;

        /// <summary>
        /// When true, the X2/Y2 motor IDs are used instead of X/Y, both in the Mgr setter and in
        /// the MotorX/MotorY getters.
        /// </summary>
        bool m_bUseXY2 = false;

        /// <summary>
        /// Static, so every panel instance shares one step value. GetCurStep writes it, and Load
        /// puts it back into the step box, so the last step survives when a panel is reopened.
        /// </summary>
        static double m_dLastStep = 1; 

        bool  m_bDisMoveTogether = false;  //XY轴不可以一起运动

        /// <summary>
        /// Set this before Mgr, because the Mgr setter reads it at assignment time to decide which
        /// motors to subscribe to.
        /// </summary>
        public bool UseXY2
        {
            get
            {
                return m_bUseXY2;
            }
            set
            {
                m_bUseXY2 = value;
            }
        }

        /// <summary>
        /// The setter detaches CoorChange from the current pair, swaps the manager, and attaches
        /// CoorChange to the new pair, so assigning repeatedly does not stack handlers. Assigning
        /// null only detaches: the controls are not refreshed. Dispose assigns null here, which
        /// releases the subscriptions.
        /// </summary>
        public JMotorMgr Mgr
        {
            get
            {
                return m_motorMgr;
            }
            set
            {
                // MotorX and MotorY still resolve through the old m_motorMgr here, because the
                // field is replaced only after this loop.
                foreach (JMotor motor in new JMotor[] { MotorX, MotorY })
                {
                    if (motor != null) motor.m_DelegateCoorChanged -= CoorChange;
                }
                m_motorMgr = value;
                if (m_motorMgr != null)
                {
                    if (m_bUseXY2)
                    {
                        JMotor motorX = m_motorMgr.GetMotorByID(JMotor.MOTOR_ID_X2);
                        JMotor motorY = m_motorMgr.GetMotorByID(JMotor.MOTOR_ID_Y2);

                        if(motorX != null)
                        {
                            motorX.m_DelegateCoorChanged += new OnDelegateMotorCoorChanged(CoorChange);
                        }

                        if (motorY != null)
                        {
                            motorY.m_DelegateCoorChanged += new OnDelegateMotorCoorChanged(CoorChange);
                        }
                    }
                    else
                    {
                        JMotor motorX = m_motorMgr.GetMotorByID(JMotor.MOTOR_ID_X);
                        JMotor motorY = m_motorMgr.GetMotorByID(JMotor.MOTOR_ID_Y);

                        if (motorX != null)
                        {
                            motorX.m_DelegateCoorChanged += new OnDelegateMotorCoorChanged(CoorChange);
                        }

                        if (motorY != null)
                        {
                            motorY.m_DelegateCoorChanged += new OnDelegateMotorCoorChanged(CoorChange);
                        }
                    }
                  
                    // Refreshes button visibility, enabled state and coordinates for the newly
                    // attached motors.
                    UpdateMotor();
                }
            }
        }

        /// <summary>
        /// Subscribed to the motors' coordinate-changed delegate, so it can be called on a non-UI
        /// thread. UpdateCoorX and UpdateCoorY marshal themselves onto the UI thread.
        /// </summary>
        public void CoorChange()
        {
            UpdateCoorX();
            UpdateCoorY();
        }

        public JMotor MotorX
        {
            get
            {
                if (m_motorMgr == null)
                {
                    return m_motorX;                    
                }

                if (m_bUseXY2)
                {
                    return m_motorMgr.GetMotorByID(JMotor.MOTOR_ID_X2);
                }

                return m_motorMgr.GetMotorByID(JMotor.MOTOR_ID_X);
            }
            // The setter only has an effect while no manager exists. When the second motor is
            // assigned, a manager is created with both motors. For example, setting MotorX while Y
            // is null only stores X; setting MotorY afterwards creates the manager, after which
            // the getter resolves by ID and any further assignments are ignored.
            set
            {
                if(m_motorMgr == null)
                {
                    if (m_motorX != null) m_motorX.m_DelegateCoorChanged -= CoorChange;
                    m_motorX = value;
                    
                    if(m_motorX != null)
                    {
                        m_motorX.m_DelegateCoorChanged += new OnDelegateMotorCoorChanged(CoorChange);
                    }

                    // Builds the manager as soon as both axes are known, so that the combined-move
                    // and homing code paths become available.
                    if (m_motorY != null)
                    {
                        m_motorMgr = new JMotorMgr();
                        m_motorMgr.AddMotor(m_motorX);
                        m_motorMgr.AddMotor(m_motorY);
                    }
                }                
            }
        }

        public JMotor MotorY
        {
            get
            {
                if (m_motorMgr == null)
                {
                    return m_motorY;
                }

                if (m_bUseXY2)
                {
                    return m_motorMgr.GetMotorByID(JMotor.MOTOR_ID_Y2);
                }

                return m_motorMgr.GetMotorByID(JMotor.MOTOR_ID_Y);
            }
            // Mirrors the MotorX setter: a manager is created as soon as X is also present.
            set
            {
                if (m_motorMgr == null)
                {
                    if (m_motorY != null) m_motorY.m_DelegateCoorChanged -= CoorChange;
                    m_motorY = value;

                    if (m_motorY != null)
                    {
                        m_motorY.m_DelegateCoorChanged += new OnDelegateMotorCoorChanged(CoorChange);
                    }

                    if (m_motorX != null)
                    {
                        m_motorMgr = new JMotorMgr();
                        m_motorMgr.AddMotor(m_motorX);
                        m_motorMgr.AddMotor(m_motorY);
                    }
                }
            }
        }

        public bool    DisMoveTogether
        {
            get
            {
                return m_bDisMoveTogether;
            }
            set
            {
                m_bDisMoveTogether = value;
            }
        }

        /// <summary>
        /// For each axis that exists, shows its controls. When homing is enabled for that axis, the
        /// jog buttons stay disabled until AlreadyGoHome is true. If the axes can move together,
        /// the per-axis home and go-home buttons are replaced by the combined Home XY and Go Home
        /// buttons. The call ends by refreshing both coordinate boxes.
        /// </summary>
        public void UpdateMotor()
        {
            if(MotorX != null)
            {
                buttonHomeX.Visible = MotorX.EnableHome;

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

                buttonXDN.Visible = true;
                buttonXUP.Visible = true;
                label1.Visible    = true;
                textBox1.Visible  = true;
                buttonMoveToHomeX.Visible   = true;
            }
            else
            {
                buttonHomeX.Visible=false;
                buttonXDN.Visible  = false;
                buttonXUP.Visible  = false;
                label1.Visible     = false;
                textBox1.Visible   = false;
                buttonMoveToHomeX.Visible    = false;
            }

            if (MotorY != null)
            {
                buttonHomeY.Visible = MotorY.EnableHome;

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

                buttonYDN.Visible = true;
                buttonYUP.Visible = true;
                label2.Visible    = true;
                textBox2.Visible  = true;

                buttonMoveToHomeY.Visible = true;
            }
            else
            {
                buttonHomeY.Visible=false;
                buttonYDN.Visible  = false;
                buttonYUP.Visible  = false;
                label2.Visible     = false;
                textBox2.Visible   = false;

                buttonMoveToHomeY.Visible = false;
            }

            if(m_motorMgr != null &&m_motorMgr.IsMotorXYCanMoveTogether() && (!DisMoveTogether))
            {
                buttonHomeXY.Visible     = true;

                buttonHomeX.Visible      = false;
                buttonHomeY.Visible      = false;

                buttonMoveToHomeX.Visible = false;
                buttonMoveToHomeY.Visible = false;

                buttonMoveToHome.Visible = true;

                // The Enabled state of Go Home is changed only when both axes support homing;
                // otherwise it keeps whatever value it had before.
                if(MotorX.EnableHome && MotorY.EnableHome)
                {
                    if (MotorX.AlreadyGoHome && MotorY.AlreadyGoHome)
                    {
                        buttonMoveToHome.Enabled = true;                        
                    }
                    else
                    {
                        buttonMoveToHome.Enabled = false;                        
                    }
                }
            }
            else
            {
                buttonHomeXY.Visible     = false;

                buttonMoveToHome.Visible = false;
            }

            UpdateCoorX();
            UpdateCoorY();
        }

        public MotorMovePanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Localizes the button texts and picks the step unit: degrees if either axis is a rotary
        /// axis, otherwise the length unit string. It then restores the shared step and refreshes
        /// the controls.
        /// </summary>
        private void MotorMovePanel_Load(object sender, EventArgs e)
        {
            cqLabelTextBox1.TitleText = LorroviaTool.JLangFile.Str("MOVESTEP", "Move Step");

            buttonHomeXY.Text = LorroviaTool.JLangFile.Str("HOME", "Home")  + " XY";
            buttonHomeX.Text = LorroviaTool.JLangFile.Str("HOME", "Home")  + " X";
            buttonHomeY.Text = LorroviaTool.JLangFile.Str("HOME", "Home")  + " Y";

            buttonMoveToHome.Text = LorroviaTool.JLangFile.Str("MOVETOHOME", "Go home");

            this.buttonMoveToHomeX.Text = LorroviaTool.JLangFile.Str("MOVETOHOME", "Go home") + " X";
            this.buttonMoveToHomeY.Text = LorroviaTool.JLangFile.Str("MOVETOHOME", "Go home") + " Y";

            bool bAngle = false;
            if (MotorX != null)
            {
                if (MotorX.RotateAxis)
                {
                    bAngle = true;
                }
            }

            if (MotorY != null)
            {
                if (MotorY.RotateAxis)
                {
                    bAngle = true;
                }
            }

            if (bAngle)
            {
                cqLabelTextBox1.UnitText = LorroviaTool.JLangFile.Str("DEG", "Degree");
            }
            else
            {
                cqLabelTextBox1.UnitText = LorroviaTool.JUnitStr.StrUnitLen;
            }

            // Restores the step last read by GetCurStep in any panel instance.
            cqLabelTextBox1.SetValue(m_dLastStep);

            UpdateMotor();
        }


        /// <summary>
        /// Creates the manager lazily when both directly assigned motors exist. Returns false when
        /// there is no manager; otherwise it returns GotoXY's result.
        /// </summary>
        public bool  GoPos(double x,double y)
        {
            if(m_motorMgr == null)
            {
                if(m_motorX != null && m_motorY != null)
                {
                    m_motorMgr = new JMotorMgr();
                    m_motorMgr.AddMotor(m_motorX);
                    m_motorMgr.AddMotor(m_motorY);
                }                
            }

            if (m_motorMgr != null)
            {
                return m_motorMgr.GotoXY(x, y, true);
            }

            return false;
        }

        /// <summary>
        /// Reads the step box and also stores the value in the static field, so the next Load of
        /// any panel shows this step.
        /// </summary>
        private double GetCurStep()
        {
            return m_dLastStep = cqLabelTextBox1.ValueDouble;
        }
       

        private    delegate void SetTextCallback();

        /// <summary>
        /// When called off the UI thread, for example from a motor callback, it re-invokes itself
        /// through Invoke. Invoke is synchronous, so the calling thread waits until the text box
        /// has been updated.
        /// </summary>
        private void UpdateCoorX()
        {
            if (this.InvokeRequired)
            {
                SetTextCallback d = new SetTextCallback(UpdateCoorX);
                this.Invoke(d, null);
            }
            else
            {
                if(MotorX != null)
                {
                    textBox1.Text = LorroviaTool.JUnitStr.Str(MotorX.Coor);
                }                
            }
        }

        private void UpdateCoorY()
        {
            if (this.InvokeRequired)
            {
                SetTextCallback d = new SetTextCallback(UpdateCoorY);
                this.Invoke(d, null);
            }
            else
            {
                if (MotorY != null)
                {
                    textBox2.Text = LorroviaTool.JUnitStr.Str(MotorY.Coor);
                }
            }
        }


        /// <summary>
        /// Has no Invoke marshalling, so it must run on the UI thread, and m_motorMgr must be
        /// non-null. Each caller checks m_motorMgr before reaching this. It only writes the boxes
        /// in combined mode.
        /// </summary>
        private void UpdateCoorXY()
        {           
            if (m_motorMgr.IsMotorXYCanMoveTogether() && (!DisMoveTogether))
            {
                textBox1.Text = LorroviaTool.JUnitStr.Str(MotorX.Coor);
                textBox2.Text = LorroviaTool.JUnitStr.Str(MotorY.Coor);
            }
        }

        /// <summary>
        /// Chooses the largest preset that is strictly smaller than the current step. For example,
        /// 7 becomes 5 and 1 becomes 0.5. At 0.001 or below, nothing is smaller, so the last
        /// iteration clamps the step to 0.001.
        /// </summary>
        public void buttonPageDown()
        {
            double dStep = GetCurStep();

            double[] dSteps = { 100, 50,10, 5, 1, 0.5, 0.1, 0.05, 0.01, 0.005,0.001 };

            for (int i = 0; i < dSteps.Length; i++)
            {
                if (dStep > dSteps[i])
                {
                    dStep = dSteps[i];
                    break;
                }
                else
                {
                    if (i == (dSteps.Length - 1))
                    {
                        dStep = dSteps[dSteps.Length - 1];
                    }
                }
            }

           cqLabelTextBox1.EditText = dStep.ToString();
        }

        /// <summary>
        /// Scans from the smallest preset upward and chooses the first one strictly larger than the
        /// current step. For example, 0.3 becomes 0.5 and 1 becomes 5. At 100 or more, the loop
        /// reaches index 0 and clamps the step to 100.
        /// </summary>
        public void buttonPageUp()
        {
            double dStep = GetCurStep();

            double[] dSteps = { 100,50,10, 5, 1, 0.5, 0.1, 0.05, 0.01,0.005,0.001 };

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
        /// The Enabled check is needed because OnKeyDown calls this handler directly, so a disabled
        /// button would not otherwise block the key. In combined mode, X is kept at its current
        /// coordinate and Y moves at Y's maximum speed. In per-axis mode, the move is refused until
        /// an axis with homing enabled has been homed.
        /// </summary>
        public  void buttonYUP_Click(object sender, EventArgs e)
        {
            if(!buttonYUP.Enabled)
            {
                return;
            }

            if (m_motorMgr != null && m_motorMgr.IsMotorXYCanMoveTogether() && (!DisMoveTogether))
            {
                m_motorMgr.GotoXY(MotorX.Coor, (MotorY.Coor + GetCurStep()), MotorY.MaxSpeed, true);

                UpdateCoorXY();
            }
            else
            {
                if (MotorY != null)
                {
                    if (MotorY.EnableHome)
                    {
                        if (!MotorY.AlreadyGoHome)
                        {
                            return;
                        }
                    }

                    MotorY.GoPos(MotorY.Coor + GetCurStep(), MotorY.MaxSpeed, true);
                    UpdateCoorY();
                }
            }                      
        }


        /// <summary>
        /// Same as Y up, but the current step is subtracted from Y.
        /// </summary>
        public void buttonYDN_Click(object sender, EventArgs e)
        {
            if (!buttonYDN.Enabled)
            {
                return;
            }

            if (m_motorMgr != null && m_motorMgr.IsMotorXYCanMoveTogether() && (!DisMoveTogether))
            {
                m_motorMgr.GotoXY(MotorX.Coor, (MotorY.Coor - GetCurStep()), MotorY.MaxSpeed, true);

                UpdateCoorXY();
            }
            else
            {
                if (MotorY != null)
                {                    
                    if (MotorY.EnableHome)
                    {
                        if (!MotorY.AlreadyGoHome)
                        {
                            return;
                        }
                    }

                    MotorY.GoPos(MotorY.Coor - GetCurStep(), MotorY.MaxSpeed, true);
                    UpdateCoorY();
                }
            }                       
        }

        /// <summary>
        /// Same pattern as the Y handlers, moving X by minus the current step at X's maximum speed
        /// while Y keeps its coordinate.
        /// </summary>
        public void buttonXDN_Click(object sender, EventArgs e)
        {
            if (!buttonXDN.Enabled)
            {
                return;
            }

            if (m_motorMgr != null && m_motorMgr.IsMotorXYCanMoveTogether() && (!DisMoveTogether))
            {
                m_motorMgr.GotoXY((MotorX.Coor - GetCurStep()), MotorY.Coor, MotorX.MaxSpeed, true);

                UpdateCoorXY();
            }
            else
            {
                if (MotorX != null)
                {                  
                    if (MotorX.EnableHome)
                    {
                        if (!MotorX.AlreadyGoHome)
                        {
                            return;
                        }
                    }

                    MotorX.GoPos(MotorX.Coor - GetCurStep(), MotorX.MaxSpeed, true);
                    UpdateCoorX();
                }
            }          
        }

        /// <summary>
        /// Moves X by plus the current step. The Right arrow key also reaches this handler through
        /// OnKeyDown.
        /// </summary>
        public void buttonXUP_Click(object sender, EventArgs e)
        {
            if (!buttonXUP.Enabled)
            {
                return;
            }

            if (m_motorMgr != null && m_motorMgr.IsMotorXYCanMoveTogether() && (!DisMoveTogether))
            {
                m_motorMgr.GotoXY((MotorX.Coor + GetCurStep()), MotorY.Coor, MotorX.MaxSpeed, true);

                UpdateCoorXY();
            }
            else
            {
                if (MotorX != null)
                {                   
                    if (MotorX.EnableHome)
                    {
                        if (!MotorX.AlreadyGoHome)
                        {
                            return;
                        }
                    }

                    MotorX.GoPos(MotorX.Coor + GetCurStep(), MotorX.MaxSpeed, true);
                    UpdateCoorX();
                }
            }
        }

        /// <summary>
        /// Homes only when homing is enabled, then calls UpdateMotor so the X jog buttons become
        /// enabled once AlreadyGoHome is set.
        /// </summary>
        private void buttonHomeX_Click(object sender, EventArgs e)
        {
            if(MotorX != null)
            {
                if (MotorX.EnableHome)
                {
                    MotorX.GoHome(true, true);
                    UpdateMotor();
                }

                UpdateCoorX();
            }
        }

        private void buttonHomeY_Click(object sender, EventArgs e)
        {
            if (MotorY != null)
            {
                if (MotorY.EnableHome)
                {
                    MotorY.GoHome(true, true);
                    UpdateMotor();
                }

                UpdateCoorY();
            }
        }

        /// <summary>
        /// Does nothing unless a manager exists and combined moves are allowed. UpdateMotor
        /// afterwards re-enables the jog buttons and Go Home once both axes report that they have
        /// been homed.
        /// </summary>
        private void buttonHomeXY_Click(object sender, EventArgs e)
        {
            if(m_motorMgr == null)
            {
                return;
            }
            
            if(m_motorMgr.IsMotorXYCanMoveTogether() && (!DisMoveTogether))
            {
                m_motorMgr.GoHomeXY(true, true);
                UpdateCoorXY();
                UpdateMotor();
            }
        }

        /// <summary>
        /// In combined mode, moves both axes to (0, 0) at X's maximum speed. Otherwise it moves X
        /// first and then Y. If X requires homing and has not been homed, the early return also
        /// skips Y.
        /// </summary>
        private void buttonMoveToHome_Click(object sender, EventArgs e)
        {
            if (m_motorMgr == null)
            {
                return;
            }
            
            if (m_motorMgr.IsMotorXYCanMoveTogether() && (!DisMoveTogether))
            {
                m_motorMgr.GotoXY(0,0, MotorX.MaxSpeed, true);

                UpdateCoorXY();
            }
            else
            {
                if(MotorX != null)
                {
                    if (MotorX.EnableHome)
                    {
                        if (!MotorX.AlreadyGoHome)
                        {
                            return;
                        }
                    }

                    MotorX.GoPos(0, MotorX.MaxSpeed, true);
                    UpdateCoorX();
                }

                if (MotorY != null)
                {
                    if (MotorY.EnableHome)
                    {
                        if (!MotorY.AlreadyGoHome)
                        {
                            return;
                        }
                    }

                    MotorY.GoPos(0, MotorY.MaxSpeed, true);
                    UpdateCoorY();
                }
            }      
        }

        /// <summary>
        /// Does not check combined mode. UpdateMotor shows this button only when per-axis mode
        /// applies.
        /// </summary>
        private void buttonMoveToHomeX_Click(object sender, EventArgs e)
        {
           
            if (MotorX != null)
            {
                if (MotorX.EnableHome)
                {
                    if (!MotorX.AlreadyGoHome)
                    {
                        return;
                    }
                }

                MotorX.GoPos(0, MotorX.MaxSpeed, true);
                UpdateCoorX();
            }            
        }

        private void buttonMoveToHomeY_Click(object sender, EventArgs e)
        {
            
            if (MotorY != null)
            {
                if (MotorY.EnableHome)
                {
                    if (!MotorY.AlreadyGoHome)
                    {
                        return;
                    }
                }

                MotorY.GoPos(0, MotorY.MaxSpeed, true);
                UpdateCoorY();
            }
        }

        /// <summary>
        /// Maps the arrow keys to the jog handlers, and Keys.Next and Keys.Prior (Page Down and
        /// Page Up) to the step presets. Returns true when the key was handled so the host can
        /// treat it as consumed. Null sender and event arguments are passed because the handlers
        /// never read them.
        /// </summary>
        public bool OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left)
            {
                buttonXDN_Click(null, null);
                return true;
            }
            if (e.KeyCode == Keys.Right)
            {
                buttonXUP_Click(null, null);
                return true;
            }
            if (e.KeyCode == Keys.Up)
            {
                buttonYUP_Click(null, null);
                return true;
            }
            if (e.KeyCode == Keys.Down)
            {
                buttonYDN_Click(null, null);
                return true;
            }

            if(e.KeyCode == Keys.Next)
            {
                buttonPageDown();
                return true;
            }
            if(e.KeyCode == Keys.Prior)
            {
                buttonPageUp();
                return true;
            }
          
            return false;
        }
    }
}
