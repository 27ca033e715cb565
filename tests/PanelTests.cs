/*
 * Drives the WinForms motor panels against managers made of TestAxis motors, whose GoPos and
 * GoHome calls are recorded in m_listCalls. Each test hosts a panel with Dialogs.Host, finds child
 * controls by designer name with Dialogs.Find, and works it through OnKeyDown, button clicks or
 * the public click handlers. The jog step is read from "cqLabelTextBox1" and the coordinates are
 * shown with three decimals in textBox1 to textBox3. Together XY jogs go through the manager and
 * leave the axis call lists empty. Separate-axis jogs, Z jogs and rotate jogs call the axis's own
 * GoPos and show up in the list. Axes with EnableHome stay locked until they are homed.
 */
using System.Windows.Forms;
using LorroviaControl;
using QuanoRo;
using QuanoRo.Motor;
using Xunit;

namespace Tests
{
    public class PanelTests
    {
        /// <summary>
        /// Each id serves as both the motor ID and the node of its TestAxis.
        /// </summary>
        private static JMotorMgr NewMgr(params int[] ids)
        {
            JMotorMgr mgr = new JMotorMgr();
            foreach (int id in ids) mgr.AddMotor(new TestAxis(id));
            return mgr;
        }

        /// <summary>
        /// The panel must report the key as handled; a null sender is accepted.
        /// </summary>
        private static void Key(MotorMovePanel panel, Keys key)
        {
            Assert.True(panel.OnKeyDown(null, new KeyEventArgs(key)));
        }

        [Fact]
        public void MovePanelJogsXYThroughTheManager()
        {
            JMotorMgr mgr = NewMgr(0, 1);
            MotorMovePanel panel = new MotorMovePanel();
            panel.Mgr = mgr;
            using (Dialogs.Host(panel))
            {
                // With a step of 2, Right gives X 2 and two Ups give Y 4. Then Left, Down and the
                // X-up button leave (2, 2). Nothing reaches X's own GoPos, so the XY moves went
                // through the manager.
                Dialogs.Find<JLabelTextBox>(panel, "cqLabelTextBox1").EditText = "2";
                Key(panel, Keys.Right);
                Key(panel, Keys.Up);
                Key(panel, Keys.Up);
                Assert.Equal(2, mgr.X);
                Assert.Equal(4, mgr.Y);
                Assert.Equal("2.000", Dialogs.Find<TextBox>(panel, "textBox1").Text);
                Assert.Equal("4.000", Dialogs.Find<TextBox>(panel, "textBox2").Text);
                Key(panel, Keys.Left);
                Key(panel, Keys.Down);
                Dialogs.Find<Button>(panel, "buttonXUP").PerformClick();
                Assert.Equal(2, mgr.X);
                Assert.Equal(2, mgr.Y);
                Assert.Empty(((TestAxis)mgr.GetMotorByID(0)).m_listCalls);

                Dialogs.Find<Button>(panel, "buttonMoveToHome").PerformClick();
                Assert.Equal(0, mgr.X);
                Assert.Equal(0, mgr.Y);
                // Without DisMoveTogether the per-axis move-to-home button is hidden.
                Assert.False(Dialogs.Find<Button>(panel, "buttonMoveToHomeX").Visible);
            }
        }

        [Fact]
        public void PageKeysStepThroughTheStepSizes()
        {
            MotorMovePanel panel = new MotorMovePanel();
            panel.Mgr = NewMgr(0, 1);
            using (Dialogs.Host(panel))
            {
                JLabelTextBox step = Dialogs.Find<JLabelTextBox>(panel, "cqLabelTextBox1");
                double[] steps = { 100, 50, 10, 5, 1, 0.5, 0.1, 0.05, 0.01, 0.005, 0.001 };
                // 1000 is not among the step sizes, so the first PageDown lands on the largest,
                // 100.
                step.EditText = "1000";
                foreach (double d in steps)
                {
                    Key(panel, Keys.Next);
                    Assert.Equal(d, double.Parse(step.EditText));
                }
                // PageDown at the smallest step stays at 0.001.
                Key(panel, Keys.Next);
                Assert.Equal(0.001, double.Parse(step.EditText));
                // The loop starts one below the last entry because the step already sits at 0.001,
                // so the first PageUp gives 0.005.
                for (int i = steps.Length - 2; i >= 0; i--)
                {
                    Key(panel, Keys.Prior);
                    Assert.Equal(steps[i], double.Parse(step.EditText));
                }
                Key(panel, Keys.Prior);
                // PageUp stops at 100, not at the starting 1000. An unbound key such as A is
                // reported as not handled.
                Assert.Equal(100, double.Parse(step.EditText));
                Assert.False(panel.OnKeyDown(null, new KeyEventArgs(Keys.A)));
            }
        }

