/*
 * Tests UimMotorMgr and UimMotor against the stub device from UimDevice. The tests cover motor
 * registration on Open, commands and their replies, recovery from bad frames, unanswered commands,
 * settings files, the parameter form and frame decoding. The helper Open connects, starts
 * SerialPortPump and waits for both motors. Private fields such as the firmware info, the last
 * command text, the receive thread and the serial port are read by reflection through the Private
 * binding flags.
 */
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using UimMotorInterface;
using Xunit;

namespace Tests
{
    public class UimMotorTests
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        private static UimMotorMgr Open(UimDevice device)
        {
            UimMotorMgr mgr = new UimMotorMgr();
            Assert.True(mgr.Open(device.Path));
            SerialPortPump.Start(mgr);
            // The tests start only after two motors are registered and the second has a nonzero
            // firmware version, or after the 2 s wait runs out.
            UimDevice.WaitFor(() => mgr.GetMotorCount() == 2 && Firmware(mgr.GetMotorByIndex(1)) != 0);
            return mgr;
        }

        private static int Firmware(UimMotor motor)
        {
            return ((MDL_INFO_OBJ)typeof(UimMotor).GetField("m_objMDLInfo", Private).GetValue(motor)).uiFirewareVersion;
        }

        private static string LastCommand(UimMotor motor)
        {
            return (string)typeof(UimMotor).GetField("m_strCurCmd", Private).GetValue(motor);
        }

        [Fact]
        public void OpenRegistersTheMotorsOfTheDevice()
        {
            using (UimDevice device = new UimDevice())
            {
                UimMotorMgr mgr = Open(device);
                // The thread and port are captured before the second Open so they can be checked
                // after it.
                Thread thread = (Thread)typeof(UimMotorMgr).GetField("m_threadReceiveParse", Private).GetValue(mgr);
                Assert.Equal(2, mgr.GetMotorCount());
                Assert.Equal(5, mgr.GetMotorByIndex(0).ID);
                Assert.Same(mgr.GetMotorByIndex(1), mgr.GetMotorByID(6));
                Assert.Null(mgr.GetMotorByID(7));
                Assert.Null(mgr.GetMotorByIndex(2));
                Assert.Equal(1234, Firmware(mgr.GetMotorByID(5)));
                Assert.Equal(1234, Firmware(mgr.GetMotorByID(6)));
                Assert.True(thread.IsBackground);

                SerialPort port = (SerialPort)typeof(UimMotorMgr).GetField("m_portSerial", Private).GetValue(mgr);
                // Reopening on the same path succeeds, closes the earlier port and lets the
                // earlier receive thread end within 2 s. Dispose then closes the new port.
                Assert.True(mgr.Open(device.Path));
                Assert.False(port.IsOpen);
                Assert.True(thread.Join(2000));
                port = (SerialPort)typeof(UimMotorMgr).GetField("m_portSerial", Private).GetValue(mgr);
                mgr.Dispose();
                Assert.False(port.IsOpen);
            }
        }

        [Fact]
        public void MotorCommandsRunOnTheDevice()
        {
            using (UimDevice device = new UimDevice())
            using (UimMotorMgr mgr = Open(device))
            {
                UimMotor motor = mgr.GetMotorByID(6);
                Assert.True(motor.SendAdd());
                Assert.True(motor.Enable());
                Assert.True(motor.MFC.bAM && motor.MFC.bDM);
                // Clearing MFC before GetMCF shows that the flags come back from the device.
                motor.MFC = new MCF_INFO_OBJ();
                Assert.True(motor.GetMCF());
                Assert.True(motor.MFC.bAM && motor.MFC.bDM && !motor.MFC.bCM);

                // After a waited move the last command sent is "POS;". Zeroing sets the pulse
                // position to 0, and an unwaited move followed by UpdatePosition reads back -1234.
                Assert.True(motor.GotoPosition(90f, 45f, true));
                Assert.Equal(800, motor.PulsePosition);
                Assert.Equal("POS;", LastCommand(motor));
                Assert.True(motor.ResetPositionToZero());
                Assert.Equal(0, motor.PulsePosition);
                Assert.True(motor.GotoPosition(-1234, 500, false));
                Assert.True(motor.UpdatePosition());
                Assert.Equal(-1234, motor.PulsePosition);

                // Changing only the acceleration time and calling UpdateMotionParam sends the full
                // motion command shown.
                motor.m_nAccelerateTimeMs = 700;
                Assert.True(motor.UpdateMotionParam());
                Assert.Equal("{mACC=7000;mDEC=9800;mMSS=100;mMDS=100;};", LastCommand(motor));
            }
        }

