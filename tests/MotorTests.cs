/*
 * Checks the motion layer of JMotorMgr and JMotor: saving and loading settings through an INI
 * file, converting lengths to pulses, and coordinated XY moves. The move tests cover calibration,
 * direction inversion, range limits, default speed, the prober-safety alarm and homing. Most tests
 * build an X/Y manager with NewMgrXY and then inspect axis state. Some capture console output,
 * where the MPC08 path's GoPos2 command line appears with the pulse counts sent to each axis. The
 * save/load test walks JMotor's public writable properties by reflection, so it also covers
 * value-type properties added later.
 */
using System;
using System.IO;
using System.Reflection;
using LorroviaTool;
using QuanoRo;
using QuanoRo.Motor;
using Xunit;

namespace Tests
{
    public class MotorTests
    {
        /// <summary>
        /// JMotor properties that the save/load test neither changes nor compares. EnableCali is
        /// among them because its loaded value is checked on its own after the calibration round
        /// trip.
        /// </summary>
        private static readonly string[] NotSaved = { "ID", "NodeID", "MotorType", "EnableCali", "AlreadyGoHome", "Coor", "PulseCoor" };

        /// <summary>
        /// The tests below fetch X and Y through GetMotorByID(0) and GetMotorByID(1), and X is on
        /// node 0, Y on node 1.
        /// </summary>
        private static JMotorMgr NewMgrXY()
        {
            JMotorMgr mgr = new JMotorMgr();
            mgr.AddMotor(new JMotor(JMotor.MOTOR_ID_X, 0, JMotor.MOTOR_MPC08));
            mgr.AddMotor(new JMotor(JMotor.MOTOR_ID_Y, 1, JMotor.MOTOR_MPC08));
            return mgr;
        }

        /// <summary>
        /// Console.Out is put back in finally, so a failing assertion inside the action doesn't
        /// leave later output going into the buffer. The result is everything written while the
        /// action ran.
        /// </summary>
        private static string CaptureOutput(Action action)
        {
            TextWriter old = Console.Out;
            StringWriter writer = new StringWriter();
            Console.SetOut(writer);
            try { action(); }
            finally { Console.SetOut(old); }
            return writer.ToString();
        }

        [Fact]
        public void SavedSettingsLoadIntoANewManager()
        {
            JMotorMgr mgr = NewMgrXY();
            mgr.MinSafeDistX = 12; mgr.MinSafeDistY = 13;
            mgr.ProberPinPosX1 = 1.5; mgr.ProberPinPosY1 = 2.5; mgr.ProberPinPosX2 = 3.5; mgr.ProberPinPosY2 = 4.5;
            // nValue grows once per property per axis, so every int and double gets a value no
            // other gets. For example, the first int property gets 2 on X and 3 on Y, and a double
            // at that point gets 2.25 and 3.25. Bools are flipped from their defaults instead.
            int nValue = 2;
            foreach (PropertyInfo prop in typeof(JMotor).GetProperties())
            {
                if (Array.IndexOf(NotSaved, prop.Name) >= 0 || !prop.CanWrite) continue;
                for (int i = 0; i < 2; i++)
                {
                    if (prop.PropertyType == typeof(bool)) prop.SetValue(mgr.GetMotorByIndex(i), !(bool)prop.GetValue(mgr.GetMotorByIndex(i)));
                    if (prop.PropertyType == typeof(double)) prop.SetValue(mgr.GetMotorByIndex(i), nValue + 0.25);
                    if (prop.PropertyType == typeof(int)) prop.SetValue(mgr.GetMotorByIndex(i), nValue);
                    nValue++;
                }
            }
            // A two-point calibration, standard 0 to real 0.1 and standard 10 to real 10.2. Only X
            // gets it, so after loading X should have calibration and Y should not.
            JMotorLinearCali cali = new JMotorLinearCali();
            cali.Add(0, 0.1, 1e-05);
            cali.Add(10, 10.2, 1e-05);
            cali.m_dInverErr = 0.05;
            mgr.GetMotorByID(0).LinearCali = cali;

            // The temp file is deleted right after reading and before the asserts, so a failing
            // assert doesn't leave it behind.
            string strFile = Path.GetTempFileName();
            JIniFile ini = new JIniFile(strFile);
            Assert.True(mgr.SaveAllMotorParam(ini));
            Assert.True(ini.WriteFile());

            JMotorMgr mgrRead = NewMgrXY();
            JIniFile iniRead = new JIniFile(strFile);
            Assert.True(iniRead.ReadFile());
            Assert.True(mgrRead.LaodAllMotorParam(iniRead));
            File.Delete(strFile);

            Assert.Equal(12, mgrRead.MinSafeDistX);
            Assert.Equal(13, mgrRead.MinSafeDistY);
            Assert.Equal(new[] { 1.5, 2.5, 3.5, 4.5 }, new[] { mgrRead.ProberPinPosX1, mgrRead.ProberPinPosY1, mgrRead.ProberPinPosX2, mgrRead.ProberPinPosY2 });
            foreach (PropertyInfo prop in typeof(JMotor).GetProperties())
            {
                // Class-typed properties are skipped here because two separately loaded objects
                // would compare by reference. The calibration is compared list by list below
                // instead.
                if (Array.IndexOf(NotSaved, prop.Name) >= 0 || !prop.CanWrite || prop.PropertyType.IsClass) continue;
                for (int i = 0; i < 2; i++)
                    Assert.Equal(prop.GetValue(mgr.GetMotorByIndex(i)), prop.GetValue(mgrRead.GetMotorByIndex(i)));
            }
            JMotor motorX = mgrRead.GetMotorByID(0);
            // EnableCali is never set above, so X on and Y off follows from which axis was given a
            // calibration before saving.
            Assert.True(motorX.EnableCali);
            Assert.False(mgrRead.GetMotorByID(1).EnableCali);
            // The expected values are object arrays because the lists' ToArray yields boxed
            // elements.
            Assert.Equal(new object[] { 0.0, 10.0 }, motorX.LinearCali.m_listStd.ToArray());
            Assert.Equal(new object[] { 0.1, 10.2 }, motorX.LinearCali.m_listReal.ToArray());
            Assert.Equal(0.05, motorX.LinearCali.m_dInverErr);
        }

