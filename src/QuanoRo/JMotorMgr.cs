/*
 * Keeps a list of motors for a positioning stage, finds them by ID or index, and saves or loads
 * shared probe settings plus each motor's own parameters in an INI file. It also drives the X and
 * Y axes together. A two-axis move runs from GotoXY, which picks the speed, to the four-argument
 * GotoXY, which checks probe safety and soft limits, applies optional linear calibration, converts
 * length to pulses and handles direction inversion. It ends in GotoXYWithPulseCoor, which sends
 * one combined pulse move to the board reached through the static QMotorMpc08.Mpc08 and can poll
 * until both axes stop.
 */
using System;
using System.Collections;


namespace QuanoRo
{ 
    public class JMotorMgr : IDisposable
    {
        /// <summary>
        /// Holds JMotor objects only; every lookup casts each entry back to JMotor, and AddMotor is
        /// the only place this class appends to it.
        /// </summary>
        private ArrayList   m_arraymotors = new ArrayList();

        private String      m_strSolName = "";
        private bool        m_bAutoGoHome = false;
        private bool        m_bIsMoving = false;
        /// <summary>
        /// Starts as true, so IsCanMoveTo lets moves through until a caller sets ProberIsSafe to
        /// false.
        /// </summary>
        private bool        m_bProberIsSafe = true;
        private bool        m_bEnFeedBackXY = false;
        /// <summary>
        /// The four probe-pin coordinates are only stored, saved and loaded here; no movement in
        /// this class reads them.
        /// </summary>
        private double      m_dProberPinPosX1 = 0;
        private double      m_dProberPinPosY1 = 0;
        private double      m_dProberPinPosX2 = 0;
        private double      m_dProberPinPosY2 = 0;
        public bool EnFeedBackXY
        {
            set
            {
                m_bEnFeedBackXY = value;
            }
            get
            {
                return m_bEnFeedBackXY;
            }
        }

        public bool ProberIsSafe
        {
            set
            {
                this.m_bProberIsSafe = value;
            }
            get
            {
                return this.m_bProberIsSafe;
            }
        }

        public double ProberPinPosX1
        {
            set
            {
                this.m_dProberPinPosX1 = value;
            }
            get
            {
                return this.m_dProberPinPosX1;
            }
        }

        public double ProberPinPosY1
        {
            set
            {
                this.m_dProberPinPosY1 = value;
            }
            get
            {
                return this.m_dProberPinPosY1;
            }
        }

        public double ProberPinPosX2
        {
            set
            {
                this.m_dProberPinPosX2 = value;
            }
            get
            {
                return this.m_dProberPinPosX2;
            }
        }

        public double ProberPinPosY2
        {
            set
            {
                this.m_dProberPinPosY2 = value;
            }
            get
            {
                return this.m_dProberPinPosY2;
            }
        }

        

        /// <summary>
        /// Defaults of 50 and 25 stay in effect unless LaodAllMotorParam finds non-empty values; no
        /// move check in this class reads them.
        /// </summary>
        private double      m_dMinSafeDistX=50;     //探针和卡盘上探针的最小距离
        private double      m_dMinSafeDistY=25;     //探针和卡盘上探针的最小距离

        public JMotorMgr()
        {
 
        }

        public string SolName
        {
            get
            {
                return m_strSolName;
            }
            set
            {
                m_strSolName = value;
            }
        }

        public bool AutoGoHome
        {
            set
            {
                m_bAutoGoHome = value;
            }
            get
            {
                return m_bAutoGoHome;
            }
        }

        /// <summary>
        /// Returns the shared static board object, so every manager instance drives the same
        /// hardware.
        /// </summary>
        public Mpc08Interface.Mpc08Board Mpc08
        {
            get
            {
                return QMotorMpc08.Mpc08;
            }
        }

        /// <summary>
        /// Returns 0 when no X motor is registered, which cannot be told apart from an axis at 0.
        /// After a successful GotoXY, Coor holds the requested coordinate from before calibration.
        /// </summary>
        public double X
        {
            get
            {
                JMotor motor = GetMotorByID(JMotor.MOTOR_ID_X);
                if (motor != null)
                    return motor.Coor;
                else
                    return 0;
            }
        }