        [Fact]
        public void AShortFrameOrALostEndFrameLeavesTheMotorUsable()
        {
            using (UimDevice device = new UimDevice())
            using (UimMotorMgr mgr = Open(device))
            {
                UimMotor motor = mgr.GetMotorByID(5);
                // A truncated frame raises a dialog, which is closed here. UpdatePosition must
                // still finish within 5 s afterwards.
                Dialogs.CloseWhenShown(() => motor.NewFrame(new byte[] { 0xaa, 5, 0x20, 0xff }));
                Assert.True(Task.Run(() => motor.UpdatePosition()).Wait(5000));

                motor.MFC = new MCF_INFO_OBJ { bAM = true, bDM = true };
                Assert.True(motor.SetMCF());
                // A waited move then ends within 10 s with success at 800. A following unwaited
                // move also returns promptly.
                Task<bool> move = Task.Run(() => motor.GotoPosition(800, 1000, true));
                Assert.True(move.Wait(10000));
                Assert.True(move.Result);
                Assert.Equal(800, motor.PulsePosition);
                Assert.True(Task.Run(() => motor.GotoPosition(0, 1000, false)).Wait(5000));
            }
        }

        [Fact]
        public void ACommandTheDeviceNeverAnswersFailsAfterItsWait()
        {
            using (UimDevice device = new UimDevice())
            using (UimMotorMgr mgr = Open(device))
            {
                // Motor 9 does not exist on the device, so Enable waits at least 1.5 s and then
                // fails. A motor with no manager fails UpdatePosition.
                UimMotor motor = new UimMotor(mgr, 9);
                System.DateTime start = System.DateTime.Now;
                Assert.False(motor.Enable());
                Assert.True((System.DateTime.Now - start).TotalMilliseconds >= 1500);
                Assert.False(new UimMotor(null, 5).UpdatePosition());
            }
        }

        [Fact]
        public void MotorSettingsSaveAndLoad()
        {
            string strFile = Path.GetTempFileName();
            using (UimDevice device = new UimDevice())
            using (UimMotorMgr mgr = Open(device))
            {
                UimMotor motor = mgr.GetMotorByID(5);
                FieldInfo[] fields = typeof(UimMotor).GetFields(BindingFlags.Public | BindingFlags.Instance);
                object[] saved = new object[fields.Length];
                // Every public bool, int and float field gets a value unique to its index (int 10
                // + i, float 0.5 + i, bools flipped). Fields of other types keep their value, and
                // all fields are recorded.
                for (int i = 0; i < fields.Length; i++)
                {
                    if (fields[i].FieldType == typeof(bool)) fields[i].SetValue(motor, !(bool)fields[i].GetValue(motor));
                    if (fields[i].FieldType == typeof(int)) fields[i].SetValue(motor, 10 + i);
                    if (fields[i].FieldType == typeof(float)) fields[i].SetValue(motor, 0.5f + i);
                    saved[i] = fields[i].GetValue(motor);
                }
                Assert.True(mgr.SaveAllMotorParam(strFile));

                UimMotorMgr other = new UimMotorMgr();
                // Loading from a file that doesn't exist fails.
                Assert.False(other.LaodAllMotorParam(strFile + ".missing"));
                UimMotor reset = new UimMotor(mgr, 5);
                // Resetting to a fresh motor's values first means the compare below can only pass
                // if loading restored them.
                for (int i = 0; i < fields.Length; i++)
                    fields[i].SetValue(motor, fields[i].GetValue(reset));
                Assert.True(mgr.LaodAllMotorParam(strFile));
                for (int i = 0; i < fields.Length; i++)
                    Assert.Equal(saved[i], fields[i].GetValue(motor));
            }
            File.Delete(strFile);
        }

