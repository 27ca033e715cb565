/*
 * Exercises the calibration table that maps std positions to real ones, and the RTF parser that
 * feeds it measured goal and real positions. The table keeps std and real values in two parallel
 * lists, sorted in the order set by ValueFromLowToHigh. GetStdValue interpolates through those
 * lists and subtracts a backlash on downward moves. SaveParam and LoadParam move the table through
 * an ini section, and RepairByRtl fills the table from RTF data or corrects it with that data.
 */
using LorroviaTool;
using QuanoRo.Motor;
using QuanoRo.Renishaw;
using Xunit;

namespace Tests
{
    public class CalibrationTests
    {
        [Fact]
        public void AddWithinToleranceReplacesTheRealValue()
        {
            JMotorLinearCali cali = new JMotorLinearCali();
            cali.Add(10, 10.2, 0.01);
            cali.Add(0, 0.1, 0.01);
            // 10.005 lies 0.005 from the stored 10, inside the 0.01 tolerance, so it updates that
            // point's real value to 10.3 instead of adding a third point; the std value stays 10.
            cali.Add(10.005, 10.3, 0.01);

            Assert.Equal(2, cali.ValueCount);
            // Index 1 holds std 10 although 10 was added first, so by default the points are kept
            // ascending.
            Assert.Equal(10.0, (double)cali.m_listStd[1]);
            Assert.Equal(10.3, (double)cali.m_listReal[1]);
        }

        [Fact]
        public void OrderAfterAddFollowsValueFromLowToHigh()
        {
            JMotorLinearCali cali = new JMotorLinearCali();
            // With false, the lists run from high to low std values, whatever order the points
            // arrive in.
            cali.ValueFromLowToHigh = false;
            cali.Add(0, 0.1, 1e-05);
            cali.Add(20, 20.4, 1e-05);
            cali.Add(10, 10.2, 1e-05);

            Assert.Equal(new object[] { 20.0, 10.0, 0.0 }, cali.m_listStd.ToArray());
            Assert.Equal(new object[] { 20.4, 10.2, 0.1 }, cali.m_listReal.ToArray());
        }

        [Fact]
        public void RtfRealValueIsInterpolatedBetweenAndBeyondThePoints()
        {
            QRtfParser rtf = new QRtfParser();
            rtf.m_dGoalPos = new double[] { 0, 10, 20 };
            rtf.m_dRealPos = new double[] { 0, 10.1, 20.3 };

            // Between points the value follows the neighbouring segment: 5 lies halfway from 0 to
            // 10, giving halfway from 0 to 10.1, which is 5.05; 15 gives 10.1 + 5.1 = 15.2.
            Assert.Equal(5.05, rtf.GetRealValue(5), 9);
            Assert.Equal(15.2, rtf.GetRealValue(15), 9);
            // Outside the range the end segments are extended: -1 × 1.01 = -1.01, and 20.3 + 10 ×
            // 1.02 = 30.5.
            Assert.Equal(-1.01, rtf.GetRealValue(-1), 9);
            Assert.Equal(30.5, rtf.GetRealValue(30), 9);
        }

