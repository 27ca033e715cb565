/*
 * Models one motion axis. Its properties hold identity, pulse scaling, speed, homing, limit and
 * calibration settings. SaveMotorParam and LaodMotorParam move these to and from the MOTOR section
 * of a JIniFile, and LenToPulse and PulseToLen convert between axis units and drive pulses. Motion
 * and I/O methods are virtual, and the base versions do nothing and report success, except GoPos,
 * which first asks the attached JMotorMgr through IsCanMoveTo. Writing Coor fires
 * m_DelegateCoorChanged synchronously, which is how MotorRotatePanel tracks position.
 */
using System;
using LorroviaTool;
using QuanoRo.Motor;

namespace QuanoRo
{
    //下层电机
    public class JMotor
    {
        /// <summary>
        /// Invoked by the Coor setter after the new value is stored, on the thread doing the set.
        /// Null means no listener. Because it is a public field, subscribers attach with +=.
        /// </summary>
        public OnDelegateMotorCoorChanged m_DelegateCoorChanged;
        public OnDelegateEncoderPosChanged m_DelegateEncoderPosChanged;
        //下层
        public const int MOTOR_ID_X = 0;                    //XY 合二为一了 
        public const int MOTOR_ID_Y = 1;                    //XY 合二为一了
        public const int MOTOR_ID_Z = 2;                    //Z
        public const int MOTOR_ID_A = 3;                    //THETA
        public const int MOTOR_ID_B = 4;                    //PI
        public const int MOTOR_ID_X2 = 10;                  //X 光栅尺
        public const int MOTOR_ID_Y2 = 11;                  //Y 光栅尺

        /// <summary>
        /// Values for MotorType; this library only stores them.
        /// </summary>
        public const int MOTOR_TYPE_HIWINLMSP_X1 = 1;       //直线电机
        public const int MOTOR_MOONS = 2;                   //步进电机
        public const int MOTOR_UIM = 3;                   //步进电机
        public const int MOTOR_MPC07 = 4;                   //MPC07控制器
        public const int MOTOR_MPC08 = 5;                   //MPC08控制器
        public const int MOTOR_COPLEY = 6;                   //copley 驱动器
        public const int MOTOR_DF9030 = 7;
        public const int MOTOR_LMC1 = 8;                     //LMC1 线性电机

        private int m_nMotorID;         //电机ID
        /// <summary>
        /// NodeID, ID and MotorType are set in code and are not written by SaveMotorParam.
        /// </summary>
        private int m_nMotorNodeId;
        private int m_nMotorType;
        private bool m_bHaveEncoder;
        private double m_dReverseError; 


        //电机参数
        private double m_dUnitPerRound = 1;     //转1圈多少mm
        /// <summary>
        /// Sets the scale in LenToPulse and PulseToLen. A linear axis divides by m_dUnitPerRound,
        /// while a rotate axis uses 360 degrees per round instead.
        /// </summary>
        private double m_dPulsePerRound = 1000;    //转一圈多少脉冲
        private bool m_bMotorDirInvert;
        /// <summary>
        /// Chooses degrees (true) or UnitPerRound-based length (false) in the conversions and in
        /// MotorRotatePanel's captions.
        /// </summary>
        private bool m_bRotateMotor;
        /// <summary>
        /// The defaults of ±100000 apply until LaodMotorParam reads MINCOOR and MAXCOOR.
        /// </summary>
        private double m_dMinCoor = -100000;          //最小坐标
        private double m_dMaxCoor = 100000;          //最大坐标
        /// <summary>
        /// Written only through Coor, so the change notification fires.
        /// </summary>
        private double m_dCurCoor;          //当前坐标
        /// <summary>
        /// Kept separately from m_dCurCoor; the base class never derives one from the other.
        /// </summary>
        private int m_nCurPulseCoor;        //当前坐标对应的驱动器坐标
        private double m_dMinSpeed = 1;         //最小速度
        private double m_dMaxSpeed = 100;         //最大速度
        private double m_dAccelerate = 1000;       //ms/1000ms 到最大速度时间
        private double m_dDecelerate = 1000;       //ms/1000ms 到最大速度时间
        private bool m_bEnableHome;         //可回零
        private bool m_bHomeUseLimitSignal; //使用硬限位信号作为Home信号
        private bool m_bHomeLowValid;       //Home信号低电平有效
        private bool m_bEnableCheckCoor = true;    //启用检查坐标
        /// <summary>
        /// Read by MotorRotatePanel to unlock jogging; the base class never sets it.
        /// </summary>
        private bool m_bAlreadyGoHome;          //已归零 
        private bool m_bHomeDirNegative;    //归零方向
        private double m_dHomeCoor;         //归零后坐标
        private bool m_bHomeHaveIndex;      //归零动作包含找index
        private double m_dHomeSpeed = 1;        //归零速度
        private double m_dHomeLeaveSpeed = 1;        //归零速度
        private bool m_bEnableLimit;         //启用硬限位
        private bool m_bLimitLowValid;      //限位低电平有效
        /// <summary>
        /// Default 10. It is saved and loaded as MAXFOLLOWERROR and parsed with int.Parse, so a
        /// value with a decimal point in the file throws.
        /// </summary>
        private int m_nMaxFollowError = 10;      //最大跟随偏差
        private bool m_bEnableCali;                     //启用校准
        /// <summary>
        /// Null until LaodMotorParam finds HAVECALI true or a caller assigns LinearCali.
        /// SaveMotorParam writes HAVECALI according to whether this is null.
        /// </summary>
        private QuanoRo.Motor.JMotorLinearCali m_linearCali = null;
        /// <summary>
        /// Optional; when it is null, GoPos skips the IsCanMoveTo check.
        /// </summary>
        private JMotorMgr m_motorMgr;

