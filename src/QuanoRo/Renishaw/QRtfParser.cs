/*
 * Measured laser data of an axis: the goal position and the real (measured) one of each point.
 * GetRealValue interpolates linearly between the points around a goal, extending the end segments.
 */
namespace QuanoRo.Renishaw
{
    public class QRtfParser
    {
        public double[] m_dGoalPos = null;
        public double[] m_dRealPos = null;

        public double GetRealValue(double dGoal)
        {
            if (m_dGoalPos == null || m_dRealPos == null || m_dGoalPos.Length < 2)
                return dGoal;

            int nLast = m_dGoalPos.Length - 1;
            bool bLowToHigh = m_dGoalPos[nLast] >= m_dGoalPos[0];
            for (int i = 1; i <= nLast; i++)
            {
                if (i == nLast || (bLowToHigh ? dGoal <= m_dGoalPos[i] : dGoal >= m_dGoalPos[i]))
                {
                    double dPercent = (dGoal - m_dGoalPos[i - 1]) / (m_dGoalPos[i] - m_dGoalPos[i - 1]);
                    return m_dRealPos[i - 1] + dPercent * (m_dRealPos[i] - m_dRealPos[i - 1]);
                }
            }
            return dGoal;
        }
    }
}