        [Fact]
        public void HomingAxesStayLockedUntilHomeXY()
        {
            JMotorMgr mgr = NewMgr(0, 1);
            // Only X needs homing, and its home is 0, so after homing X starts from 0.
            mgr.GetMotorByID(0).EnableHome = true;
            mgr.GetMotorByID(0).HomeCoor = 0;
            MotorMovePanel panel = new MotorMovePanel();
            panel.Mgr = mgr;
            using (Dialogs.Host(panel))
            {
                // While X is not homed its up button is disabled and Right does nothing, but Y,
                // which has no homing, still jogs.
                Assert.False(Dialogs.Find<Button>(panel, "buttonXUP").Enabled);
                Key(panel, Keys.Right);
                Assert.Equal(0, mgr.X);
                Key(panel, Keys.Up);
                Assert.NotEqual(0, mgr.Y);

                // Home XY calls GoHome only on the axis with homing enabled and then unlocks X's
                // jog.
                Dialogs.Find<Button>(panel, "buttonHomeXY").PerformClick();
                Assert.Equal(new[] { "GoHome" }, ((TestAxis)mgr.GetMotorByID(0)).m_listCalls.ToArray());
                Assert.Empty(((TestAxis)mgr.GetMotorByID(1)).m_listCalls);
                Assert.True(Dialogs.Find<Button>(panel, "buttonXUP").Enabled);
                Key(panel, Keys.Right);
                Assert.NotEqual(0, mgr.X);
            }
        }

        [Fact]
        public void MovePanelMovesEachAxisAloneWhenNotTogether()
        {
            JMotorMgr mgr = NewMgr(0, 1);
            TestAxis motorX = (TestAxis)mgr.GetMotorByID(0);
            TestAxis motorY = (TestAxis)mgr.GetMotorByID(1);
            motorY.EnableHome = true;
            MotorMovePanel panel = new MotorMovePanel();
            // DisMoveTogether must be set before Mgr so that button visibility and routing are set
            // up for separate moves.
            panel.DisMoveTogether = true;
            panel.Mgr = mgr;
            using (Dialogs.Host(panel))
            {
                Dialogs.Find<JLabelTextBox>(panel, "cqLabelTextBox1").EditText = "3";
                // Only Y has homing, so the XY and X home buttons are hidden while the Y home
                // button shows.
                Assert.False(Dialogs.Find<Button>(panel, "buttonHomeXY").Visible);
                Assert.False(Dialogs.Find<Button>(panel, "buttonHomeX").Visible);
                Assert.True(Dialogs.Find<Button>(panel, "buttonHomeY").Visible);
                Assert.True(Dialogs.Find<Button>(panel, "buttonMoveToHomeX").Visible);

                Key(panel, Keys.Right);
                Key(panel, Keys.Up);
                // Right reaches X's own GoPos with 3. Up is ignored because Y is not yet homed.
                Assert.Equal(new[] { "GoPos 3" }, motorX.m_listCalls.ToArray());
                Assert.Empty(motorY.m_listCalls);

                Dialogs.Find<Button>(panel, "buttonHomeY").PerformClick();
                Key(panel, Keys.Down);
                Dialogs.Find<Button>(panel, "buttonMoveToHomeX").PerformClick();
                Assert.Equal(new[] { "GoPos 3", "GoPos 0" }, motorX.m_listCalls.ToArray());
                // After homing, Y's Down goes from home 0 to -3. Move-to-home-X sends X back to 0
                // through its own GoPos.
                Assert.Equal(new[] { "GoHome", "GoPos -3" }, motorY.m_listCalls.ToArray());
                Assert.Equal("-3.000", Dialogs.Find<TextBox>(panel, "textBox2").Text);
            }
        }

        [Fact]
        public void MovePanelWithXY2ShowsTheScaleAxes()
        {
            JMotorMgr mgr = NewMgr(0, 1, 10, 11);
            mgr.GetMotorByID(10).Coor = 5;
            mgr.GetMotorByID(11).Coor = 7;
            MotorMovePanel panel = new MotorMovePanel();
            // UseXY2 is set before Mgr, so the panel takes axes 10 and 11 as its X and Y. The text
            // boxes and jogs follow those axes.
            panel.UseXY2 = true;
            panel.Mgr = mgr;
            using (Dialogs.Host(panel))
            {
                Dialogs.Find<JLabelTextBox>(panel, "cqLabelTextBox1").EditText = "1";
                Assert.Same(mgr.GetMotorByID(10), panel.MotorX);
                Assert.Equal("5.000", Dialogs.Find<TextBox>(panel, "textBox1").Text);
                // The Right jog adds the step 1 to the scale X at 5, giving 6, while Y stays at 7.
                Key(panel, Keys.Right);
                Assert.Equal(6, mgr.X);
                Assert.Equal(7, mgr.Y);
                // The Y text box follows a coordinate set directly on the motor, with no move from
                // the panel.
                mgr.GetMotorByID(11).Coor = 8;
                Assert.Equal("8.000", Dialogs.Find<TextBox>(panel, "textBox2").Text);
            }
        }