        /// <summary>
        /// Leaves ID at 0, which equals MOTOR_ID_X, so settings keys read MOTOR0_... until ID is
        /// set.
        /// </summary>
        public JMotor()
        {
            m_nMotorID = 0;
            m_nMotorNodeId = 0;
            m_nMotorType = 0;
        }

        public JMotor(int id, int nodeid, int motortype)
        {
            m_nMotorID = id;
            m_nMotorNodeId = nodeid;
            m_nMotorType = motortype;
        }

        public JMotorMgr motorMgr
        {
            get { return m_motorMgr; }
            set { m_motorMgr = value; }
        }

        public QuanoRo.Motor.JMotorLinearCali LinearCali
        {
            get { return m_linearCali; }
            set { m_linearCali = value; }
        }

        public bool EnableCali
        {
            get { return m_bEnableCali; }
            set { m_bEnableCali = value; }
        }

        public int ID
        {
            get { return m_nMotorID; }
            set { m_nMotorID = value; }
        }

        /// <summary>
        /// 对应MC650轴顺序
        /// </summary>
        public int NodeID
        {
            get { return m_nMotorNodeId; }
            set { m_nMotorNodeId = value; }
        }

        public int MotorType
        {
            get { return m_nMotorType; }
            set { m_nMotorType = value; }
        }

        public bool RotateAxis
        {
            get { return m_bRotateMotor; }
            set { m_bRotateMotor = value; }
        }

        public bool DirInvert
        {
            get { return m_bMotorDirInvert; }
            set { m_bMotorDirInvert = value; }
        }

        public double UnitPerRound
        {
            get { return m_dUnitPerRound; }
            set 
            {
                m_dUnitPerRound = value;
            }
        }

        public double PulsePerRound
        {
            get { return m_dPulsePerRound; }
            set { m_dPulsePerRound = value; }
        }

        public double MinCoor
        {
            get { return m_dMinCoor; }
            set { m_dMinCoor = value; }
        }

        public double MaxCoor
        {
            get { return m_dMaxCoor; }
            set { m_dMaxCoor = value; }
        }

        public double MinSpeed
        {
            get { return m_dMinSpeed; }
            set { m_dMinSpeed = value; }
        }

        public double MaxSpeed
        {
            get { return m_dMaxSpeed; }
            set { m_dMaxSpeed = value; }
        }

        public double HomeSpeed
        {
            get { return m_dHomeSpeed; }
            set { m_dHomeSpeed = value; }
        }

        public double Accelerate
        {   //ms/1000ms 到最大速度时间
            get { return m_dAccelerate; }
            set { m_dAccelerate = value; }
        }

        public double Decelerate
        {   //ms/1000ms 到最大速度时间
            get { return m_dDecelerate; }
            set { m_dDecelerate = value; }
        }

        public double HomeCoor
        {
            get { return m_dHomeCoor; }
            set { m_dHomeCoor = value; }
        }

        public bool EnableHome
        {
            get { return m_bEnableHome; }
            set { m_bEnableHome = value; }
        }

        public bool HomeDirNegative
        {
            get { return m_bHomeDirNegative; }
            set { m_bHomeDirNegative = value; }
        }

