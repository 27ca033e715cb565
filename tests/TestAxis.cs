using System.Collections.Generic;
using QuanoRo;

namespace Tests
{
    /// <summary>
    /// An axis as a host program subclasses JMotor: GoPos and GoHome record the call and set Coor;
    /// bits 0-3 of m_nIoState are its inputs, bits 4-7 its outputs.
    /// </summary>
    public class TestAxis : JMotor
    {
        public List<string> m_listCalls = new List<string>();
        public int m_nUpdateAxisParam = 0;
        public int m_nIoState = 0;

        public TestAxis(int id) : base(id, id, JMotor.MOTOR_MPC08) { }

        public override bool GoPos(double dPos, double dSpeed, bool bWaitForStop)
        {
            if (!base.GoPos(dPos, dSpeed, bWaitForStop)) return false;
            m_listCalls.Add("GoPos " + dPos);
            Coor = dPos;
            return true;
        }

        public override bool GoHome(bool bWaitForStop, bool bCheckProber)
        {
            m_listCalls.Add("GoHome");
            AlreadyGoHome = true;
            Coor = HomeCoor;
            return true;
        }

        public override bool UpdateAxisParam()
        {
            m_nUpdateAxisParam++;
            return true;
        }

        public override bool GetInState(int Type)
        {
            return ((m_nIoState >> Type) & 1) != 0;
        }

        public override bool GetOutState(int Type)
        {
            return ((m_nIoState >> (Type + 4)) & 1) != 0;
        }
    }
}
