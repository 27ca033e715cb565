/*
 * A linear calibration table: parallel lists of the commanded (standard) value and the measured
 * (real) one. Add replaces the real value of a point whose standard value lies within dTol, or
 * appends a new pair, and then sorts; the subclass decides the order, the storage and the lookup.
 */
using System;
using System.Collections;

namespace LorroviaTool.Calibrater
{
    public abstract class LinearCali
    {
        public ArrayList m_listStd = new ArrayList();
        public ArrayList m_listReal = new ArrayList();

        public int ValueCount
        {
            get { return m_listStd.Count; }
        }

        public void Add(double dStd, double dReal, double dTol)
        {
            int nIndex = -1;
            for (int i = 0; i < m_listStd.Count; i++)
            {
                if (Math.Abs((double)m_listStd[i] - dStd) <= dTol)
                {
                    nIndex = i;
                    break;
                }
            }

            if (nIndex >= 0)
            {
                m_listReal[nIndex] = dReal;
            }
            else
            {
                m_listStd.Add(dStd);
                m_listReal.Add(dReal);
            }
            Sort();
        }

        public abstract void Clear();
        public abstract void Sort();
        public abstract void SaveParam(JIniFile ini, string strKeyName);
        public abstract bool LoadParam(JIniFile ini, string strKeyName);
        public abstract double GetStdValue(double dRealValue);
    }
}