        public bool AlreadyGoHome
        {
            get { return m_bAlreadyGoHome; }
            set { m_bAlreadyGoHome = value; }
        }

        public bool EnableCheckCoor
        {
            get { return m_bEnableCheckCoor; }
            set { m_bEnableCheckCoor = value; }
        }

        /// <summary>
        /// Setting Coor, even to the same value, always calls m_DelegateCoorChanged. Listeners run
        /// before the setter returns.
        /// </summary>
        public double Coor
        {
            get { return m_dCurCoor; }
            set 
            {
                m_dCurCoor = value;
                //事件通知
                if(m_DelegateCoorChanged != null)
                {
                    m_DelegateCoorChanged();
                }
            }
        }

        public int PulseCoor
        {
            get { return m_nCurPulseCoor; }
            set 
            {
                m_nCurPulseCoor = value;
            }
        }

        /// <summary>
        /// Rounds to the nearest pulse by adding 0.5 and taking the floor. On a rotate axis, 90
        /// degrees with PulsePerRound 1000 gives 90/360*1000 = 250, then +0.5 gives 250. On a linear
        /// axis, 12.5 mm with UnitPerRound 5 gives 2500, 0.0016 mm with UnitPerRound 1 gives
        /// 1.6 + 0.5 = 2.1, which floors to 2, and -0.0016 mm gives -1.1, which floors to -2.
        /// </summary>
        public int LenToPulse(double dLen)
        {
            if(m_bRotateMotor == true)
                return (int)Math.Floor(dLen / 360 * m_dPulsePerRound + 0.5);
            else
                return (int)Math.Floor(dLen / m_dUnitPerRound * m_dPulsePerRound + 0.5);
        }

        /// <summary>
        /// Inverse of LenToPulse without rounding. For example, 250 pulses on a rotate axis with
        /// PulsePerRound 1000 gives 250/1000*360 = 90 degrees. Because p is promoted to double, no
        /// integer division happens.
        /// </summary>
        public double PulseToLen(int p)
        {
            if (m_bRotateMotor == true)
                return p / m_dPulsePerRound * 360;
            else
                return p / m_dPulsePerRound * m_dUnitPerRound;
        }

        public bool HaveEncoder
        {
            get { return m_bHaveEncoder; }
            set { m_bHaveEncoder  = value; }
        }

        public double ReverseError
        {
            get { return m_dReverseError; }
            set { m_dReverseError = value; }
        }

        public int MaxFollowError
        {
            get { return m_nMaxFollowError; }
            set { m_nMaxFollowError = value; }
        }

        public bool LimitLowValid
        {
            get { return m_bLimitLowValid; }
            set { m_bLimitLowValid = value; }
        }

        public bool EnableLimit
        {
            get { return m_bEnableLimit; }
            set { m_bEnableLimit = value; }
        }

        public bool HomeHaveIndex
        {
            get { return m_bHomeHaveIndex; }
            set { m_bHomeHaveIndex = value; }
        }

        public bool HomeLowValid
        {
            get { return m_bHomeLowValid; }
            set { m_bHomeLowValid = value;  }
        }

        public double HomeLeaveSpeed
        {
            get { return m_dHomeLeaveSpeed; }
            set { m_dHomeLeaveSpeed = value; }
        }

        public bool HomeUseLimitSignal
        {
            get { return m_bHomeUseLimitSignal; }
            set { m_bHomeUseLimitSignal = value; }
        }

