/*
 * Drives one motor over the manager's shared serial link. Commands go out as text through
 * UimMotorMgr.SendUimFrame, and replies come back on the manager's parse thread through NewFrame,
 * which decodes them into cached status, the configuration bits in MCF_INFO_OBJ and the pulse
 * position. SendCmd and NewFrame meet through a mutex-guarded pair of flags: the caller marks that
 * it is waiting, the parse thread stores the next accepted frame, and the caller polls for it. The
 * higher-level calls build command strings from the public tuning fields and treat a reply whose
 * first byte is 0xee as a failure.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;

namespace UimMotorInterface
{
    /// <summary>
    /// ATT:input bit from high to low bit
    /// </summary>
    public struct MCF_INFO_OBJ
    {
        public bool bANE;

        public bool bCHS;
        public bool bQEI;
        public bool bQEM;
        public bool bCM;//current mode

        public bool bAM;//alarm mode
        public bool bDM;//D3 mode
        public bool bSTLIE;

        public bool bORGIE;
        public bool bSTPIE;
        public bool bP4IE;

        public bool bS3IE;
        public bool bS2IE;
        public bool bS1IE;

        /// <summary>
        /// Unpacks bits 0–6, 8–11 and 13–15 into the flags. Bits 7 and 12 have no flag and are
        /// dropped, so Get after Set(x) returns x with those two bits cleared. For example,
        /// Set(0x0300) sets only bDM and bAM.
        /// </summary>
        public void Set(uint mfc)
        {
            bS1IE = ((mfc & (1 << 0)) != 0) ? true : false;
            bS2IE = ((mfc & (1 << 1)) != 0) ? true : false;
            bS3IE = ((mfc & (1 << 2)) != 0) ? true : false;

            bP4IE = ((mfc & (1 << 3)) != 0) ? true : false;
            bSTPIE = ((mfc & (1 << 4)) != 0) ? true : false;
            bORGIE = ((mfc & (1 << 5)) != 0) ? true : false;
            bSTLIE = ((mfc & (1 << 6)) != 0) ? true : false;

            bDM = ((mfc & (1 << 8)) != 0) ? true : false;
            bAM = ((mfc & (1 << 9)) != 0) ? true : false;
            bCM = ((mfc & (1 << 10)) != 0) ? true : false;
            bQEM = ((mfc & (1 << 11)) != 0) ? true : false;

            bQEI = ((mfc & (1 << 13)) != 0) ? true : false;
            bCHS = ((mfc & (1 << 14)) != 0) ? true : false;
            bANE = ((mfc & (1 << 15)) != 0) ? true : false;
        }

        /// <summary>
        /// Packs the flags back into the same bit positions. SetMCF sends the result as a decimal
        /// number, so bAM and bDM alone give 768.
        /// </summary>
        public uint Get()
        {
            uint mfc = 0;
            if (bS1IE) { mfc |= (1 << 0); }
            if (bS2IE) { mfc |= (1 << 1); }
            if (bS3IE) { mfc |= (1 << 2); }

            if (bP4IE) { mfc |= (1 << 3); }
            if (bSTPIE) { mfc |= (1 << 4); }
            if (bORGIE) { mfc |= (1 << 5); }
            if (bSTLIE) { mfc |= (1 << 6); }

            if (bDM) { mfc |= (1 << 8); }
            if (bAM) { mfc |= (1 << 9); }
            if (bCM) { mfc |= (1 << 10); }
            if (bQEM) { mfc |= (1 << 11); }

            if (bQEI) { mfc |= (1 << 13); }
            if (bCHS) { mfc |= (1 << 14); }
            if (bANE) { mfc |= (1 << 15); }

            return mfc;
        }
    }
    public class UimMotor
    {
        #region 成员变量
        private UimMotorMgr     m_mgrMotor = null;

        /// <summary>
        /// m_mutexMotorFrame guards the wait fields below, which the SendCmd caller and the
        /// manager's parse thread share. m_mutexMotorMotion keeps GotoPosition calls from
        /// overlapping.
        /// </summary>
        private Mutex m_mutexMotorFrame = new Mutex();
        private Mutex m_mutexMotorMotion = new Mutex();

        /// <summary>
        /// While this flag is true, NewFrame stores accepted frames in m_uimAckFrame and raises
        /// m_bHaveAckFrame. SendCmd clears both flags once it has taken the frame or given up.
        /// </summary>
        private bool m_bIsWaitAckState = false;
        private bool m_bHaveAckFrame = false;
        private byte[] m_uimAckFrame;
        /// <summary>
        /// Callers size their reply buffers to this value, and longer frames are cut to 13 bytes
        /// when copied out.
        /// </summary>
        private const int MAX_ACKFRAME_SIZE = 13;

        /// <summary>
        /// The constructor always replaces this default with the id it is given.
        /// </summary>
        private byte m_byteMotorID = 5;//默认5号电机

        private MDL_INFO_OBJ m_objMDLInfo;
        private BASIC_ACK_OBJ m_objBasicAck;
        private MCF_INFO_OBJ m_objMFCInfo;
        /// <summary>
        /// Holds the last command text sent. NewFrame keeps a 0xcc position frame only while this
        /// is exactly "ORG;" or "POS;".
        /// </summary>
        private string m_strCurCmd="";

        #endregion
       
        #region  成员变量
        public UimMotor(UimMotorMgr mgr, byte id)
        {
            m_mgrMotor = mgr;
            this.m_byteMotorID = id;
        }
        public byte ID
        {
            get { return this.m_byteMotorID; }
            set { m_byteMotorID = value; }
        }

        public MCF_INFO_OBJ MFC
        {
            get { return m_objMFCInfo; }
            set { m_objMFCInfo = value; }
        }
        #endregion
        
        #region 参数
        //单位转化
        public float   m_fUnitPerRound = 360.0f;
        public float   m_fPulsePerRound = 3200.0f;
        /// <summary>
        /// With the defaults, one round is 360 units over 3200 pulses, so 800 pulses give 90 units.
        /// </summary>
        public float PulseToLength(int pulse) 
        { return m_fUnitPerRound * pulse / m_fPulsePerRound; }
        /// <summary>
        /// Rounds half up through Floor(x + 0.5). With the defaults, 90 units give 800 pulses, and
        /// 0.1 units (0.889 pulses) give 1.
        /// </summary>
        public int LengthToPulse(float fLen)
        {
            return (int)Math.Floor((float)(fLen * m_fPulsePerRound / m_fUnitPerRound) + 0.5f);
        }

        //最小速度和最大速度  单位pulse/s
        public int m_nMinSpeed = 100;
        /// <summary>
        /// GotoPosition clamps every speed to the range m_nMinSpeed to m_nMaxSpeed, and
        /// UpdateMotionParam derives both ramps from their difference.
        /// </summary>
        public int m_nMaxSpeed = 5000;
        //加速时间和减速时间  单位ms
        public int m_nAccelerateTimeMs = 500;
        public int m_nDecelerateTimeMs = 500;

        public bool m_bRotateAxis = true;

        //HOME
        public int m_nHomeSpeed = 100;
        public bool m_bHomeDirNegative = true;


        /// <summary>
        /// Holds the last position the device reported. It is updated only by NewFrame, from 0xcc
        /// frames with 0xb0 received while ORG; or POS; is current, and GotoPosition compares goals
        /// against this cached value rather than a fresh reading.
        /// </summary>
        private int m_nCurPulsePosition = 0;
        public int PulsePosition { get { return m_nCurPulsePosition; } }

        private float m_fCurSetPosition = 0;
        public float CurSetPosition { get { return m_fCurSetPosition; } set { m_fCurSetPosition = value; } }

        /// <summary>
        /// GotoPosition raises this before a waited move. It is cleared by NewFrame when a 0xcc
        /// frame with 0xa8 arrives, or by GotoPosition's own timeout.
        /// </summary>
        private bool m_bWaitForMotionFinish = false;

        public bool m_bEnableHome = false;
        #endregion
        
        #region 命令相关
        /// <summary>
        /// Sends strCmd to this motor. When bWaitAck is set, it polls every 10 ms up to 200 times
        /// (about 2 s) for a frame stored by NewFrame and copies that frame into byteAckFrame,
        /// which must hold MAX_ACKFRAME_SIZE bytes. It returns false without a manager or on
        /// timeout, and on timeout byteAckFrame is left untouched.
        /// </summary>
        public bool SendCmd(string strCmd, bool bWaitAck, byte[] byteAckFrame)
        {
            if(m_mgrMotor == null)
                return false;
           
            this.m_mutexMotorFrame.WaitOne();
            // A frame left over from an earlier command is discarded, and the wait flag is raised
            // before the write, so a reply that arrives right after sending is already kept.
            if (m_bHaveAckFrame)
                m_bHaveAckFrame = false;
            if (bWaitAck)
                m_bIsWaitAckState = true;
            m_strCurCmd = strCmd;
            m_mgrMotor.SendUimFrame(ID, strCmd);
            this.m_mutexMotorFrame.ReleaseMutex();

            if (!bWaitAck)
                return true;

            //等待确认
            int nWaitOutCount = 200;
            for (; nWaitOutCount>0; nWaitOutCount--)
            {
                // The mutex is released between polls so the parse thread can store the frame in
                // the meantime.
                this.m_mutexMotorFrame.WaitOne();
                if (m_bHaveAckFrame)
                {
                    //处理AckFrame
                    if (m_uimAckFrame.Length <= MAX_ACKFRAME_SIZE)
                        m_uimAckFrame.CopyTo(byteAckFrame, 0);
                    else
                        Array.Copy(m_uimAckFrame, byteAckFrame, MAX_ACKFRAME_SIZE);

                    m_bHaveAckFrame = false;
                    m_bIsWaitAckState = false;
                    this.m_mutexMotorFrame.ReleaseMutex();
                    return true;
                }
                else
                {
                    this.m_mutexMotorFrame.ReleaseMutex();
                    Thread.Sleep(10);
                }
            }

            // Once the wait flag is cleared, NewFrame stops storing frames that arrive after this
            // call gave up.
            this.m_mutexMotorFrame.WaitOne();
            m_bIsWaitAckState = false;
            this.m_mutexMotorFrame.ReleaseMutex();
            return false;
        }
        #endregion

        #region for处理
        /// <summary>
        /// Joins 7-bit groups, most significant first: b1 shifted by 14, the low 7 bits of b2
        /// shifted by 7, and the low 7 bits of b3. Only the low two bits of b1 survive in the
        /// ushort result. For example, 0x01, 0x02, 0x03 give 16384 + 256 + 3 = 16643.
        /// </summary>
        private ushort Byte3ToUint(byte b1, byte b2, byte b3)
        {
            int v1 = b1 << 14;
            int v2 = b2; v2 = (v2 << 7) & 0x00003f80;
            int v3 = b3; v3 &= 0x0000007f;
            return (ushort)(v1 | v2 | v3);
        }
        /// <summary>
        /// Uses the same 7-bit joining over five bytes, with b1 supplying bits 28–31 (only its low
        /// four bits count). For example, 0x00, 0x00, 0x00, 0x01, 0x05 give 128 + 5 = 133. NewFrame
        /// casts positions to int, so a value with bit 31 set becomes negative.
        /// </summary>
        private uint Byte5ToUint(byte b1, byte b2, byte b3, byte b4, byte b5)
        {
            int v1 = b1 << 28;

            uint v2 = b2; v2 = (v2 & 0x7f) << 21;
            uint v3 = b3; v3 = (v3 & 0x7f) << 14;
            uint v4 = b4; v4 = (v4 & 0x7f) << 7;
            uint v5 = b5; v5 = (v5 & 0x7f);

            return (uint)(v1 | v2 | v3 | v4 | v5);
        }
        /// <summary>
        /// Runs on the manager's parse thread with one frame that ends in 0xFF and whose byte 1
        /// matched this ID. Frames starting with 0xaa are decoded under the frame mutex. Frames
        /// starting with 0xcc update model info, the position or the motion-end flag. A frame too
        /// short for the bytes read throws, and the exception is shown in a message box instead of
        /// reaching the parse loop.
        /// </summary>
        public void NewFrame(byte[] byteReceiveDatas)
        {
            try
            {
                if (byteReceiveDatas[0] == 0xaa)
                {
                    this.m_mutexMotorFrame.WaitOne();
                    try
                    {
                        //解析数据
                        byte b2 = byteReceiveDatas[2];
                        if (b2 == 0xb0)
                        {
                            // Bytes 3–5 carry the MCF_INFO_OBJ bits as three 7-bit groups.
                            m_objMFCInfo.Set(Byte3ToUint(byteReceiveDatas[3], byteReceiveDatas[4], byteReceiveDatas[5]));
                        }
                        else if (b2 == 0xd0)
                        {
                        }
                        else
                        {
                            // Any other byte-2 value is itself status: its low nibble and bits 4–6
                            // go to separate fields, followed by byte 3 and the 3-byte and 5-byte
                            // groups in bytes 4–11. This path therefore needs at least 12 bytes.
                            m_objBasicAck.uiMCS = (uint)(byteReceiveDatas[2] & 0x0f);
                            m_objBasicAck.bDIR = ((byteReceiveDatas[2] >> 4) & 0x01) == 0 ? false : true;
                            m_objBasicAck.bENA = ((byteReceiveDatas[2] >> 5) & 0x01) == 0 ? false : true;
                            m_objBasicAck.bACR = ((byteReceiveDatas[2] >> 6) & 0x01) == 0 ? false : true;
                            m_objBasicAck.uiCUR = (uint)(byteReceiveDatas[3] & 0x7f);
                            m_objBasicAck.uiSPD = Byte3ToUint(byteReceiveDatas[4], byteReceiveDatas[5], byteReceiveDatas[6]);
                            m_objBasicAck.uiSTP = Byte5ToUint(byteReceiveDatas[7], byteReceiveDatas[8], byteReceiveDatas[9], byteReceiveDatas[10], byteReceiveDatas[11]);
                        }
                        // Every 0xaa frame that arrives during a wait ends it, whatever its type.
                        if(m_bIsWaitAckState)
                        {
                            m_uimAckFrame = new byte[byteReceiveDatas.Length];
                            byteReceiveDatas.CopyTo(m_uimAckFrame, 0);
                            m_bHaveAckFrame = true;
                        }
                    }
                    finally
                    {
                        this.m_mutexMotorFrame.ReleaseMutex();
                    }
                }
                else if (byteReceiveDatas[0] == 0xcc)
                {
                    //解析数据
                    byte b2 = byteReceiveDatas[2];
                    if (b2 == 0xde)
                    {
                        m_objMDLInfo.uiCurrent = byteReceiveDatas[5];
                        m_objMDLInfo.bIntegrationEncode = (byteReceiveDatas[5] & 0x40)==0? false:true;
                        m_objMDLInfo.bEnCode = (byteReceiveDatas[5] & 0x20) == 0 ? false : true;
                        m_objMDLInfo.bMotion = (byteReceiveDatas[5] & 0x10) == 0 ? false : true;
                        m_objMDLInfo.uiFirewareVersion = Byte3ToUint(byteReceiveDatas[7],byteReceiveDatas[8],byteReceiveDatas[9]);
                    }
                    else if (b2 == 0xb0)
                    {
                        // Position frames are kept only while the last command was ORG; or POS;,
                        // and they answer the wait only if no 0xaa frame already did. The 0xcc
                        // paths run without the frame mutex.
                        if ((m_strCurCmd == "ORG;") || (m_strCurCmd == "POS;"))
                        {
                            m_nCurPulsePosition = (int)Byte5ToUint(byteReceiveDatas[3], byteReceiveDatas[4], byteReceiveDatas[5], byteReceiveDatas[6], byteReceiveDatas[7]);
                            if (m_bIsWaitAckState && !m_bHaveAckFrame)
                            {
                                m_uimAckFrame = new byte[byteReceiveDatas.Length];
                                byteReceiveDatas.CopyTo(m_uimAckFrame, 0);
                                m_bHaveAckFrame = true;
                            }
                        }
                    }
                    else if ((b2 >= 0xa1) && (b2 <= 0xa9))//active
                    {
                        // Among 0xa1–0xa9, only 0xa8 has an effect: it ends GotoPosition's wait
                        // loop.
                        if (b2 == 0xa8)//end
                        {
                            this.m_bWaitForMotionFinish = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("NewFrame:" + ex.ToString());
            }
        }
        #endregion

        #region 功能函数
        /// <summary>
        /// 添加motor
        /// </summary>
        /// <returns></returns>
        public bool SendAdd()
        {
            byte[] byteAckFrame = new byte[MAX_ACKFRAME_SIZE];
            bool bret = this.SendCmd("ADR" + ID.ToString() + ";", true, byteAckFrame);
            // A reply whose first byte is 0xee turns a received answer into false. Every command
            // method below repeats this check.
            if (bret && byteAckFrame[0] == 0xee)
                return false;
            return bret;
        }
        /// <summary>
        /// Enable函数,不是原来的ENA,这个函数是进行复位的
        /// </summary>
        /// <returns>true:成功;false:失败</returns>
        public bool Enable()
        {
            byte[] byteAckFrame = new byte[MAX_ACKFRAME_SIZE];
            bool bret = this.SendCmd("ENA;", true, byteAckFrame);
            if (bret && byteAckFrame[0] == 0xee)
                return false;
            if (bret)
            {
                // After ENA; succeeds, GetMCF's reply can refresh m_objMFCInfo in NewFrame. If bAM
                // or bDM is then clear, SetMCF writes both back as set. Neither call changes the
                // return value.
                if (GetMCF() && (m_objMFCInfo.bAM != true || m_objMFCInfo.bDM != true))
                {
                    m_objMFCInfo.bAM = true; m_objMFCInfo.bDM = true;
                    SetMCF();
                }
            }

            return bret;
        }

        /// <summary>
        /// ORG函数 把当前位置设为0原点,D3的复位题功能,不想工作时用这个函数
        /// </summary>
        /// <returns></returns>
        public bool ResetPositionToZero()
        {
            byte[] byteAckFrame = new byte[MAX_ACKFRAME_SIZE];
            // Because m_strCurCmd holds ORG; during this call, a 0xcc position frame received
            // meanwhile updates PulsePosition.
            bool bret = this.SendCmd("ORG;", true, byteAckFrame);
            if (bret && byteAckFrame[0] == 0xee)
                return false;
            return bret;
        }

        public bool GetMCF()
        {
            byte[] byteAckFrame = new byte[MAX_ACKFRAME_SIZE];
            bool bret = SendCmd("MCF;",true,byteAckFrame);
            if (bret && byteAckFrame[0] == 0xee)
                return false;
            return bret;
        }
        public bool SetMCF()
        {
            byte[] byteAckFrame = new byte[MAX_ACKFRAME_SIZE];
            // The bits go out as a decimal number, for example MCF768; when only bAM and bDM are
            // set.
            bool bret = SendCmd("MCF" + m_objMFCInfo.Get().ToString() + ";", true, byteAckFrame);
            if (bret && byteAckFrame[0] == 0xee)
                return false;
            return bret;
        }

        /// <summary>
        /// 更新位置.这个位置是脉冲数.相对于0
        /// </summary>
        /// <returns></returns>
        public bool UpdatePosition()
        {
            byte[] byteAckFrame = new byte[MAX_ACKFRAME_SIZE];
            // A 0xcc position frame received while POS; is current refreshes PulsePosition. The
            // wait can also end on any 0xaa frame.
            bool bret = SendCmd("POS;",true,byteAckFrame);
            if (bret && byteAckFrame[0] == 0xee)
                return false;
            return bret;
        }

        /// <summary>
        /// 更新参数
        /// </summary>
        /// <returns></returns>
        public bool UpdateMotionParam()
        {
          
            // The times take the speed from m_nMinSpeed to m_nMaxSpeed; the device wants pulse/s².
            return SetMotionParam((m_nMaxSpeed - m_nMinSpeed) * 1000 / Math.Max(m_nAccelerateTimeMs, 1),
                                  (m_nMaxSpeed - m_nMinSpeed) * 1000 / Math.Max(m_nDecelerateTimeMs, 1), m_nMinSpeed, m_nMinSpeed);
        }

        /// <summary>
        /// With the defaults, UpdateMotionParam passes (5000 − 100) × 1000 / 500 = 9800 pulse/s²
        /// for both ramps and 100 for both speeds. Ramps are capped at 65000000 and speeds at
        /// 65000. All four values go out in one braced group,
        /// {mACC=9800;mDEC=9800;mMSS=100;mMDS=100;};, which receives a single reply.
        /// </summary>
        private bool SetMotionParam(int nAccPulsePerSecond2, int nDecPulsePerSecond2, int nStartSpd, int nDecSpd)
        {
            if (nAccPulsePerSecond2 > 65000000)
                nAccPulsePerSecond2 = 65000000;
            if (nDecPulsePerSecond2 > 65000000)
                nDecPulsePerSecond2 = 65000000;
            if (nStartSpd > 65000)
                nStartSpd = 65000;
            if (nDecSpd > 65000)
                nDecSpd = 65000;
            string strACC = string.Format("mACC={0};mDEC={1};mMSS={2};mMDS={3};", nAccPulsePerSecond2, nDecPulsePerSecond2, nStartSpd, nDecSpd);
            byte[] byteAckFrame = new byte[MAX_ACKFRAME_SIZE];
            bool bret = SendCmd("{" + strACC + "};", true, byteAckFrame);
            if (bret && byteAckFrame[0] == 0xee)
                return false;
            return bret;
        }

        /// <summary>
        /// 运动到指位置(波特率9600,使脉冲数/s为单位,最大速度可以设置65534)
        /// </summary>
        /// <param name="pos"></param>spd:绝对值为最小速度最大速度之间,正值:正方向运动,负值:负方向运动,
        /// <param name="spd"></param>
        /// <returns></returns>
        public bool GotoPosition(int pos, int spd, bool bWaitForMotionStop)
        {
            //上锁
            this.m_mutexMotorMotion.WaitOne();

            //检查速度
            if (spd < m_nMinSpeed)
                spd = m_nMinSpeed;
            // Clamping makes a zero or negative spd move at m_nMinSpeed. The sign then comes from
            // comparing the goal with the cached PulsePosition: at 1000 pulses, GotoPosition(500,
            // 2000, …) sends {SPD=-2000;POS=500;};. The motion mutex is held for the whole call,
            // waiting included.
            if (spd > m_nMaxSpeed)
                spd = m_nMaxSpeed;

            //检查方向
            if (pos < PulsePosition)
                spd = -spd;
            
            // The flag is raised before the command goes out, so an end frame that arrives during
            // SendCmd clears it instead of being overwritten afterwards.
            if (bWaitForMotionStop)
                m_bWaitForMotionFinish = true;

            //GOPOS
            string strParam = string.Format("SPD={0};POS={1};", spd, pos);
            byte[] byteAckFrame = new byte[MAX_ACKFRAME_SIZE];
            bool bret = SendCmd("{" + strParam + "};", true, byteAckFrame);
            if (bret && byteAckFrame[0] == 0xee)
            {
                this.m_mutexMotorMotion.ReleaseMutex();
                m_bWaitForMotionFinish = false;
                return false;
            }
            if (bWaitForMotionStop & bret)
            {
                int nWaitCount = 0;
                while (true)
                {
                    // After a normal end, the position is refreshed and bret keeps SendCmd's
                    // result.
                    if (!m_bWaitForMotionFinish)
                    {
                        UpdatePosition();
                        break;
                    }
                    // Without the end frame: a position that stands still (or goes unanswered)
                    // over the 2 s that SendCmd waits for a frame means the motion is over.
                    if (++nWaitCount % 200 == 0)
                    {
                        int nLastPosition = PulsePosition;
                        if (!UpdatePosition() || PulsePosition == nLastPosition)
                        {
                            m_bWaitForMotionFinish = false;
                            // Ending by timeout reports success only if the last known position
                            // equals the goal.
                            bret = PulsePosition == pos;
                            break;
                        }
                    }
                    System.Threading.Thread.Sleep(10);
                }
            }

            this.m_mutexMotorMotion.ReleaseMutex();
            return bret;
        }
        /// <summary>
        /// Converts both the goal and the speed with LengthToPulse, so the speed is given in units
        /// per second: with the defaults, 45 units/s becomes 400 pulses/s. CurSetPosition records
        /// the goal even when the move fails.
        /// </summary>
        public bool GotoPosition(float fGoalPos, float spd, bool bWaitForMotionStop)
        {
            CurSetPosition = fGoalPos;

            int goalpos = LengthToPulse(fGoalPos);
            int pulsespd = LengthToPulse(spd);
            return GotoPosition(goalpos, pulsespd, bWaitForMotionStop);
        }
        #endregion
       
    }
    
}