        /// <summary>
        /// Builds a three-point table whose real values run ahead of std by 0.5, 0.5 and 1.5.
        /// </summary>
        private static JMotorLinearCali NewCali(bool bLowToHigh)
        {
            JMotorLinearCali cali = new JMotorLinearCali();
            cali.ValueFromLowToHigh = bLowToHigh;
            cali.Add(0, 0.5, 1e-05);
            cali.Add(10, 10.5, 1e-05);
            cali.Add(20, 21.5, 1e-05);
            return cali;
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void StdValueIsInterpolatedInEitherOrder(bool bLowToHigh)
        {
            JMotorLinearCali cali = NewCali(bLowToHigh);
            // 0 lies 0.5 below the first real value on a slope of 1, giving -0.5; 16 lies 5.5 into
            // the 11-wide second segment, so 10 + 5.5 × 10/11 = 15; 27 extends that segment to 25.
            Assert.Equal(-0.5, cali.GetStdValue(0), 9);
            Assert.Equal(5, cali.GetStdValue(5.5), 9);
            Assert.Equal(15, cali.GetStdValue(16), 9);
            Assert.Equal(25, cali.GetStdValue(27), 9);
        }

        [Fact]
        public void BacklashIsTakenOffOnlyTowardLowerValues()
        {
            JMotorLinearCali cali = NewCali(true);
            // m_dInverErr is subtracted only when the requested value lies below the previous one;
            // the first call, 16, gets nothing subtracted.
            cali.m_dInverErr = 0.2;
            Assert.Equal(15, cali.GetStdValue(16), 9);
            // Going from 16 down to 5.5 takes 0.2 off, while the next call back up to 16 does not.
            Assert.Equal(5 - 0.2, cali.GetStdValue(5.5), 9);
            Assert.Equal(15, cali.GetStdValue(16), 9);
            // SetLastPos puts the previous position at 30, so the following 16 counts as a move
            // down.
            cali.SetLastPos(30);
            Assert.Equal(15 - 0.2, cali.GetStdValue(16), 9);
        }

        [Fact]
        public void CloneIsIndependentOfItsSource()
        {
            JMotorLinearCali cali = NewCali(true);
            cali.m_dInverErr = 0.2;
            JMotorLinearCali clone = cali.GetClone();
            // The source has a point replaced and is then emptied; the clone must still hold its
            // own points and backlash.
            cali.Add(10, 11, 1e-05);
            cali.Clear();

            Assert.Equal(3, clone.ValueCount);
            Assert.Equal(10.5, (double)clone.m_listReal[1]);
            Assert.Equal(0.2, clone.m_dInverErr);
        }

        [Fact]
        public void LoadParamFailsWhenAStdValueIsMissing()
        {
            JIniFile ini = new JIniFile("unused.ini");
            // The ini is used only in memory here; SaveParam writes the points under the section,
            // and LoadParam reads them back.
            NewCali(true).SaveParam(ini, "MOTOR0_CALI");
            JMotorLinearCali cali = new JMotorLinearCali();
            Assert.True(cali.LoadParam(ini, "MOTOR0_CALI"));
            Assert.Equal(3, cali.ValueCount);

            // Blanking one std value, or naming an absent section, makes LoadParam report failure.
            ini.Set("MOTOR0_CALI", "STDVALUE_2", "");
            Assert.False(cali.LoadParam(ini, "MOTOR0_CALI"));
            Assert.False(cali.LoadParam(ini, "MOTOR1_CALI"));
        }

        [Fact]
        public void RtfDataFillsAndRepairsTheTable()
        {
            QRtfParser rtf = new QRtfParser();
            // The goal positions are given out of order; the empty table takes them as its points
            // and sorts them by std value.
            rtf.m_dGoalPos = new double[] { 20, 0, 10 };
            rtf.m_dRealPos = new double[] { 20.4, 0.1, 10.2 };

            JMotorLinearCali cali = new JMotorLinearCali();
            cali.RepairByRtl(rtf);
            Assert.Equal(new object[] { 0.0, 10.0, 20.0 }, cali.m_listStd.ToArray());
            Assert.Equal(new object[] { 0.1, 10.2, 20.4 }, cali.m_listReal.ToArray());

            JMotorLinearCali table = NewCali(true);
            rtf.m_dGoalPos = new double[] { 0, 10, 20 };
            rtf.m_dRealPos = new double[] { 0.1, 10.2, 20.4 };
            // On a filled table each real value grows by the measured error at its std point: 0.5
            // + 0.1, 10.5 + 0.2 and 21.5 + 0.4.
            table.RepairByRtl(rtf);
            Assert.Equal(0.6, (double)table.m_listReal[0], 9);
            Assert.Equal(10.7, (double)table.m_listReal[1], 9);
            Assert.Equal(21.9, (double)table.m_listReal[2], 9);
        }
    }
}