        /// <summary>
        /// Writes each setting as a string under section MOTOR with key MOTOR{ID}_NAME; for
        /// example, ID 2 gives MOTOR2_MAXSPEED. Bools become True or False, which bool.Parse reads
        /// back. Numbers use ToString and are read back by Parse, both in the current culture. ID,
        /// NodeID, MotorType, EnableCali, AlreadyGoHome, Coor and PulseCoor are not written.
        /// </summary>
        public virtual void SaveMotorParam(JIniFile ini)
        {
            string strSec = "MOTOR";
            string strKey = "";

            strKey = string.Format("MOTOR{0}_ENCODER", ID);
            ini.Set(strSec, strKey, (HaveEncoder).ToString());

            strKey = string.Format("MOTOR{0}_ROTATE", ID);
            ini.Set(strSec, strKey, (RotateAxis).ToString());

            strKey = string.Format("MOTOR{0}_INVERT", ID);
            ini.Set(strSec, strKey, (DirInvert).ToString());

            strKey = string.Format("MOTOR{0}_UNITPERROUND", ID);
            ini.Set(strSec, strKey, UnitPerRound.ToString());
            strKey = string.Format("MOTOR{0}_PULSEPERROUND", ID);
            ini.Set(strSec, strKey, PulsePerRound.ToString());
            strKey = string.Format("MOTOR{0}_MINSPEED", ID);
            ini.Set(strSec, strKey, MinSpeed.ToString());
            strKey = string.Format("MOTOR{0}_MAXSPEED", ID);
            ini.Set(strSec, strKey, MaxSpeed.ToString());
            strKey = string.Format("MOTOR{0}_ACCTIME", ID);
            ini.Set(strSec, strKey, Accelerate.ToString());
            strKey = string.Format("MOTOR{0}_DECTIME", ID);
            ini.Set(strSec, strKey, Decelerate.ToString());

            strKey = string.Format("MOTOR{0}_HAVEHOME", ID);
            ini.Set(strSec, strKey, (EnableHome).ToString());
            strKey = string.Format("MOTOR{0}_HOMESPEED", ID);
            ini.Set(strSec, strKey, HomeSpeed.ToString());
            strKey = string.Format("MOTOR{0}_HOMELEAVESPEED", ID);
            ini.Set(strSec, strKey, HomeLeaveSpeed.ToString());
            strKey = string.Format("MOTOR{0}_HOMEDIR", ID);
            ini.Set(strSec, strKey, (HomeDirNegative).ToString());

            strKey = string.Format("MOTOR{0}_ENABLECOOR", ID);
            ini.Set(strSec, strKey, (EnableCheckCoor).ToString());
            strKey = string.Format("MOTOR{0}_MINCOOR", ID);
            ini.Set(strSec, strKey, MinCoor.ToString());
            strKey = string.Format("MOTOR{0}_MAXCOOR", ID);
            ini.Set(strSec, strKey, MaxCoor.ToString());
            strKey = string.Format("MOTOR{0}_HOMECOOR", ID);
            ini.Set(strSec, strKey, HomeCoor.ToString());
            strKey = string.Format("MOTOR{0}_MAXFOLLOWERROR", ID);
            ini.Set(strSec, strKey, MaxFollowError.ToString());
            strKey = string.Format("MOTOR{0}_REVERSEERROR", ID);
            ini.Set(strSec, strKey, ReverseError.ToString());

            strKey = string.Format("MOTOR{0}_ENABLELIMIT", ID);
            ini.Set(strSec, strKey, (EnableLimit).ToString());
            strKey = string.Format("MOTOR{0}_LIMITLOWVALID", ID);
            ini.Set(strSec, strKey, (LimitLowValid).ToString());
            strKey = string.Format("MOTOR{0}_HOMELOWVALID", ID);
            ini.Set(strSec, strKey, (HomeLowValid).ToString());
            strKey = string.Format("MOTOR{0}_USELIMITHOME", ID);
            ini.Set(strSec, strKey, (HomeUseLimitSignal).ToString());
            strKey = string.Format("MOTOR{0}_FINDINDEX", ID);
            ini.Set(strSec, strKey, (HomeHaveIndex).ToString());

            // HAVECALI records whether a calibration object exists, and the table itself goes
            // under the key prefix MOTOR{ID}_CALI. EnableCali is not stored, because loading
            // derives it.
            bool bHaveCali = false;
            if (m_linearCali != null) bHaveCali = true;
            strKey = string.Format("MOTOR{0}_HAVECALI", ID);
            ini.SetValueB(strSec, strKey, bHaveCali);
            if (bHaveCali == true)
            {
                strKey = string.Format("MOTOR{0}_CALI", ID);
                m_linearCali.SaveParam(ini, strKey);
            }
        }

