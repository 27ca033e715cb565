/*
 * The one MPC08 motion card of the station, created once and shared by every JMotorMgr.
 */
namespace QuanoRo
{
    public class QMotorMpc08
    {
        public static Mpc08Interface.Mpc08Board Mpc08 = new Mpc08Interface.Mpc08Board();
    }
}