        [Fact]
        public void MovePanelMakesItsOwnManagerFromTwoAxes()
        {
            TestAxis motorX = new TestAxis(0);
            TestAxis motorY = new TestAxis(1);
            MotorMovePanel panel = new MotorMovePanel();
            // Given two axes and no manager, the panel builds a manager, and the axes' motorMgr
            // refers to it. GoPos then moves both axes through it.
            panel.MotorX = motorX;
            panel.MotorY = motorY;
            using (Dialogs.Host(panel))
            {
                Assert.NotNull(panel.Mgr);
                Assert.Same(panel.Mgr, motorX.motorMgr);
                Assert.True(panel.GoPos(4, 5));
                Assert.Equal("4.000", Dialogs.Find<TextBox>(panel, "textBox1").Text);
                Assert.Equal(5, motorY.Coor);
            }
        }

        [Fact]
        public void XYZPanelMovesXYTogetherAndZAlone()
        {
            JMotorMgr mgr = NewMgr(0, 1, 2);
            TestAxis motorZ = (TestAxis)mgr.GetMotorByID(2);
            motorZ.EnableHome = true;
            MotorMovePanelXYZ panel = new MotorMovePanelXYZ();
            panel.Mgr = mgr;
            using (Dialogs.Host(panel))
            {
                Dialogs.Find<JLabelTextBox>(panel, "cqLabelTextBox1").EditText = "2";
                // X and Y have no homing, so the XY home button is hidden. Z needs homing, so its
                // home button shows and its up button is disabled.
                Assert.False(Dialogs.Find<Button>(panel, "buttonHomeXY").Visible);
                Assert.True(Dialogs.Find<Button>(panel, "buttonHomeZ").Visible);
                Assert.False(Dialogs.Find<Button>(panel, "buttonZUP").Enabled);

                // X and Y move by the step through the manager. Z's click is ignored until Z is
                // homed, so its call list stays empty.
                panel.buttonXUP_Click(null, null);
                panel.buttonYDN_Click(null, null);
                panel.buttonZUP_Click(null, null);
                Assert.Equal(2, mgr.X);
                Assert.Equal(-2, mgr.Y);
                Assert.Empty(motorZ.m_listCalls);

                Dialogs.Find<Button>(panel, "buttonHomeZ").PerformClick();
                panel.buttonZUP_Click(null, null);
                Assert.Equal(new[] { "GoHome", "GoPos 2" }, motorZ.m_listCalls.ToArray());
                Assert.Equal("2.000", Dialogs.Find<TextBox>(panel, "textBox3").Text);

                // Step 2 is not in the step list, and PageDown from it gives 1, the next smaller
                // size.
                panel.buttonPageDown();
                Assert.Equal(1, double.Parse(Dialogs.Find<JLabelTextBox>(panel, "cqLabelTextBox1").EditText));
                panel.DisableInputStep();
                Assert.False(Dialogs.Find<JLabelTextBox>(panel, "cqLabelTextBox1").Enabled);
            }
        }

        [Fact]
        public void XYZPanelJogsYAtItsOwnSpeed()
        {
            MotorTests.SpeedMgr mgr = new MotorTests.SpeedMgr();
            mgr.AddMotor(new TestAxis(0) { MaxSpeed = 80 });
            mgr.AddMotor(new TestAxis(1) { MaxSpeed = 30 });
            MotorMovePanelXYZ panel = new MotorMovePanelXYZ();
            panel.Mgr = mgr;
            using (Dialogs.Host(panel))
            {
                // The recorded speed is 30, Y's MaxSpeed, not X's 80.
                panel.buttonYUP_Click(null, null);
                Assert.Equal(30, mgr.m_dSpeed);
            }
        }

