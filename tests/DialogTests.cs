/*
 * Drives the motor parameter dialogs the way a user would. Each test assigns TestAxis objects to a
 * form and shows it, edits controls found by name, presses OK or Cancel, and then checks the axes.
 * Nested modal dialogs, such as the calibration table, the A-axis settings and the IO view, are
 * reached through Dialogs.WhenShown, which acts on the dialog while it is shown, so the assertions
 * after each call see the state left when that dialog closed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QuanoRo;
using QuanoRo.Motor;
using Xunit;

namespace Tests
{
    public class DialogTests
    {
        /// <summary>
        /// Replaces the grid's rows with the given std and real text pairs, sets the backlash box
        /// to 0.02, then presses the named button.
        /// </summary>
        private static void EditCali(Form form, string[][] rows, string strButton)
        {
            Assert.IsType<FormCaliMotor>(form);
            DataGridView grid = Dialogs.Find<DataGridView>(form, "dataGridView1");
            grid.Rows.Clear();
            foreach (string[] row in rows) grid.Rows.Add(row[0], row[1]);
            Dialogs.Find<TextBox>(form, "textBoxInverErr").Text = "0.02";
            Dialogs.Find<Button>(form, strButton).PerformClick();
        }

        /// <summary>
        /// The axes are assigned before Show, and DoEvents lets the form finish loading so its edit
        /// boxes already hold the axes' values.
        /// </summary>
        private static FormMotorParamXY ShowXY(JMotor motorX, JMotor motorY, JMotor motorA)
        {
            FormMotorParamXY dlg = new FormMotorParamXY();
            dlg.MotorX = motorX;
            dlg.MotorY = motorY;
            dlg.MotorA = motorA;
            dlg.Show();
            Application.DoEvents();
            return dlg;
        }

        [Fact]
        public void MotorParamXYWritesTheEditsBack()
        {
            TestAxis motorX = new TestAxis(0);
            TestAxis motorY = new TestAxis(1);
            FormMotorParamXY dlg = ShowXY(motorX, motorY, null);
            Control editX = Dialogs.Find<MotorParamEdit>(dlg, "motorParamEdit1");
            Control editY = Dialogs.Find<MotorParamEdit>(dlg, "motorParamEdit2");
            // A fresh TestAxis shows a max speed of 100; the motor type box and the A button stay
            // hidden when MotorA is null.
            Assert.Equal("100", Dialogs.Find<TextBox>(editX, "textBoxMaxSpeed").Text);
            Assert.False(Dialogs.Find<ComboBox>(editX, "comboBoxMotorType").Visible);
            Assert.False(Dialogs.Find<Button>(dlg, "buttonMotorA").Visible);

            Dialogs.Find<TextBox>(editX, "textBoxMaxSpeed").Text = "80";
            Dialogs.Find<TextBox>(editX, "textBoxMaxFollowError").Text = "7";
            Dialogs.Find<CheckBox>(editX, "checkBoxDirInvert").Checked = true;
            Dialogs.Find<TextBox>(editY, "textBoxMinCoor").Text = "-25.5";
            // "many" is not a number; after OK, MaxCoor reads 100000.
            Dialogs.Find<TextBox>(editY, "textBoxMaxCoor").Text = "many";
            Dialogs.Find<Button>(dlg, "buttonOK").PerformClick();
            dlg.Dispose();

            Assert.Equal(80, motorX.MaxSpeed);
            Assert.Equal(7, motorX.MaxFollowError);
            Assert.True(motorX.DirInvert);
            Assert.Equal(-25.5, motorY.MinCoor);
            Assert.Equal(100000, motorY.MaxCoor);
            // OK marks each edited axis for a parameter update exactly once.
            Assert.Equal(1, motorX.m_nUpdateAxisParam);
            Assert.Equal(1, motorY.m_nUpdateAxisParam);
        }

        [Fact]
        public void CalibrationOkSetsTheTableAndCancelPutsTheOldOneBack()
        {
            TestAxis motorX = new TestAxis(0);
            FormMotorParamXY dlg = ShowXY(motorX, new TestAxis(1), null);
            Button buttonCali = Dialogs.Find<Button>(dlg, "buttonCaliX");

            // The "x" row cannot be parsed and is dropped; the remaining rows are stored
            // ascending, 0 before 10, along with the 0.02 backlash.
            Dialogs.WhenShown(form => EditCali(form, new[] { new[] { "10", "10.2" }, new[] { "x", "1" }, new[] { "0", "0.1" } }, "buttonOK"),
                              () => buttonCali.PerformClick());
            Assert.True(motorX.EnableCali);
            Assert.Equal(new object[] { 0.0, 10.0 }, motorX.LinearCali.m_listStd.ToArray());
            Assert.Equal(new object[] { 0.1, 10.2 }, motorX.LinearCali.m_listReal.ToArray());
            Assert.Equal(0.02, motorX.LinearCali.m_dInverErr);

            JMotorLinearCali cali = motorX.LinearCali;
            Dialogs.WhenShown(form =>
            {
                // Reopening the dialog shows the stored table, with 10.2 in row 1.
                Assert.Equal("10.2", Dialogs.Find<DataGridView>(form, "dataGridView1").Rows[1].Cells[1].Value);
                EditCali(form, new[] { new[] { "5", "5" } }, "buttonCancel");
            }, () => buttonCali.PerformClick());
            // After Cancel the axis holds a different table object, but with the old values, so
            // the edits made in the grid are discarded.
            Assert.NotSame(cali, motorX.LinearCali);
            Assert.Equal(new object[] { 0.1, 10.2 }, motorX.LinearCali.m_listReal.ToArray());
            dlg.Dispose();
        }

        [Fact]
        public void MotorParamXYOpensTheSettingsOfMotorA()
        {
            TestAxis motorA = new TestAxis(3);
            FormMotorParamXY dlg = ShowXY(new TestAxis(0), new TestAxis(1), motorA);
            // With MotorA set, only the A button is shown.
            Assert.False(Dialogs.Find<Button>(dlg, "buttonMotorB").Visible);

            Dialogs.WhenShown(form =>
            {
                Assert.IsType<FormSetMotorAParam>(form);
                Dialogs.Find<TextBox>(form, "textBoxHomeSpeed").Text = "3.5";
                Dialogs.Find<Button>(form, "buttonCancel").PerformClick();
            }, () => Dialogs.Find<Button>(dlg, "buttonMotorA").PerformClick());
            // Cancel leaves the home speed at its starting value of 1; the OK below stores the
            // typed 3.5.
            Assert.Equal(1, motorA.HomeSpeed);

            Dialogs.WhenShown(form =>
            {
                Dialogs.Find<TextBox>(form, "textBoxHomeSpeed").Text = "3.5";
                Dialogs.Find<Button>(form, "buttonOK").PerformClick();
            }, () => Dialogs.Find<Button>(dlg, "buttonMotorA").PerformClick());
            Assert.Equal(3.5, motorA.HomeSpeed);
            dlg.Dispose();
        }

        [Fact]
        public void MotorParamXYZAShowsTabsForTheAxesThatAreSet()
        {
            TestAxis motorX = new TestAxis(0);
            TestAxis motorY = new TestAxis(1);
            FormMotorParamXYZA dlg = new FormMotorParamXYZA();
            dlg.AxisIndexMode = true;
            dlg.MotorX = motorX;
            dlg.MotorY = motorY;
            dlg.Show();
            Application.DoEvents();

            TabControl tabs = Dialogs.Find<TabControl>(dlg, "tabControl1");
            // With AxisIndexMode set, tabs appear only for the assigned axes and are captioned by
            // number; the Z calibration button is hidden and the Y one reads Calibration 2.
            Assert.Equal(new[] { "Axis1", "Axis2" }, tabs.TabPages.Cast<TabPage>().Select(page => page.Text).ToArray());
            Assert.False(Dialogs.Find<Button>(dlg, "buttonCaliZ").Visible);
            Assert.Equal("Calibration 2", Dialogs.Find<Button>(dlg, "buttonCaliY").Text);

            // motorParamEdit21 edits the first axis and motorParamEdit22 the second, as the
            // asserted values show.
            Dialogs.Find<TextBox>(Dialogs.Find<MotorParamEdit2>(dlg, "motorParamEdit21"), "textBoxPulsePerRound").Text = "4000";
            Dialogs.Find<CheckBox>(Dialogs.Find<MotorParamEdit2>(dlg, "motorParamEdit22"), "checkBoxEnableLimit").Checked = true;
            Dialogs.Find<Button>(dlg, "buttonOK").PerformClick();
            Assert.Equal(4000, motorX.PulsePerRound);
            Assert.True(motorY.EnableLimit);

            // Calibrating through buttonCaliY enables calibration for Y only.
            Dialogs.WhenShown(form => EditCali(form, new[] { new[] { "0", "0" }, new[] { "1", "1.1" } }, "buttonOK"),
                              () => Dialogs.Find<Button>(dlg, "buttonCaliY").PerformClick());
            Assert.True(motorY.EnableCali);
            Assert.False(motorX.EnableCali);
            dlg.Dispose();
        }

        [Fact]
        public void IOStateShowsTheInputsAndOutputsOfEachAxis()
        {
            // Each axis fills eight check boxes, lowest bit first, and with Y unset X's boxes come
            // before Z's: 0x21 sets boxes 0 and 5, and 0x80 on Z sets box 8 + 7 = 15.
            TestAxis motorX = new TestAxis(0) { m_nIoState = 0x21 };
            TestAxis motorZ = new TestAxis(2) { m_nIoState = 0x80 };
            FormMotorParamXYZA dlg = new FormMotorParamXYZA();
            dlg.MotorX = motorX;
            dlg.MotorZ = motorZ;
            dlg.Show();
            Application.DoEvents();

            List<bool> first = null, later = null;
            Dialogs.WhenShown(form =>
            {
                Assert.IsType<FormMotionIO>(form);
                first = form.Controls.OfType<CheckBox>().Select(check => check.Checked).ToList();
                // The dialog re-reads the axes while it is open; pumping events for 600 ms gives
                // it time to show 0x02, bit 1, in X's boxes.
                motorX.m_nIoState = 0x02;
                System.DateTime end = System.DateTime.Now.AddMilliseconds(600);
                while (System.DateTime.Now < end) Application.DoEvents();
                later = form.Controls.OfType<CheckBox>().Select(check => check.Checked).ToList();
                form.Close();
            }, () => Dialogs.Find<Button>(dlg, "buttonIOState").PerformClick());
            dlg.Dispose();

            Assert.Equal(new[] { true, false, false, false, false, true, false, false,
                                 false, false, false, false, false, false, false, true }, first);
            Assert.Equal(new[] { false, true, false, false }, later.Take(4));
        }
    }
}
