/*
 * Owns the serial link to all motors. Open starts a 9600-baud port whose DataReceived handler
 * appends raw bytes to a shared buffer, and a background thread cuts that buffer into frames that
 * end in 0xFF. Discovery frames create UimMotor objects and query each new motor, while every
 * other frame goes to the motor whose ID matches its byte 1. Outgoing commands from every motor
 * pass through SendUimFrame, which addresses the target first when it differs from the previous
 * one. Motor parameters are saved to and loaded from the UIMMOTOR section of an ini file, keyed by
 * motor ID.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;
using LorroviaTool;

namespace UimMotorInterface
{
    public class UimMotorMgr:IDisposable
    {
        /// <summary>
        /// Holds the discovered motors in discovery order. Open creates the list, and before the
        /// first Open it stays null, which GetMotorCount and the lookups treat as no motors.
        /// </summary>
        private ArrayList m_arraymotors;
        private SerialPort m_portSerial;
        private Thread m_threadReceiveParse = null;
        /// <summary>
        /// Filled by the port's event thread and drained by the parse thread. Both lock on the list
        /// itself.
        /// </summary>
        private List<byte> m_listReceiveBufferBytes = new List<byte>(4096);//缓冲区

        public UimMotorMgr()
        {
        }
        ~UimMotorMgr()
        {
            // The finalizer only stops the parse thread and leaves the port to Dispose.
            if (m_threadReceiveParse != null)
            {
                this.m_threadReceiveParse.Abort();
                m_threadReceiveParse = null;
            }
        }
        public void Dispose()
        {
            // Dispose is also called at the start of Open, so reopening first drops the previous
            // thread and port. The motor list is left for Open to replace.
            if (m_threadReceiveParse != null)
            {
                this.m_threadReceiveParse.Abort();
                m_threadReceiveParse = null;
            }
            if (m_portSerial != null)
            {
                m_portSerial.Close();
                m_portSerial = null;
            }
        }
        public bool Open(string strPortName)
        {
            try
            {
                Dispose();
                // Every Open starts with an empty motor list, so motors have to be rediscovered
                // through the reply to gRE;.
                m_arraymotors = new ArrayList();
                
                //Open
                m_portSerial = new SerialPort(strPortName, 9600, System.IO.Ports.Parity.None, 8, StopBits.One);
                m_portSerial.Open();
                // The handler and the parse thread are in place before Reg sends, so the discovery
                // reply is buffered and parsed.
                this.m_portSerial.DataReceived += new SerialDataReceivedEventHandler(Com_DataReceived);

                //启动解析线程
                this.m_threadReceiveParse = new Thread(new ThreadStart(this.ThreadReceiveParse));
                // As a background thread, it does not keep the process alive after the forms
                // close.
                this.m_threadReceiveParse.IsBackground = true;
                this.m_threadReceiveParse.Start();

                //发送GRE;
                Reg();

                return true;
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
                return false;
            }
        }
        private void Com_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Events from a port replaced by a later Open, or closed by Dispose, are ignored.
            if (m_portSerial != sender)
                return;
            // Reads only what is buffered right now. Frame boundaries are found later by the parse
            // thread.
            byte[] readBuffer = new byte[m_portSerial.BytesToRead];
            m_portSerial.Read(readBuffer, 0, readBuffer.Length);
            Monitor.Enter(m_listReceiveBufferBytes);
            m_listReceiveBufferBytes.AddRange(readBuffer);
            Monitor.Exit(m_listReceiveBufferBytes);
        }
        /// <summary>
        /// Each pass removes at most one frame: everything up to and including the first 0xFF. With
        /// buffered bytes cc 05 b0 … ff aa …, the frame runs from cc through ff, and the rest waits
        /// for its own 0xFF. The loop sleeps 10 ms only when no frame was found, so a backlog
        /// drains without delay.
        /// </summary>
        private void ThreadReceiveParse()
        {
            while (true)
            {
                byte[] byteFrame = null;

                Monitor.Enter(m_listReceiveBufferBytes);
                if (m_listReceiveBufferBytes.Count > 0)
                {
                    int index = -1;
                    for (int i = 0; i < m_listReceiveBufferBytes.Count; i++)
                    {
                        if (m_listReceiveBufferBytes[i] == 0xFF)
                        {
                            index = i;
                            break;
                        }
                    }

                    if (index != -1)
                    {
                        byteFrame = new byte[index + 1];
                        m_listReceiveBufferBytes.CopyTo(0, byteFrame, 0, index + 1);
                        m_listReceiveBufferBytes.RemoveRange(0, index+1);
                    }

                }
                Monitor.Exit(m_listReceiveBufferBytes);

                // HandleReceiveCmd runs outside the lock so the event thread can keep appending
                // while a frame is handled.
                if (byteFrame != null && byteFrame.Length != 0)
                {
                    HandleReceiveCmd(byteFrame);
                }
                else
                {
                    Thread.Sleep(10);
                }
            }
        }
        private void HandleReceiveCmd(byte[] byteReceiveDatas)
        {
            try
            {
                // Frames of two bytes or fewer are dropped.
                if (byteReceiveDatas.Length > 2)
                {
                    byte b1 = byteReceiveDatas[1];

                    if ((byteReceiveDatas[0] == 0xcc) && (byteReceiveDatas[2] == 0xd0))
                    {
                        // A 0xcc frame with 0xd0 in byte 2 lists ids in bytes 3–10. Each id of 5
                        // or more that is not yet known gets a UimMotor and an MDL<id>; query, and
                        // ids below 5 are skipped. Such a frame shorter than 11 bytes throws, and
                        // the error is shown in a message box.
                        for (int i = 3; i <= 10; i++)
                        {
                            byte b = byteReceiveDatas[i];
                            if (b >= 5)
                            {
                                if (this.GetMotorByID(b) == null)
                                {
                                    UimMotor motor = new UimMotor(this, b);
                                    m_arraymotors.Add(motor);

                                    string strCmd = string.Format("MDL{0};",b);
                                    this.SendUimFrame(b, strCmd);
                                }
                            }
                        }
                        return;
                    }
                    else 
                    {
                        if (m_arraymotors != null)
                        {
                            // Other frames go to the first motor whose ID equals byte 1, and
                            // frames for unknown ids are dropped.
                            foreach (UimMotor motor in m_arraymotors)
                            {
                                if (motor.ID == b1)
                                {
                                    motor.NewFrame(byteReceiveDatas);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Starts at -1, so the first Reg sends gRE; with no ADR prefix. Open does not reset it.
        /// </summary>
        private int m_nLastId = -1;
        /// <summary>
        /// Writes ASCII text, sending an ADR&lt;id&gt;; command first only when id differs from the
        /// last target. For example, commands to 5, 5, 6 send ADR5;, cmd, cmd, ADR6;, cmd. Returns
        /// false without an open port or when a write throws.
        /// </summary>
        public bool SendUimFrame(int id, string strFrame)
        {
            try
            {
                if (m_portSerial != null)
                {
                    if (id != m_nLastId)
                    {
                        //发送ADR
                        string strCmd = "ADR" + id.ToString() + ";";
                        byte[] cmdbuf = System.Text.ASCIIEncoding.ASCII.GetBytes(strCmd);
                        m_portSerial.Write(cmdbuf, 0, cmdbuf.Length);
                        m_nLastId = id;
                    }

                    byte[] sendbyteDatas = System.Text.ASCIIEncoding.ASCII.GetBytes(strFrame);
                    m_portSerial.Write(sendbyteDatas, 0, sendbyteDatas.Length);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }
        public bool Reg()
        {
            // Using id -1 makes every real motor id count as a change, so the next command to any
            // motor is addressed first.
            if (!SendUimFrame(-1, "gRE;"))
                return false;
            return true;
        }
        /// <summary>
        /// Searches the list linearly and returns null when there is no match or before Open.
        /// </summary>
        public UimMotor GetMotorByID(byte id)
        {
            try
            {
                if (m_arraymotors == null)
                    return null;
                foreach (UimMotor motor in m_arraymotors)
                {
                    if (motor.ID == id)
                    {
                        return motor;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 获取Motor数目
        /// </summary>
        /// <returns>返回Motor的数目</returns>
        public int GetMotorCount()
        {
            if (m_arraymotors == null)
                return 0;
            return m_arraymotors.Count;
        }
        /// <summary>
        /// Indexes follow discovery order, which is also the order the form lists the motors in. An
        /// out-of-range index gives null.
        /// </summary>
        public UimMotor GetMotorByIndex(int index)
        {
            try
            {
                if (m_arraymotors == null)
                    return null;
                else if (index < 0 || index >= m_arraymotors.Count)
                    return null;

                else
                    return (UimMotor)m_arraymotors[index];
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 保存所有电机参数
        /// </summary>
        /// <param name="strFile">保存配置文件</param>
        /// <returns></returns>
        public bool SaveAllMotorParam(string strFile)
        {
            // Reads the existing file before setting keys, then writes COUNT plus ten MOTOR<id>_…
            // keys per motor. Keys are named by motor ID rather than index, so a motor discovered
            // at another position reloads its own values. Numbers use ToString with the current
            // culture, and booleans become True or False, which LaodAllMotorParam parses back.
            JIniFile ini = new JIniFile(strFile);
            ini.ReadFile();
            ini.Set("UIMMOTOR", "COUNT", GetMotorCount().ToString());
            string strIndexName;
            for (int i = 0; i < this.GetMotorCount(); i++)
            {
                UimMotor motor = GetMotorByIndex(i);
                strIndexName = string.Format("MOTOR{0}_ROTATE", motor.ID);
                ini.Set("UIMMOTOR", strIndexName, motor.m_bRotateAxis.ToString());
                strIndexName = string.Format("MOTOR{0}_UNITPERROUND", motor.ID);
                ini.Set("UIMMOTOR", strIndexName, motor.m_fUnitPerRound.ToString());
                strIndexName = string.Format("MOTOR{0}_PULSEPERROUND", motor.ID);
                ini.Set("UIMMOTOR", strIndexName, motor.m_fPulsePerRound.ToString());
                strIndexName = string.Format("MOTOR{0}_MINSPEED", motor.ID);
                ini.Set("UIMMOTOR", strIndexName, motor.m_nMinSpeed.ToString());
                strIndexName = string.Format("MOTOR{0}_MAXSPEED", motor.ID);
                ini.Set("UIMMOTOR", strIndexName, motor.m_nMaxSpeed.ToString());
                strIndexName = string.Format("MOTOR{0}_ACCTIME", motor.ID);
                ini.Set("UIMMOTOR", strIndexName, motor.m_nAccelerateTimeMs.ToString());
                strIndexName = string.Format("MOTOR{0}_DECTIME", motor.ID);
                ini.Set("UIMMOTOR", strIndexName, motor.m_nDecelerateTimeMs.ToString());
                strIndexName = string.Format("MOTOR{0}_HAVEHOME", motor.ID);
                ini.Set("UIMMOTOR", strIndexName, motor.m_bEnableHome.ToString());
                strIndexName = string.Format("MOTOR{0}_HOMESPEED", motor.ID);
                ini.Set("UIMMOTOR", strIndexName, motor.m_nHomeSpeed.ToString());
                strIndexName = string.Format("MOTOR{0}_HOMEDIR", motor.ID);
                ini.Set("UIMMOTOR", strIndexName, motor.m_bHomeDirNegative.ToString());
            }
            return ini.WriteFile();
        }

        /// <summary>
        /// 载入所有电机参数
        /// </summary>
        /// <param name="strFile">参数文件</param>
        /// <returns></returns>
        public bool LaodAllMotorParam(string strFile)
        {
            JIniFile ini = new JIniFile(strFile);
            // Returns false only when the file cannot be read. Values are applied only to motors
            // already discovered, and COUNT is never read.
            if (!ini.ReadFile())
            {
                return false;
            }
            string strIndexName;
            for (int i = 0; i < this.GetMotorCount(); i++)
            {
                UimMotor motor = GetMotorByIndex(i);
                string strValue;
                strIndexName = string.Format("MOTOR{0}_ROTATE", motor.ID);
                strValue = ini.Get("UIMMOTOR", strIndexName);
                // A motor without a ROTATE entry keeps all its current values, while any other
                // missing or empty key leaves just that field unchanged. A value that does not
                // parse throws out of this method.
                if (strValue == null || strValue.Length <= 0)
                    continue;
                motor.m_bRotateAxis = Boolean.Parse(strValue);
                
                strIndexName = string.Format("MOTOR{0}_UNITPERROUND", motor.ID);
                strValue = ini.Get("UIMMOTOR", strIndexName);
                if (strValue != null && strValue.Length > 0)
                    motor.m_fUnitPerRound = float.Parse(strValue);
               
                strIndexName = string.Format("MOTOR{0}_PULSEPERROUND", motor.ID);
                strValue = ini.Get("UIMMOTOR", strIndexName);
                if (strValue != null && strValue.Length > 0)
                    motor.m_fPulsePerRound = float.Parse(strValue);

                strIndexName = string.Format("MOTOR{0}_MINSPEED", motor.ID);
                strValue = ini.Get("UIMMOTOR", strIndexName);
                if (strValue != null && strValue.Length > 0)
                    motor.m_nMinSpeed = int.Parse(strValue);

                strIndexName = string.Format("MOTOR{0}_MAXSPEED", motor.ID);
                strValue = ini.Get("UIMMOTOR", strIndexName);
                if (strValue != null && strValue.Length > 0)
                    motor.m_nMaxSpeed = int.Parse(strValue);

                strIndexName = string.Format("MOTOR{0}_ACCTIME", motor.ID);
                strValue = ini.Get("UIMMOTOR", strIndexName);
                if (strValue != null && strValue.Length > 0)
                    motor.m_nAccelerateTimeMs = int.Parse(strValue);

                strIndexName = string.Format("MOTOR{0}_DECTIME", motor.ID);
                strValue = ini.Get("UIMMOTOR", strIndexName);
                if (strValue != null && strValue.Length > 0)
                    motor.m_nDecelerateTimeMs = int.Parse(strValue);

                strIndexName = string.Format("MOTOR{0}_HAVEHOME", motor.ID);
                strValue = ini.Get("UIMMOTOR", strIndexName);
                if (strValue != null && strValue.Length > 0)
                    motor.m_bEnableHome = Boolean.Parse(strValue);
                
                strIndexName = string.Format("MOTOR{0}_HOMESPEED", motor.ID);
                strValue = ini.Get("UIMMOTOR", strIndexName);
                if (strValue != null && strValue.Length > 0)
                    motor.m_nHomeSpeed = int.Parse(strValue);

                strIndexName = string.Format("MOTOR{0}_HOMEDIR", motor.ID);
                strValue = ini.Get("UIMMOTOR", strIndexName);
                if (strValue != null && strValue.Length > 0)
                    motor.m_bHomeDirNegative = Boolean.Parse(strValue);
            }
            return true;
        }

    }
}