        [Fact]
        public void XYZPanelJogsAxesSetWithoutAManager()
        {
            TestAxis motorX = new TestAxis(0);
            TestAxis motorY = new TestAxis(1);
            MotorMovePanelXYZ panel = new MotorMovePanelXYZ();
            // On the XYZ panel, axes set without a manager are jogged through their own GoPos with
            // ±step.
            panel.MotorX = motorX;
            panel.MotorY = motorY;
            using (Dialogs.Host(panel))
            {
                Dialogs.Find<JLabelTextBox>(panel, "cqLabelTextBox1").EditText = "2";
                panel.buttonXUP_Click(null, null);
                panel.buttonYDN_Click(null, null);
                Assert.Equal(new[] { "GoPos 2" }, motorX.m_listCalls.ToArray());
                Assert.Equal(new[] { "GoPos -2" }, motorY.m_listCalls.ToArray());
                Assert.Equal("-2.000", Dialogs.Find<TextBox>(panel, "textBox2").Text);
            }
        }

        [Fact]
        public void RotatePanelFollowsOnlyItsCurrentMotor()
        {
            TestAxis motor = new TestAxis(JMotor.MOTOR_ID_A);
            TestAxis motorOther = new TestAxis(JMotor.MOTOR_ID_Z);
            MotorRotatePanel panel = new MotorRotatePanel();
            // Assigning the same motor twice leaves one handler. Switching motors removes the
            // handler from the old motor, whose delegate becomes null. Dispose removes it from the
            // current one.
            panel.Motor = motor;
            panel.Motor = motor;
            Assert.Single(motor.m_DelegateCoorChanged.GetInvocationList());
            panel.Motor = motorOther;
            Assert.Null(motor.m_DelegateCoorChanged);
            panel.Dispose();
            Assert.Null(motorOther.m_DelegateCoorChanged);
        }

        [Fact]
        public void RotatePanelWithoutAMotorTakesOkFromItsSettings()
        {
            MotorRotatePanel panel = new MotorRotatePanel();
            using (Dialogs.Host(panel))
            {
                // With no motor, the settings button still opens a form, and its OK closes the
                // form without throwing.
                Dialogs.WhenShown(form => Dialogs.Find<Button>(form, "buttonOK").PerformClick(),
                                  () => Dialogs.Find<Button>(panel, "buttonSet").PerformClick());
            }
        }

        [Fact]
        public void RotatePanelJogsOneAxisAndOpensItsSettings()
        {
            TestAxis motor = new TestAxis(JMotor.MOTOR_ID_A);
            motor.RotateAxis = true;
            motor.EnableHome = true;
            MotorRotatePanel panel = new MotorRotatePanel();
            panel.Motor = motor;
            using (Dialogs.Host(panel))
            {
                Button buttonCW = Dialogs.Find<Button>(panel, "buttonCW");
                // For axis A the clockwise button reads "A-". A rotate axis labels its coordinate
                // as an angle.
                Assert.Equal("A-", buttonCW.Text);
                Assert.Equal("Current Angle", Dialogs.Find<Label>(panel, "label1").Text);
                Assert.False(buttonCW.Enabled);
                // Before homing the jog buttons are disabled and a direct handler call does
                // nothing.
                panel.buttonCW_Click(null, null);
                Assert.Empty(motor.m_listCalls);

                Dialogs.Find<Button>(panel, "buttonHome").PerformClick();
                panel.buttonCW_Click(null, null);
                panel.buttonCCW_Click(null, null);
                panel.buttonCCW_Click(null, null);
                // The default step is 10 from home 0. CW subtracts it and CCW adds it, so -10, 0,
                // 10.
                Assert.Equal(new[] { "GoHome", "GoPos -10", "GoPos 0", "GoPos 10" }, motor.m_listCalls.ToArray());
                Assert.Equal("10.000", Dialogs.Find<TextBox>(panel, "textBox1").Text);

                // The settings form is FormSetMotorAParam. Its OK writes MaxSpeed and RotateAxis
                // back and calls UpdateAxisParam once. The label then switches from the angle to a
                // position wording.
                Dialogs.WhenShown(form =>
                {
                    Assert.IsType<FormSetMotorAParam>(form);
                    Dialogs.Find<CheckBox>(form, "checkBoxRotateAxis").Checked = false;
                    Dialogs.Find<TextBox>(form, "textBoxMaxSpeed").Text = "42";
                    Dialogs.Find<Button>(form, "buttonOK").PerformClick();
                }, () => Dialogs.Find<Button>(panel, "buttonSet").PerformClick());
                Assert.Equal(42, motor.MaxSpeed);
                Assert.False(motor.RotateAxis);
                Assert.Equal(1, motor.m_nUpdateAxisParam);
                Assert.Equal("Current Postion", Dialogs.Find<Label>(panel, "label1").Text);

                // HideParamButton hides the settings button.
                panel.HideParamButton();
                Assert.False(Dialogs.Find<Button>(panel, "buttonSet").Visible);
            }
        }
    }
}
