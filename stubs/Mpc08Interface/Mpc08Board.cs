/*
 * STAND-IN for the MPC08 motion card, a device that is not here. It moves nothing: GoPos2 prints
 * the pulse targets it is handed and reports success, unless it names an axis that the card's four
 * (0 to 3) don't hold, and no axis is ever moving.
 */
using System;

namespace Mpc08Interface
{
    public class Mpc08Board
    {
        public bool GoPos2(int nAxis1, int nPos1, int nAxis2, int nPos2)
        {
            if (nAxis1 < 0 || nAxis1 > 3 || nAxis2 < 0 || nAxis2 > 3)
                return false;
            Console.WriteLine("Mpc08Board GoPos2 axis {0}={1} axis {2}={3}", nAxis1, nPos1, nAxis2, nPos2);
            return true;
        }

        public bool IsMoving(int nAxis)
        {
            return false;
        }
    }
}
