/*
 * Maps measured (real) positions back to standard positions using a table of paired points. It
 * interpolates linearly between neighbouring points and subtracts a fixed offset when motion turns
 * toward smaller values. Points come from a QRtfParser through SetRtl or from an INI section
 * through LoadParam, and RepairByRtl corrects them in place. SaveParam writes the same keys that
 * LoadParam reads. GetStdValue keeps the last queried position as state, so its result depends on
 * the order of calls; SetLastPos and Clear reset that reference.
 */
using System;
using System.Collections;
using System.Linq;
using LorroviaTool;
using LorroviaTool.Calibrater;
using QuanoRo.Renishaw;

namespace QuanoRo.Motor
{
    public class JMotorLinearCali : LinearCali
    {
        /// <summary>
        /// Chooses both the order Sort uses and the comparison GetStdValue uses to find a segment;
        /// true means ascending.
        /// </summary>
        private bool m_bValueFromLowToHigh = true;
        /// <summary>
        /// Offset that GetStdValue subtracts whenever the requested position is lower than the
        /// previous one; it is persisted under the INVERTEROR key.
        /// </summary>
        public double m_dInverErr = 0.0;
        public double m_dErrTol = 0.001;
        bool m_bDirIsPositive = true;
        /// <summary>
        /// Starts far below any real coordinate, so the first GetStdValue call after construction
        /// or Clear counts as positive motion and gets no offset.
        /// </summary>
        double m_dLastPos = -1.0E+101;
        
        public JMotorLinearCali()
        {
        }

        /// <summary>
        /// Copies the table, the settings and the direction state. ArrayList.Clone gives new lists
        /// holding the same boxed doubles, so adding or sorting points on the copy leaves this
        /// instance unchanged.
        /// </summary>
        public JMotorLinearCali GetClone()
        {
            JMotorLinearCali cali = new JMotorLinearCali();
            cali.m_listStd = (ArrayList)m_listStd.Clone();
            cali.m_listReal = (ArrayList)m_listReal.Clone();
            cali.m_bValueFromLowToHigh = m_bValueFromLowToHigh;
            cali.m_dErrTol = m_dErrTol;
            cali.m_dInverErr = m_dInverErr;
            cali.m_dLastPos = m_dLastPos;
            cali.m_bDirIsPositive = m_bDirIsPositive;
            return cali;
        }

        /// <summary>
        /// Keeps m_bValueFromLowToHigh and m_dErrTol; only the points and the direction state are
        /// reset.
        /// </summary>
        public override void Clear()
        {
            m_listStd.Clear();
            m_listReal.Clear();
            m_dInverErr = 0.0;
            m_bDirIsPositive = true;
            m_dLastPos = -1.0E+101;
        }

        /// <summary>
        /// Sets the reference that the next GetStdValue compares against. For example, after
        /// SetLastPos(50) a request for 49 subtracts m_dInverErr, while 50 or above does not.
        /// </summary>
        public void SetLastPos(double d)
        {
            m_bDirIsPositive = true;
            m_dLastPos = d;
        }

        public bool ValueFromLowToHigh
        {
            set
            {
                m_bValueFromLowToHigh = value;
            }
            get
            {
                return m_bValueFromLowToHigh;
            }
        }

        /// <summary>
        /// Replaces the whole table with the parser's goal/real pairs, and leaves it empty if
        /// either array is null. It indexes m_dRealPos up to the goal array's length, so the real
        /// array must be at least that long.
        /// </summary>
        public void SetRtl(QRtfParser rtl)
        {
            Clear();
            if ((rtl.m_dGoalPos != null) && (rtl.m_dRealPos != null))
            {
                for (int i = 0; i < rtl.m_dGoalPos.Length; i++)
                {
                    Add(rtl.m_dGoalPos[i], rtl.m_dRealPos[i], 0.0001);
                }
            }
        }

        /// <summary>
        /// With an empty table this does the same as SetRtl. Otherwise it keeps the existing
        /// standard points and shifts each stored real value by the parser's error at that point,
        /// so errors from successive repairs add up.
        /// </summary>
        public void RepairByRtl(QRtfParser rtl)
        {
            if (m_listStd.Count <= 0)
            {
                SetRtl(rtl);
            }
            else
            {
                if (rtl.m_dGoalPos != null && rtl.m_dRealPos != null)
                {
                    double dStd, dStdReal, dRtlReal, err;
                    for (int i = 0; i < m_listStd.Count; i++)
                    {
                        dStd        = (double)m_listStd[i];
                        dStdReal    = (double)m_listReal[i];
                        dRtlReal    = rtl.GetRealValue(dStd);
                        // Example: std 10, stored real 10.02 and parser real 10.005 give err 0.005
                        // and a new stored real of 10.025.
                        err         = dRtlReal - dStd;

                        m_listReal[i] = dStdReal + err;
                    }
                }
            }
        }