        [Fact]
        public void AFileWithoutRotateFailsThatAxisLoad()
        {
            JMotorMgr mgr = NewMgrXY();
            // The file name is never read or written; only the in-memory Set and Save calls touch
            // this INI object.
            JIniFile ini = new JIniFile("unused.ini");
            mgr.SaveAllMotorParam(ini);
            ini.Set("MOTOR", "MOTOR1_ROTATE", "");
            ini.Set("MOTOR", "MOTOR0_MAXSPEED", "55");
            ini.Set("MOTOR", "MOTOR1_MAXSPEED", "66");

            JMotorMgr mgrRead = NewMgrXY();
            // With MOTOR1_ROTATE blank, loading the whole manager reports failure, yet X alone
            // still loads. Y keeps 100, the speed a new motor has here, and not the saved 66.
            Assert.False(mgrRead.LaodAllMotorParam(ini));
            Assert.True(mgrRead.GetMotorByID(0).LaodMotorParam(ini));
            Assert.Equal(55, mgrRead.GetMotorByID(0).MaxSpeed);
            Assert.Equal(100, mgrRead.GetMotorByID(1).MaxSpeed);
        }

        [Fact]
        public void LengthsConvertToPulsesOnLinearAndRotateAxes()
        {
            JMotor motor = new JMotor();
            motor.UnitPerRound = 5;
            motor.PulsePerRound = 1000;
            // 12.5 units at 5 units per round is 2.5 rounds, and at 1000 pulses per round that is
            // 2500 pulses.
            Assert.Equal(2500, motor.LenToPulse(12.5));
            Assert.Equal(12.5, motor.PulseToLen(2500));
            // -0.008 units is -1.6 pulses, which comes out as -2.
            Assert.Equal(-2, motor.LenToPulse(-0.008));

            motor.RotateAxis = true;
            // On a rotate axis a round is 360 rather than UnitPerRound: 90 / 360 = 0.25 round,
            // times 1000 gives 250 pulses.
            Assert.Equal(250, motor.LenToPulse(90));
            Assert.Equal(90.0, motor.PulseToLen(250));
        }

        [Fact]
        public void GotoXYHandsCalibratedInvertedPulsesToTheBoard()
        {
            JMotorMgr mgr = NewMgrXY();
            JMotor motorX = mgr.GetMotorByID(0);
            JMotor motorY = mgr.GetMotorByID(1);
            motorX.LinearCali = new JMotorLinearCali();
            motorX.LinearCali.Add(0, 0, 1e-05);
            motorX.LinearCali.Add(10, 20, 1e-05);
            motorX.EnableCali = true;
            motorY.DirInvert = true;
            int nChanged = 0;
            motorX.m_DelegateCoorChanged += () => nChanged++;

            string strOut = CaptureOutput(() => Assert.True(mgr.GotoXY(4, 3, 50, true)));

            // Y's 3 giving -3000 shows 1000 pulses per unit, negated by DirInvert. X's target 4
            // passes through the calibration (0→0, 10→20) to 2 and so 2000 pulses. Coor keeps the
            // requested 4, and the coordinate-changed delegate fires once for the move.
            Assert.Contains("Mpc08Board GoPos2 axis 0=2000 axis 1=-3000", strOut);
            Assert.Equal(4, motorX.Coor);
            Assert.Equal(3, motorY.Coor);
            Assert.Equal(1, nChanged);
            Assert.Equal(-3000, motorY.PulseCoor);
        }

