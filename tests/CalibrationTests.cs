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
            cali.Add(10.005, 10.3, 0.01);

            Assert.Equal(2, cali.ValueCount);
            Assert.Equal(10.0, (double)cali.m_listStd[1]);
            Assert.Equal(10.3, (double)cali.m_listReal[1]);
        }

        [Fact]
        public void OrderAfterAddFollowsValueFromLowToHigh()
        {
            JMotorLinearCali cali = new JMotorLinearCali();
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

            Assert.Equal(5.05, rtf.GetRealValue(5), 9);
            Assert.Equal(15.2, rtf.GetRealValue(15), 9);
            Assert.Equal(-1.01, rtf.GetRealValue(-1), 9);
            Assert.Equal(30.5, rtf.GetRealValue(30), 9);
        }
    }
}
