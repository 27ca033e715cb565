/*
 * Wraps a native serial-port motor library for controlling UIM stations. SearchDevice opens the
 * port, registers the sensor callback, handshakes and reads the list of station addresses. It also
 * stores the communication ID in m_nCommID, and the command methods refuse to run while that is
 * negative. Most commands first select the station with UIM_ADR and then send the command with
 * acknowledgement checking. Motion state is kept per station in m_bMoveFlag: GotoPos sets it,
 * OnSensorNotify clears it when a stop message arrives, and IsMoving and the wait loop in GotoPos
 * read it.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;

namespace QuanoRo.Motor.Uim
{
    /// <summary>
    /// UIM系列电机的引用类
    /// </summary>
    public class Uim232
    {
        /// <summary>
        /// Sub-type codes compared against SensorMSG.subType; OnSensorNotify acts only on
        /// MSG_SUBTYPE_FBK_STP, matches the S1 pair without doing anything, and does not test the
        /// others.
        /// </summary>
        private const int MSG_SUBTYPE_FBK_S1L = 160;
        private const int MSG_SUBTYPE_FBK_S1H = 161;
        private const int MSG_SUBTYPE_FBK_S2L = 162;
        private const int MSG_SUBTYPE_FBK_S2H = 163;
        private const int MSG_SUBTYPE_FBK_S3L = 164;
        private const int MSG_SUBTYPE_FBK_S3H = 165;
        private const int MSG_SUBTYPE_FBK_P4L = 166;
        private const int MSG_SUBTYPE_FBK_P4H = 167;
        private const int MSG_SUBTYPE_FBK_STP = 168;
        private const int MSG_SUBTYPE_FBK_ORG = 169;
        private const int MSG_SUBTYPE_FBK_POScur = 176;
        private const int MSG_SUBTYPE_FBK_QECcur = 177;
        private const int MSG_SUBTYPE_FBK_SPDcur = 178;
        private const int MSG_SUBTYPE_FBK_STPcur = 179;
        private const int MSG_SUBTYPE_FBK_STL = 171;
        private const int MSG_SUBTYPE_FBK_CN1L = 224;
        private const int MSG_SUBTYPE_FBK_CN1H = 225;
        private const int MSG_SUBTYPE_FBK_CN2L = 226;
        private const int MSG_SUBTYPE_FBK_CN2H = 227;
        private const int MSG_SUBTYPE_FBK_CN3L = 228;
        private const int MSG_SUBTYPE_FBK_CN3H = 229;
        private const int MSG_SUBTYPE_FBK_CN4L = 230;
        private const int MSG_SUBTYPE_FBK_CN4H = 231;
        private const int MSG_SUBTYPE_FBK_CN5L = 232;
        private const int MSG_SUBTYPE_FBK_CN5H = 233;
        private const int MSG_SUBTYPE_FBK_CN6L = 234;
        private const int MSG_SUBTYPE_FBK_CN6H = 235;
        private const int MSG_SUBTYPE_FBK_CN7L = 236;
        private const int MSG_SUBTYPE_FBK_CN7H = 237;
        private const int MSG_SUBTYPE_FBK_CN8L = 238;
        private const int MSG_SUBTYPE_FBK_CN8H = 239;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Uim232()
        {
            // The delegate subscribed here is the one SearchDevice hands to the native library, so
            // OnSensorNotify only receives messages after a successful SearchDevice.
            mySensorNotify += new SENSOR_NOTIFY_CALLBACK(OnSensorNotify);
        }
        
        /// <summary>
        /// 析构函数
        /// </summary>
        public void Dispose()
        {
            // The exit call takes no communication ID, and m_nCommID keeps its value afterwards.
            UIM_RS232Exit();
        }

        /// <summary>
        /// Invoked by the native library with a pointer to a SensorMSG, which is copied into a
        /// managed struct before the switch reads it.
        /// </summary>
        public void OnSensorNotify(IntPtr pt)
        {
            SensorMSG data = (SensorMSG)Marshal.PtrToStructure(pt, typeof(SensorMSG));

            switch (data.subType)
            {
                case MSG_SUBTYPE_FBK_S1L:
                case MSG_SUBTYPE_FBK_S1H:
                    break;
                case MSG_SUBTYPE_FBK_STP:
                {
                    // nStation is a ushort, so it is never negative; the upper bound keeps the
                    // index inside the 256-entry m_bMoveFlag array.
                    if (data.nStation >= 0 && data.nStation < 256)
                    {
                        // Clearing the flag is what ends the wait loop in GotoPos and makes
                        // IsMoving report false.
                        m_bMoveFlag[data.nStation] = false;
                    }
                }
                    break;
            }
        }

        /// <summary>
        /// Returns the station addresses reported by the device, or null after showing a message
        /// box if opening the port, the handshake or the address query fails.
        /// </summary>
        public int[] SearchDevice(int nPort)
        {
            int nCommID = -1;
            
            // The native init reports success as 1; the baud rate is fixed at 9600.
            if (1 != UIM_RS232Init(ref nCommID, nPort, 9600))
            {
                MessageBox.Show(string.Format("Open com{0} failed!",nPort));
            }
            else
            {
                // The ID is stored as soon as the port opens, so it remains set even if the
                // handshake or the address query below fails.
                m_nCommID = nCommID;

                // The callback is registered before the handshake so that sensor messages have a
                // handler from the start.
                UIM_SetSensorNotify_CallBack(m_nCommID, mySensorNotify);

                if (1 != UIM_HandShake(m_nCommID))
                {
                    MessageBox.Show("UIM_HandShake failed!");
                }
                else
                {
                    int nSiteNum = -1;
                    IntPtr ptr = new IntPtr();
                    // UIM_GREG fills in the station count and a pointer to a native array of ints
                    // holding the addresses.
                    if (UIM_GREG(m_nCommID, ref nSiteNum, ref ptr))
                    {
                        int nOffset = 0;
                        int[] nSites = new int[nSiteNum];
                        for (int i = 0; i < nSiteNum; i++)
                        {
                            // Each address is read at a 4-byte step from the native buffer into a
                            // managed array; for example, with three stations the offsets are 0, 4
                            // and 8.
                            nSites[i] = (int)Marshal.PtrToStructure(new IntPtr(ptr.ToInt64() + nOffset), typeof(int));
                            nOffset += 4;
                        }
                        return nSites;
                    }
                    else
                    {
                        MessageBox.Show("UIM_GREG failed!");
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 零点归位
        /// </summary>
        public bool ResetZero(int nAddr, int nPos)
        {
            if (m_nCommID < 0)
                return false;
            // Selecting the station first is the pattern shared by ResetZero, Enable, GetMCFG,
            // SetMCFG and GotoPos.
            if (!UIM_ADR(m_nCommID, nAddr))
                return false;

            // nPos is passed as the origin argument, and true requests acknowledgement checking.
            return UIM_ORG(m_nCommID, nPos, nAddr, true);
        }

        /// <summary>
        /// 使能/inhibit
        /// </summary>
        public bool Enable(int nAddr,bool b)
        {
            if (m_nCommID < 0)
                return false;
            if (!UIM_ADR(m_nCommID,nAddr))
                return false;

            // true enables the drive with UIM_ENA, and false switches it off with UIM_OFF.
            if (b==true)
            {
                return UIM_ENA(m_nCommID, nAddr, true);
            }
            else
            {
                return UIM_OFF(m_nCommID, nAddr, true);
            }
        }
        
        /// <summary>
        /// 获取运动控制相关参数
        /// </summary>
        public bool GetMCFG(int nAddr, ref MCFGInfo info)
        {
            if (m_nCommID < 0)
                return false;
            if (!UIM_ADR(m_nCommID, nAddr))
                return false;

            return UIM_GetMCFGInfo(m_nCommID, ref info, nAddr);
        }
        
        /// <summary>
        /// 设置运动控制相关参数
        /// </summary>
        public bool SetMCFG(int nAddr, MCFGInfo info)
        {
            if (m_nCommID < 0)
                return false;
            if (!UIM_ADR(m_nCommID, nAddr))
                return false;
            
            // info is a by-value parameter, so anything the native call writes back through the
            // ref does not reach the caller.
            return UIM_SetMCFGInfo(m_nCommID, ref info, nAddr, true);
        }

        /// <summary>
        /// 获取光电类型
        /// </summary>
        public int GetIOState(int nAddr)
        {
            if (m_nCommID < 0)
                return 0;

            // Unlike the command methods, this query does not select the station with UIM_ADR
            // first.
            SFBKInfo data=new SFBKInfo();
            if (!UIM_SFBK(m_nCommID, ref data, nAddr))
                return 0;

            // Builds a bitmask: bit 0 for sensor 1, bit 1 for sensor 2 and bit 2 for sensor 3,
            // each set when the matching nD field equals 1. For example, nD1=1, nD2=0 and nD3=1
            // give 0x05. A failed read also returns 0, which looks the same as every sensor being
            // off.
            int nType = 0;
            // SENSOR-1
            if (data.nD1 == 1)
                nType |= 0x01;
            else
                nType = 0;

            // SENSOR-2
            if (data.nD2 == 1)
                nType |= 0x02;
            // SENSOR-3
            if (data.nD3 == 1)
                nType |= 0x04;
            return nType;
        }

        /// <summary>
        /// 是否运动中
        /// </summary>
        public bool IsMoving(int nAddr)
        {
            if (m_nCommID < 0)
                return false;        
            // nAddr must be between 0 and 255, or the array access throws
            // IndexOutOfRangeException.
            return m_bMoveFlag[nAddr];

        }
       
        /// <summary>
        /// 读取当前绝对坐标
        /// </summary>
        public bool GetPos(int nAddr, ref int nPos)
        {
            // The native call writes a 64-bit value, and the cast to int keeps only its low 32
            // bits.
            long lTmp = 0;
            if (UIM_GET_POS(m_nCommID, ref lTmp, nAddr))
            {
                nPos = (int)lTmp;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 驱动电机运动到指定坐标
        /// </summary>
        /// <param name="nPos">目标位置</param>
        /// <param name="spd">运动速度</param>
        /// <param name="bWaitForStop">是否等待到位</param>
        public bool GotoPos(int nAddr, int nPos, int spd, bool bWaitForStop)
        {
            if (m_nCommID < 0)
                return false;
            if (!UIM_ADR(m_nCommID, nAddr))
                return false;
            if (!UIM_SET_SPD(m_nCommID, spd, nAddr, true))
                return false;

           // The flag is set before the position command, so a stop notification arriving during
           // or right after the call clears it rather than being overwritten.
           m_bMoveFlag[nAddr] = true;
            
           if (!UIM_SET_POS(m_nCommID, nPos, nAddr, true))
           {
               // The flag is reset on failure so that IsMoving and later waits do not report a
               // move that never started.
               m_bMoveFlag[nAddr] = false;
               return false;
           }
            if (bWaitForStop)
            {
                // Polls every 20 ms with no timeout, blocking the calling thread until
                // OnSensorNotify receives the stop message for this station.
                while (IsMoving(nAddr))
                {
                    System.Threading.Thread.Sleep(20);
                }
            }

            return true;
        }

        #region private functions & members
        /// <summary>
        /// One motion flag per station address from 0 to 255, shared between the callback and the
        /// calling thread.
        /// </summary>
        private bool[] m_bMoveFlag = new bool[256];
        /// <summary>
        /// -1 means no port has been opened.
        /// </summary>
        private int m_nCommID=-1;
        #endregion

        #region
        /// <summary>
        /// One byte per configuration flag, laid out sequentially in the order the native struct
        /// expects; the trailing comments give each value's meaning.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MCFGInfo
        {
            public byte bANE;                        // 0-DirSignalConnection      1-PushToMove
            public byte bCHS;                        // 0-DirSignalConnection 1-PushToMove
            public byte bQEI;                        // 0-Disable 1-Enable
            public byte bQEM;                        // 0-1X Mode 1-2X Mode
            public byte bCM;                        // 0-Normal Close		1-Normal Open
            public byte bAM;						// 0-Normal Close		1-Normal Open
            public byte bDM;                        // 0-Normal Close		1-Normal Open
            public byte bSTLIE;						// 0-Disable 1-Enable
            public byte bORGIE;						// 0-Disable 1-Enable
            public byte bSTPIE;						// 0-Disable 1-Enable
            public byte bP4IE;						// 0-Disable 1-Enable
            public byte bS3IE;						// 0-Disable 1-Enable
            public byte bS2IE;						// 0-Disable 1-Enable
            public byte bS1IE;						// 0-Disable 1-Enable
        };

        /// <summary>
        /// GetIOState reads only nD1 to nD3; the analog fields are filled but not used here.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SFBKInfo
        {
            public uint nD1;
            public uint nD2;
            public uint nD3;
            public uint nAnalog;
            public float fAnalogV;
        };


        [StructLayout(LayoutKind.Sequential)]
        public struct STPData
        {
            public int nType;
            public int lVal;
        };

        /// <summary>
        /// The layout must match the native message; subType selects the case in OnSensorNotify,
        /// and nStation indexes m_bMoveFlag.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SensorMSG
        {
            public byte type;
            public byte subType;
            public ushort nStation;
            /// <summary>
            /// Not read from C#, but it is part of the marshalled layout.
            /// </summary>
            STPData stpData;
        };
        #endregion

        #region dll prototypes
        /// <summary>
        /// Init and HandShake return an int compared with 1, while the bool-returning imports are
        /// marshalled as 4-byte Win32 BOOL values by default.
        /// </summary>
        [DllImport("UIM_RS232.dll", CharSet = CharSet.Ansi)]
        extern static private int UIM_RS232Init(ref int nCommID, int nComPort,int nBaud);
        [DllImport("UIM_RS232.dll", CharSet = CharSet.Ansi)]
        extern static private void UIM_RS232Exit();
        [DllImport("UIM_RS232.dll", CharSet = CharSet.Ansi)]
        extern static private int UIM_HandShake(int nCommID);
        [DllImport("UIM_RS232.dll", CharSet = CharSet.Ansi)]
        extern static private void UIM_SetSensorNotify_CallBack(int nCommunicationID, SENSOR_NOTIFY_CALLBACK pFunc);
        [DllImport("UIM_RS232.dll", CharSet = CharSet.Ansi)]
        extern static private bool UIM_ORG(int nCommID, int nORG, int nAddr,bool bCheckACK);
        [DllImport("UIM_RS232.dll", CharSet = CharSet.Ansi)]
        extern static private bool UIM_ENA(int nCommID, int nAddr, bool bCheckACK);
        [DllImport("UIM_RS232.dll", CharSet = CharSet.Ansi)]
        extern static private bool UIM_OFF(int nCommID, int nAddr, bool bCheckACK);
        [DllImport("UIM_RS232.dll", CharSet = CharSet.Ansi)]
        extern static private bool UIM_SET_SPD(int nCommID, long lVal, int nAddr, bool bCheckACK);
        [DllImport("UIM_RS232.dll", CharSet = CharSet.Ansi)]
        extern static private bool UIM_SET_STP(int nCommID, long lVal, int nAddr, bool bCheckACK);
        [DllImport("UIM_RS232.dll", CharSet = CharSet.Ansi)]
        extern static private bool UIM_GET_STP(int nCommID, ref long lVal, int nAddr);
        [DllImport("UIM_RS232.dll", CharSet = CharSet.Ansi)]
        extern static private bool UIM_SET_POS(int nCommID, long lVal, int nAddr, bool bCheckACK);
        [DllImport("UIM_RS232.dll", CharSet = CharSet.Ansi)]
        extern static private bool UIM_GET_POS(int nCommID, ref long lVal, int nAddr);
        [DllImport("UIM_RS232.dll", CharSet = CharSet.Ansi)]
        extern static private bool UIM_ADR(int nCommID, int nSiteNum);
        [DllImport("UIM_RS232.dll", CharSet = CharSet.Ansi)]
        extern static private bool UIM_SET_QEC(int nCommID, long lVal, int nAddr, bool bCheckACK);
        [DllImport("UIM_RS232.dll", CharSet = CharSet.Ansi)]
        extern static private bool UIM_GET_QEC(int nCommID, ref long lVal, int nAddr);
        [DllImport("UIM_RS232.dll", CharSet = CharSet.Ansi)]
        extern static private bool UIM_GetMCFGInfo(int nCommID, ref MCFGInfo info, int nAddr);
        [DllImport("UIM_RS232.dll", CharSet = CharSet.Ansi)]
        extern static private bool UIM_SetMCFGInfo(int nCommID, ref MCFGInfo info, int nAddr, bool bCheckACK);
        /// <summary>
        /// The returned pointer refers to memory owned by the native library, which SearchDevice
        /// copies out immediately.
        /// </summary>
        [DllImport("UIM_RS232.dll", CharSet = CharSet.Ansi)]
        extern static private bool UIM_GREG(int nCommID, ref int nSiteNum, ref IntPtr nSites);
        [DllImport("UIM_RS232.dll", CharSet = CharSet.Ansi)]
        extern static private bool UIM_SFBK(int nCommID, ref SFBKInfo pSFBKInfo, int nAddr);

        #endregion
        #region 回调的声明
        /// <summary>
        /// The native callback signature: the only argument is a pointer to a SensorMSG.
        /// </summary>
        public delegate void SENSOR_NOTIFY_CALLBACK(IntPtr ptr);

        /// <summary>
        /// The combined delegate of this event is the object passed to
        /// UIM_SetSensorNotify_CallBack.
        /// </summary>
        public event SENSOR_NOTIFY_CALLBACK mySensorNotify;
        #endregion
    }
}