        public double Y
        {
            get
            {
                JMotor motor = GetMotorByID(JMotor.MOTOR_ID_Y);
                if (motor != null)
                    return motor.Coor;
                else
                    return 0;
            }
        }

        public double Z
        {
            get
            {
                JMotor motor = GetMotorByID(JMotor.MOTOR_ID_Z);
                if (motor != null)
                    return motor.Coor;
                else
                    return 0;
            }
        }
        public double A
        {
            get
            {
                JMotor motor = GetMotorByID(JMotor.MOTOR_ID_A);
                if (motor != null)
                    return motor.Coor;
                else
                    return 0;
            }
        }

        public double MinSafeDistX
        {
            set { m_dMinSafeDistX = value; }
            get { return m_dMinSafeDistX; }
        }
        public double MinSafeDistY
        {
            set { m_dMinSafeDistY = value; }
            get { return m_dMinSafeDistY; }
        }

        public bool IsMoving
        {
            set
            {
                m_bIsMoving = value;
            }
            get
            {
                return m_bIsMoving;
            }
        }

        /// <summary>
        /// Stores only the name and the feedback flag; every other field keeps its default.
        /// </summary>
        public JMotorMgr(String solName, String strComName,bool bEnFeedBackXY)
        {
            m_strSolName = solName;
            m_bEnFeedBackXY = bEnFeedBackXY;
        }

        public virtual void Dispose()
        {
            
        }

        /// <summary>
        /// Sets the back-reference before adding. Duplicates are not checked, so if two motors
        /// share an ID, GetMotorByID returns the one added first.
        /// </summary>
        public void AddMotor(JMotor motor)
        {
            motor.motorMgr = this;
            m_arraymotors.Add(motor);
            
            LorroviaTool.JLogFile.Log("AddMotor Motor "+motor.NodeID.ToString()); 
        }

        public int GetMotorCount()
        {
            if (m_arraymotors == null)
                return 0;
            return m_arraymotors.Count;
        }

        /// <summary>
        /// An out-of-range index gives null rather than an exception; any other exception is shown
        /// in a message box and also gives null.
        /// </summary>
        public JMotor GetMotorByIndex(int index)
        {
            try
            {
                if (m_arraymotors == null)
                    return null;
                if (index < 0 || index >= m_arraymotors.Count)
                    return null;
                return (JMotor)m_arraymotors[index];
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
                return null;
            }
        }

        /// <summary>
        /// Linear scan in the order motors were added; returns null when no motor has the ID.
        /// </summary>
        public JMotor GetMotorByID(int id)
        {
            try
            {
                if (m_arraymotors == null)
                    return null;

                foreach (JMotor motor in m_arraymotors)
                {
                    if (motor.ID == id)
                        return motor;
                }

                return null;

            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
                return null;
            }
        }

        /// <summary>
        /// Values are written with current-culture ToString and read back with current-culture
        /// Double.Parse, so the file depends on the machine's number format. Always returns true.
        /// </summary>
        public bool SaveAllMotorParam(LorroviaTool.JIniFile ini)
        {
            ini.Set("MOTOR", "MinSafeDistX",MinSafeDistX.ToString());
            ini.Set("MOTOR", "MinSafeDistY",MinSafeDistY.ToString());

            ini.Set("MOTOR", "ProberPinPosX1", ProberPinPosX1.ToString());
            ini.Set("MOTOR", "ProberPinPosY1", ProberPinPosY1.ToString());
            ini.Set("MOTOR", "ProberPinPosX2", ProberPinPosX2.ToString());
            ini.Set("MOTOR", "ProberPinPosY2", ProberPinPosY2.ToString());

            for (int i = 0; i < GetMotorCount(); i++)
            {
                GetMotorByIndex(i).SaveMotorParam( ini);
            }
            return true;
        }