        /// <summary>
        /// Reads the keys that SaveMotorParam writes. A null or empty value leaves that property at
        /// its current value, so a partial file overrides only what it contains. A non-empty value
        /// that Parse rejects throws and stops the load partway, with earlier properties already
        /// changed.
        /// </summary>
        public virtual bool LaodMotorParam(JIniFile ini)
        {
            string strSec = "MOTOR";
            string strKey = "";
            string strValue = "";
            
            strKey = string.Format("MOTOR{0}_ENCODER", ID);
            strValue = ini.Get(strSec, strKey);
            if (strValue != null && strValue.Length > 0) HaveEncoder = bool.Parse(strValue);
           
            strKey = string.Format("MOTOR{0}_ROTATE", ID);
            strValue = ini.Get(strSec, strKey);
            // ROTATE is the one required key. Without it the load returns false here, after
            // ENCODER may already have been applied and before UpdateAxisParam and UpdatePulseCoor
            // run.
            if (strValue == null || strValue.Length <= 0) return false;
            RotateAxis = bool.Parse(strValue);
            
            strKey = string.Format("MOTOR{0}_INVERT", ID);
            strValue = ini.Get(strSec, strKey);
            if (strValue != null && strValue.Length > 0) DirInvert = bool.Parse(strValue);

            strKey = string.Format("MOTOR{0}_UNITPERROUND", ID);
            strValue = ini.Get(strSec, strKey);
            if (strValue != null && strValue.Length > 0) UnitPerRound = double.Parse(strValue);
            strKey = string.Format("MOTOR{0}_PULSEPERROUND", ID);
            strValue = ini.Get(strSec, strKey);
            if (strValue != null && strValue.Length > 0) PulsePerRound = double.Parse(strValue);
            strKey = string.Format("MOTOR{0}_MINSPEED", ID);
            strValue = ini.Get(strSec, strKey);
            if (strValue != null && strValue.Length > 0) MinSpeed = double.Parse(strValue);
            strKey = string.Format("MOTOR{0}_MAXSPEED", ID);
            strValue = ini.Get(strSec, strKey);
            if (strValue != null && strValue.Length > 0) MaxSpeed = double.Parse(strValue);
            strKey = string.Format("MOTOR{0}_ACCTIME", ID);
            strValue = ini.Get(strSec, strKey);
            if (strValue != null && strValue.Length > 0) Accelerate = double.Parse(strValue);
            strKey = string.Format("MOTOR{0}_DECTIME", ID);
            strValue = ini.Get(strSec, strKey);
            if (strValue != null && strValue.Length > 0) Decelerate = double.Parse(strValue);

            strKey = string.Format("MOTOR{0}_HAVEHOME", ID);
            strValue = ini.Get(strSec, strKey);
            if (strValue != null && strValue.Length > 0) EnableHome = bool.Parse(strValue);
            strKey = string.Format("MOTOR{0}_HOMESPEED", ID);
            strValue = ini.Get(strSec, strKey);
            if (strValue != null && strValue.Length > 0) HomeSpeed = double.Parse(strValue);
            strKey = string.Format("MOTOR{0}_HOMELEAVESPEED", ID);
            strValue = ini.Get(strSec, strKey);
            if (strValue != null && strValue.Length > 0) HomeLeaveSpeed = double.Parse(strValue);
            strKey = string.Format("MOTOR{0}_HOMEDIR", ID);
            strValue = ini.Get(strSec, strKey);
            if (strValue != null && strValue.Length > 0) HomeDirNegative = bool.Parse(strValue);

            strKey = string.Format("MOTOR{0}_ENABLECOOR", ID);
            strValue = ini.Get(strSec, strKey);
            if (strValue != null && strValue.Length > 0) EnableCheckCoor = bool.Parse(strValue);
            strKey = string.Format("MOTOR{0}_MINCOOR", ID);
            strValue = ini.Get(strSec, strKey);
            if (strValue != null && strValue.Length > 0) MinCoor = double.Parse(strValue);
            strKey = string.Format("MOTOR{0}_MAXCOOR", ID);
            strValue = ini.Get(strSec, strKey);
            if (strValue != null && strValue.Length > 0) MaxCoor = double.Parse(strValue);
            strKey = string.Format("MOTOR{0}_HOMECOOR", ID);
            strValue = ini.Get(strSec, strKey);
            if (strValue != null && strValue.Length > 0) HomeCoor = double.Parse(strValue);
            strKey = string.Format("MOTOR{0}_MAXFOLLOWERROR", ID);
            strValue = ini.Get(strSec, strKey);
            if (strValue != null && strValue.Length > 0) MaxFollowError = int.Parse(strValue);
            strKey = string.Format("MOTOR{0}_REVERSEERROR", ID);
            strValue = ini.Get(strSec, strKey);
            if (strValue != null && strValue.Length > 0) ReverseError = double.Parse(strValue);

            strKey = string.Format("MOTOR{0}_ENABLELIMIT", ID);
            strValue = ini.Get(strSec, strKey);
            if (strValue != null && strValue.Length > 0) EnableLimit = bool.Parse(strValue);
            strKey = string.Format("MOTOR{0}_LIMITLOWVALID", ID);
            strValue = ini.Get(strSec, strKey);
            if (strValue != null && strValue.Length > 0) LimitLowValid = bool.Parse(strValue);
            strKey = string.Format("MOTOR{0}_HOMELOWVALID", ID);
            strValue = ini.Get(strSec, strKey);
            if (strValue != null && strValue.Length > 0) HomeLowValid = bool.Parse(strValue);
            strKey = string.Format("MOTOR{0}_FINDINDEX", ID);
            strValue = ini.Get(strSec, strKey);
            if (strValue != null && strValue.Length > 0) HomeHaveIndex = bool.Parse(strValue);
            strKey = string.Format("MOTOR{0}_USELIMITHOME", ID);
            strValue = ini.Get(strSec, strKey);
            if (strValue != null && strValue.Length > 0) HomeUseLimitSignal = bool.Parse(strValue);

            // EnableCali is reset and then derived: it is true only when a calibration object
            // exists with ValueCount > 0. When HAVECALI is absent or false, an earlier
            // m_linearCali is kept, so EnableCali follows that object.
            EnableCali = false;
            bool bHaveCali = false;
            strKey = string.Format("MOTOR{0}_HAVECALI", ID);
            strValue = ini.Get(strSec, strKey);
            if (strValue != null && strValue.Length > 0) bHaveCali = bool.Parse(strValue);
            if (bHaveCali == true)
            {
                strKey = string.Format("MOTOR{0}_CALI", ID);
                // A fresh object replaces any earlier one before LoadParam reads the entries under
                // the MOTOR{ID}_CALI prefix.
                m_linearCali = new JMotorLinearCali();
                m_linearCali.LoadParam(ini, strKey);
            }
            if (m_linearCali != null && m_linearCali.ValueCount > 0) EnableCali = true;

            // Runs after every field is set, so overrides see the complete configuration; the base
            // versions do nothing.
            UpdateAxisParam();
            UpdatePulseCoor();

            return true;
        }