        [Fact]
        public void ParamFormWritesEditsBackAndSendsThem()
        {
            using (UimDevice device = new UimDevice())
            using (UimMotorMgr mgr = Open(device))
            {
                FormUimMotorParam dlg = new FormUimMotorParam();
                dlg.MotorMgr = mgr;
                // The form lists Motor5 and Motor6, and motor 5 starts with an acceleration time
                // of 500. The non-numeric "fast" for max speed is not taken, so it stays 5000.
                // Selecting motor 6 before OK keeps motor 5's edit of 300, and OK sends a motion
                // command to each motor.
                Dialogs.WhenShown(form =>
                {
                    ComboBox combo = Dialogs.Find<ComboBox>(form, "comboBox1");
                    Assert.Equal(new object[] { "Motor5", "Motor6" }, new object[] { combo.Items[0], combo.Items[1] });
                    Assert.Equal("500", Dialogs.Find<TextBox>(form, "textBoxAccelerateTimeMs").Text);
                    Dialogs.Find<TextBox>(form, "textBoxAccelerateTimeMs").Text = "300";
                    Dialogs.Find<TextBox>(form, "textBoxMaxSpeed").Text = "fast";
                    combo.SelectedIndex = 1;
                    Dialogs.Find<TextBox>(form, "textBoxMinSpeed").Text = "150";
                    Dialogs.Find<Button>(form, "buttonOK").PerformClick();
                }, () => dlg.ShowDialog());

                Assert.Equal(300, mgr.GetMotorByID(5).m_nAccelerateTimeMs);
                Assert.Equal(5000, mgr.GetMotorByID(5).m_nMaxSpeed);
                Assert.Equal("{mACC=16333;mDEC=9800;mMSS=100;mMDS=100;};", LastCommand(mgr.GetMotorByID(5)));
                Assert.Equal("{mACC=9700;mDEC=9700;mMSS=150;mMDS=150;};", LastCommand(mgr.GetMotorByID(6)));
            }
        }

        [Fact]
        public void FramesDecodeTheMcfBitsAndTheBasicAck()
        {
            // A motor with no manager still decodes frames passed to NewFrame. The asserts fix the
            // MCF bits and basic-ack fields the two frames must produce.
            UimMotor motor = new UimMotor(null, 5);
            motor.NewFrame(new byte[] { 0xaa, 5, 0xb0, 0x02, 0x02, 0x11, 0xff });
            Assert.Equal((uint)((1 << 15) | (1 << 8) | (1 << 4) | 1), motor.MFC.Get());
            Assert.True(motor.MFC.bANE && motor.MFC.bDM && motor.MFC.bSTPIE && motor.MFC.bS1IE);
            Assert.False(motor.MFC.bAM || motor.MFC.bCHS || motor.MFC.bS2IE);

            motor.NewFrame(new byte[] { 0xaa, 5, 0x54, 20, 0, 0x03, 0x68, 0x0f, 0x7f, 0x7f, 0x76, 0x2e, 0xff });
            BASIC_ACK_OBJ ack = (BASIC_ACK_OBJ)typeof(UimMotor).GetField("m_objBasicAck", Private).GetValue(motor);
            Assert.Equal(4u, ack.uiMCS);
            Assert.True(ack.bDIR && ack.bACR);
            Assert.False(ack.bENA);
            Assert.Equal(20u, ack.uiCUR);
            Assert.Equal(488u, ack.uiSPD);
            // uiSTP is unsigned, so a step count of -1234 is expected as its two's-complement
            // value.
            Assert.Equal(unchecked((uint)-1234), ack.uiSTP);
        }
    }
}