        [Fact]
        public void GotoXYThatTheBoardRefusesKeepsThePosition()
        {
            JMotorMgr mgr = NewMgrXY();
            Assert.True(mgr.GotoXY(1, 2, 50, true));
            // With Y moved to node 4 the second move fails. Both coordinates, X's pulse count of
            // 1000 and the moving flag are left as after the first move.
            mgr.GetMotorByID(1).NodeID = 4;

            Assert.False(mgr.GotoXY(4, 3, 50, true));
            Assert.Equal(1, mgr.X);
            Assert.Equal(2, mgr.Y);
            Assert.Equal(1000, mgr.GetMotorByID(0).PulseCoor);
            Assert.False(mgr.IsMoving);
        }

        [Fact]
        public void GotoXYOutsideTheRangeMovesNothing()
        {
            JMotorMgr mgr = NewMgrXY();
            mgr.GetMotorByID(1).MaxCoor = 100;

            // Y's 150 is over MaxCoor 100, so the move is refused before any board command. X also
            // stays at 0 even though 1 is within its range.
            string strOut = CaptureOutput(() => Assert.False(mgr.GotoXY(1, 150, 50, true)));

            Assert.DoesNotContain("GoPos2", strOut);
            Assert.Equal(0, mgr.X);
            mgr.GetMotorByID(1).EnableCheckCoor = false;
            Assert.True(mgr.GotoXY(1, 150, 50, true));
            Assert.Equal(150, mgr.Y);
        }

        internal class SpeedMgr : JMotorMgr
        {
            public double m_dSpeed;
            /// <summary>
            /// Records the speed the four-argument overload receives. PanelTests also uses it to
            /// see which speed a jog passes on.
            /// </summary>
            public override bool GotoXY(double x, double y, double dSpeed, bool bWaitForStop)
            {
                m_dSpeed = dSpeed;
                return base.GotoXY(x, y, dSpeed, bWaitForStop);
            }
        }

        [Fact]
        public void GotoXYWithoutSpeedUsesTheSmallerMaxSpeed()
        {
            SpeedMgr mgr = new SpeedMgr();
            mgr.AddMotor(new JMotor(0, 0, 0) { MaxSpeed = 80 });
            mgr.AddMotor(new JMotor(1, 1, 0) { MaxSpeed = 30 });
            // The overload without a speed reaches the four-argument one with 30, the smaller of
            // the two MaxSpeed values 80 and 30.
            Assert.True(mgr.GotoXY(1, 2, true));
            Assert.Equal(30, mgr.m_dSpeed);
        }

        [Fact]
        public void UnsafeProberRefusesMovesThatCheckIt()
        {
            JMotorMgr mgr = NewMgrXY();
            mgr.ProberIsSafe = false;
            JMotor motorX = mgr.GetMotorByID(0);

            // With ProberIsSafe false the move is refused and raises a dialog that CloseWhenShown
            // reports as "Alarm", and X stays at 0. GoPos with the extra false argument does not
            // check the prober, so it succeeds.
            Assert.Equal("Alarm", Dialogs.CloseWhenShown(() => Assert.False(mgr.GotoXY(5, 5, true))));
            Assert.Equal(0, motorX.Coor);
            Dialogs.CloseWhenShown(() => Assert.False(motorX.GoPos(5, 10, true)));
            Assert.True(motorX.GoPos(5, 10, true, false));
        }

        [Theory]
        [InlineData(true, false)]
        [InlineData(false, true)]
        public void GoHomeXYHomesTheAxesWithHoming(bool bHomeX, bool bHomeY)
        {
            JMotorMgr mgr = new JMotorMgr();
            TestAxis motorX = new TestAxis(0) { EnableHome = bHomeX };
            TestAxis motorY = new TestAxis(1) { EnableHome = bHomeY };
            mgr.AddMotor(motorX);
            mgr.AddMotor(motorY);
            // GoHomeXY returns true in both cases but calls GoHome only on the axis that has
            // EnableHome set.
            Assert.True(mgr.GoHomeXY(true, true));
            Assert.Equal(bHomeX, motorX.m_listCalls.Contains("GoHome"));
            Assert.Equal(bHomeY, motorY.m_listCalls.Contains("GoHome"));
        }
    }
}