        /// <summary>
        /// Exchange sort on the standard values, O(n²). It swaps entries in both lists together, so
        /// every standard value stays paired with its real value.
        /// </summary>
        public override void Sort()
        {
            double tmp1;
            double tmp2;

            for (int j = 0; j < m_listStd.Count - 1; j++)
            {
                for (int k = j + 1; k < m_listStd.Count; k++)
                {
                    if (m_bValueFromLowToHigh)
                    {
                        if ((double)m_listStd[j] > (double)m_listStd[k])
                        {
                            tmp1 = (double)m_listStd[j];
                            tmp2 = (double)m_listReal[j];

                            m_listStd[j]  = m_listStd[k];
                            m_listReal[j] = m_listReal[k];

                            m_listStd[k] = tmp1;
                            m_listReal[k] = tmp2;
                        }
                    }
                    else
                    {
                        if ((double)m_listStd[j] < (double)m_listStd[k])
                        {
                            tmp1 = (double)m_listStd[j];
                            tmp2 = (double)m_listReal[j];

                            m_listStd[j] = m_listStd[k];
                            m_listReal[j] = m_listReal[k];

                            m_listStd[k] = tmp1;
                            m_listReal[k] = tmp2;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes INVERTEROR, COUNT and one STDVALUE_i/REALVALUE_i pair per point, the same keys
        /// LoadParam reads back.
        /// </summary>
        public override void SaveParam(JIniFile ini, string strKeyName)
        {
            ini.SetValueF(strKeyName, "INVERTEROR", m_dInverErr);
            
            string strKey = "COUNT";
            ini.SetValueI(strKeyName, strKey, ValueCount);

            for (int i = 0; i < ValueCount; i++)
            {
                strKey = string.Format("STDVALUE_{0}", i);
                ini.SetValueF(strKeyName, strKey, (double)m_listStd[i]);
                strKey = string.Format("REALVALUE_{0}", i);
                ini.SetValueF(strKeyName, strKey, (double)m_listReal[i]);
            }
        }

        /// <summary>
        /// Returns false if COUNT is missing or empty, or if any point value is missing; points
        /// read before a missing one stay in the table. Malformed numbers make int.Parse or
        /// double.Parse throw. A missing INVERTEROR leaves the offset at the zero set by Clear.
        /// </summary>
        public override bool LoadParam(JIniFile ini, string strKeyName)
        {
            Clear();

            string str;
            string strValue = "";
            int cnt;
            str = "COUNT";
            strValue = ini.Get(strKeyName, str);

            if (strValue == null || strValue.Length <= 0)
                return false;
            cnt = int.Parse(strValue);
            strValue = ini.Get(strKeyName, "INVERTEROR");
            if (!string.IsNullOrEmpty(strValue))
            {
                m_dInverErr = double.Parse(strValue);
            }
            double vstd;
            double vreal;
            for (int i = 0; i < cnt; i++)
            {
                str = string.Format("STDVALUE_{0}", i);
                strValue = ini.Get(strKeyName, str);
                if (strValue != null && strValue.Length > 0)
                {
                    vstd = double.Parse(strValue);
                }
                else
                {
                    return false;
                }

                str = string.Format("REALVALUE_{0}", i);
                strValue = ini.Get(strKeyName, str);
                if (strValue != null && strValue.Length > 0)
                {
                    vreal = double.Parse(strValue);
                }
                else
                {
                    return false;
                }
                Add(vstd, vreal, 1e-05);
            }
            
            return true;
        }

        /// <summary>
        /// With fewer than two points the input is returned unchanged and the direction state is
        /// not updated. Otherwise it finds the first segment whose upper real value reaches the
        /// input, or else the last segment, and interpolates the standard value linearly. Inputs
        /// outside the table are extrapolated from the first or last segment. The search assumes
        /// m_listReal is ordered in the ValueFromLowToHigh direction.
        /// </summary>
        public override double GetStdValue(double dRealValue)
        {
            if (m_listStd.Count < 2)
            {
                return dRealValue;
            }

            double dRet = dRealValue;

            if (m_bValueFromLowToHigh)
            {
                // 查找位置
                for (int i = 1; i < m_listReal.Count; i++)
                {
                    if (dRealValue <= (double)m_listReal[i] || i == (m_listReal.Count - 1))
                    {
                        // Example with real {0, 10, 20} and std {0, 9.9, 20}: input 5 stops at i=1
                        // with dPercent 0.5, giving 4.95. Input 25 takes the last segment with
                        // dPercent 1.5, giving 25.05.
                        double dPercent = (dRealValue - (double)m_listReal[i - 1]) / ((double)m_listReal[i] - (double)m_listReal[i - 1]);
                        dRet = (double)m_listStd[i - 1] + dPercent * ((double)m_listStd[i] - (double)m_listStd[i - 1]);
                        break;
                    }
                }
            }
            else
            {
                for (int i = 1; i < m_listReal.Count; i++)
                {
                    if (dRealValue >= (double)m_listReal[i] || i == (m_listReal.Count - 1))
                    {
                        double dPercent = (dRealValue - (double)m_listReal[i - 1]) / ((double)m_listReal[i] - (double)m_listReal[i - 1]);
                        dRet = (double)m_listStd[i - 1] + dPercent * ((double)m_listStd[i] - (double)m_listStd[i - 1]);
                        break;
                    }
                }
            }

            // Equal positions count as positive motion, so repeating the same request does not
            // apply the offset.
            if (dRealValue >= m_dLastPos)
            {// 往正方向运动
                m_bDirIsPositive = true;
            }
            else
            {// 往坐标小的方向运动
                dRet -= m_dInverErr;
                m_bDirIsPositive = false;
            }
            m_dLastPos = dRealValue;
            return dRet;
        }

    }
}