        /// <summary>
        /// A missing or empty key leaves the current value unchanged. Malformed text makes
        /// Double.Parse throw, and that is not caught here.
        /// </summary>
        public bool LaodAllMotorParam(LorroviaTool.JIniFile ini)
        {
            bool bRes = true;
            String valueStr = "";

            valueStr = ini.Get("MOTOR", "MinSafeDistX");
            if (valueStr != null && valueStr.Length > 0)
                MinSafeDistX = Double.Parse(valueStr);
            valueStr = ini.Get("MOTOR", "MinSafeDistY");
            if (valueStr != null && valueStr.Length > 0)
                MinSafeDistY = Double.Parse(valueStr);

            valueStr = ini.Get("MOTOR", "ProberPinPosX1");
            if (valueStr != null && valueStr.Length > 0)
                ProberPinPosX1 = Double.Parse(valueStr);

            valueStr = ini.Get("MOTOR", "ProberPinPosY1");
            if (valueStr != null && valueStr.Length > 0)
                ProberPinPosY1 = Double.Parse(valueStr);

            valueStr = ini.Get("MOTOR", "ProberPinPosX2");
            if (valueStr != null && valueStr.Length > 0)
                ProberPinPosX2 = Double.Parse(valueStr);

            valueStr = ini.Get("MOTOR", "ProberPinPosY2");
            if (valueStr != null && valueStr.Length > 0)
                ProberPinPosY2 = Double.Parse(valueStr);


            // A failing motor marks the result false, but loading continues for the remaining
            // motors.
            for (int i = 0; i < GetMotorCount(); i++)
            {
                if (!GetMotorByIndex(i).LaodMotorParam( ini))
                    bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// The base version always answers true; no XY move in this class asks it.
        /// </summary>
        public virtual bool IsMotorXYCanMoveTogether()
        {
            return true;
        }
        /// <summary>
        /// Homes X before Y, so Y is not homed when X fails. An axis with EnableHome off is skipped
        /// and counts as success. Returns false when either motor is missing.
        /// </summary>
        public virtual bool GoHomeXY(bool bWaitForStop, bool bCheckProber)
        {
            JMotor motorX = GetMotorByID(JMotor.MOTOR_ID_X);
            JMotor motorY = GetMotorByID(JMotor.MOTOR_ID_Y);

            if (motorX != null && motorY != null)
            {
                if (motorX.EnableHome)
                {
                    if (!motorX.GoHome(bWaitForStop, bCheckProber))
                        return false;
                }

                //主动回原点时，看该轴支持不支持，主动回原点
                if (motorY.EnableHome)
                {
                    if (!motorY.GoHome(bWaitForStop, bCheckProber))
                        return false;
                }
                return true;
            }
            return false;
        }

        //加探针保护

        //检测是否能移动，探针没抬起就返回false，不能移动
        public virtual bool IsCanMoveTo(JMotor motor,double dPos,bool bCheckProber=true)
        {
            // The base check ignores the motor and target position and looks only at the probe
            // flag. Passing bCheckProber false skips it. Otherwise a warning dialog is shown and
            // the move is refused.
            if (bCheckProber && !m_bProberIsSafe)
            {
                System.Windows.Forms.MessageBox.Show(LorroviaTool.JLangFile.Str("PROBERISNOTINSAFEPOS", "Prober is not in safe postion!"),
                                                      LorroviaTool.JLangFile.Str("ALARM", "Alarm"),
                                                      System.Windows.Forms.MessageBoxButtons.OK,
                                                      System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        public virtual bool GotoXY(double x, double y,bool bWaitForStop)
        {
            JMotor motorX = GetMotorByID(JMotor.MOTOR_ID_X);
            JMotor motorY = GetMotorByID(JMotor.MOTOR_ID_Y);

            if (motorX != null && motorY != null)
            {
                // Uses the slower axis limit, so both axes stay within their limits; for example,
                // X at 100 and Y at 80 give 80.
                double v = Math.Min(motorX.MaxSpeed, motorY.MaxSpeed);
                return GotoXY(x, y, v, bWaitForStop);
            }
            return false;
        }

        public virtual bool GotoXY(double x, double y, double dSpeed,bool bWaitForStop)
        {
            JMotor motorX = GetMotorByID(JMotor.MOTOR_ID_X);
            JMotor motorY = GetMotorByID(JMotor.MOTOR_ID_Y);

            // The probe check runs per axis before the null check, using the default bCheckProber
            // of true, so an unsafe probe refuses the move even when one axis is missing.
            if (motorX!=null && !IsCanMoveTo(motorX,x))
                return false;
            if (motorY != null && !IsCanMoveTo(motorY, y))
                return false;

            if (motorX != null && motorY != null)
            {
                //是否支持软件范围检查
                if (motorX.EnableCheckCoor)              
                {
                    // Limits are inclusive: with MinCoor 0 and MaxCoor 200, x = 200 passes and
                    // 200.1 is logged and refused before any motion starts.
                    if (x < motorX.MinCoor || x > motorX.MaxCoor)
                    {
                        LorroviaTool.JLogFile.Log("X Out range!");    
                        return false;
                    }
                }
                if (motorY.EnableCheckCoor)
                {
                    if (y < motorY.MinCoor || y > motorY.MaxCoor)
                    {
                        LorroviaTool.JLogFile.Log("Y Out range!");
                        return false;
                    }
                }

                // The untouched request stays in x and y for Coor, while the calibrated values are
                // what get turned into pulses.
                double xNewCoor = x;
                double yNewCoor = y;

                //是否存在线性校准参数
                if (motorX.EnableCali && motorX.LinearCali != null)                
                    xNewCoor = motorX.LinearCali.GetStdValue(x);
                if (motorY.EnableCali && motorY.LinearCali != null)
                    yNewCoor = motorY.LinearCali.GetStdValue(y);

                // LenToPulse works on the calibrated value; its conversion is defined in JMotor.
                int nPulseX = motorX.LenToPulse(xNewCoor);
                int nPulseY = motorY.LenToPulse(yNewCoor);

                //Dir是否反向
                if (motorX.DirInvert)
                {
                    nPulseX = -nPulseX;
                }
                //Dir是否反向
                if (motorY.DirInvert)
                {
                    nPulseY = -nPulseY;
                }

                bool bRes = GotoXYWithPulseCoor(nPulseX, nPulseY, bWaitForStop);
                if (bRes)
                {
                    // Coor is updated only when the board accepted the command, so a refused move
                    // leaves the last reported position in place.
                    motorX.Coor = x;
                    motorY.Coor = y;
                }

                //wait motorstop
                if (bWaitForStop)
                {
                    // Runs only for waited moves, after polling has seen both axes stop.
                    motorX.UpdatePulseCoor();
                    motorY.UpdatePulseCoor();
                }

                return bRes;
            }

            return false;
        }

        /// <summary>
        /// Unlike GotoXY, this method does not check for null, so both X and Y motors must be
        /// registered before it is called directly.
        /// </summary>
        public virtual bool GotoXYWithPulseCoor(int x, int y,bool bWaitForStop)
        {
            JMotor motorX = GetMotorByID(JMotor.MOTOR_ID_X);
            JMotor motorY = GetMotorByID(JMotor.MOTOR_ID_Y);
            m_bIsMoving = true;
            // Sends both targets in one call, so the axes start together rather than one after the
            // other.
            if (Mpc08.GoPos2(motorX.NodeID, x, motorY.NodeID, y))
            {
                //wait motorstop
                if (bWaitForStop)
                {
                    // Polls every 20 ms until neither node reports motion, which blocks the
                    // calling thread, such as a form's UI thread, for the whole move.
                    while (Mpc08.IsMoving(motorX.NodeID) || Mpc08.IsMoving(motorY.NodeID))
                        System.Threading.Thread.Sleep(20);
                }
                // Without waiting, the flag clears right after the command is accepted, so
                // IsMoving reports false while the axes may still be travelling.
                m_bIsMoving = false;
                // PulseCoor receives the commanded target, including any inversion sign, not a
                // value read back from the board.
                motorX.PulseCoor = x;
                motorY.PulseCoor = y;
                return true;
            }
            m_bIsMoving = false;
            return false;
        }
    }
}