        /// <summary>
        /// The base version does nothing. LaodMotorParam calls it last, after UpdateAxisParam.
        /// </summary>
        public virtual void UpdatePulseCoor()
        { }

        /// <summary>
        /// The base version moves nothing, leaves AlreadyGoHome and Coor unchanged, and returns
        /// true. MotorRotatePanel calls it with true, true.
        /// </summary>
        public virtual bool GoHome(bool bWaitForStop, bool bCheckProber)
        {
            return true;
        }

        /// <summary>
        /// Returns false when a manager is attached and IsCanMoveTo rejects dPos. Otherwise the
        /// base returns true without moving or changing Coor, and dSpeed and bWaitForStop are
        /// unused here.
        /// </summary>
        public virtual bool GoPos(double dPos, double dSpeed, bool bWaitForStop, bool bCheckProber)
        {
            if (motorMgr != null)
            {
                if (motorMgr.IsCanMoveTo(this, dPos, bCheckProber) == false) return false;
            }
            return true;
        }

        /// <summary>
        /// Behaves like the four-argument overload with bCheckProber fixed to true. It repeats the
        /// check instead of calling that overload, so overriding one overload does not change the
        /// other.
        /// </summary>
        public virtual bool GoPos(double dPos, double dSpeed, bool bWaitForStop)
        {
            if (motorMgr != null)
            {
                if (motorMgr.IsCanMoveTo(this, dPos, true) == false) return false;
            }
            return true;
        }


        /// <summary>
        /// Moves at MaxSpeed and waits for stop. It dispatches virtually to the three-argument
        /// overload, so overriding that overload changes this one too.
        /// </summary>
        public virtual bool GoPos(double dPos)
        {
            return GoPos(dPos, MaxSpeed, true);
        }

        /// <summary>
        /// Called by LaodMotorParam and by MotorRotatePanel after its parameter dialog closes with
        /// OK; the base version accepts any settings.
        /// </summary>
        public virtual bool UpdateAxisParam()
        { return true; }

        /// <summary>
        /// Base I/O stubs: every Type reports true, and SetOutState succeeds without any effect.
        /// </summary>
        public virtual bool GetInState(int Type)
        {
            return true;
        }

        public virtual bool GetOutState(int Type)
        {
            return true;
        }


        public virtual bool SetOutState(int Type)
        {
            return true;
        }

        /// <summary>
        /// The base version reports 0 whatever HaveEncoder says, and WaitForEncoderOnPos returns
        /// true at once.
        /// </summary>
        public virtual int GetEncodePos()
        {
            return 0;
        }

        public virtual bool WaitForEncoderOnPos(int nGoalPos)
        {
            return true;
        }
    }
}
