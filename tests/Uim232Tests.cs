/*
 * Tests the Uim232 driver. SearchDevice(1) must report sites 5 and 6, after which enable, zero
 * reset, MCFG writes and reads, waited moves and position reads work on those sites. Every call
 * made before SearchDevice, or after Dispose, returns false or 0. The IO state bits track the zero
 * position and the enable state.
 */
using System.Threading.Tasks;
using QuanoRo.Motor.Uim;
using Xunit;

namespace Tests
{
    public class Uim232Tests
    {
        [Fact]
        public void Uim232DrivesTheMotorsOfTheDriver()
        {
            Uim232 uim = new Uim232();
            int[] sites = null;
            // The search runs in a task with a 5 s wait, so a hang fails the test instead of
            // blocking it.
            Assert.True(Task.Run(() => sites = uim.SearchDevice(1)).Wait(5000));
            Assert.Equal(new[] { 5, 6 }, sites);
            Assert.True(uim.Enable(5, true));
            Assert.True(uim.ResetZero(5, 0));

            Uim232.MCFGInfo info = new Uim232.MCFGInfo { bAM = 1, bDM = 1, bS2IE = 1 };
            Assert.True(uim.SetMCFG(6, info));
            Uim232.MCFGInfo read = new Uim232.MCFGInfo();
            Assert.True(uim.GetMCFG(6, ref read));
            // A written MCFG struct reads back equal field by field. Site 7 was not found, so
            // reading it fails.
            Assert.Equal(info, read);
            Assert.False(uim.GetMCFG(7, ref read));

            Assert.True(Task.Run(() => uim.GotoPos(5, 3200, 800, true)).Wait(5000));
            Assert.False(uim.IsMoving(5));
            int nPos = 0;
            Assert.True(uim.GetPos(5, ref nPos));
            Assert.Equal(3200, nPos);

            uim.Dispose();
            Assert.False(uim.GetPos(5, ref nPos));
        }

        [Fact]
        public void CallsBeforeSearchDeviceAnswerFalseOrZero()
        {
            Uim232 uim = new Uim232();
            Uim232.MCFGInfo info = new Uim232.MCFGInfo();
            int nPos = 0;
            Assert.False(uim.Enable(5, true));
            Assert.False(uim.ResetZero(5, 0));
            Assert.False(uim.GetMCFG(5, ref info));
            Assert.False(uim.SetMCFG(5, info));
            Assert.Equal(0, uim.GetIOState(5));
            Assert.False(uim.IsMoving(5));
            Assert.False(uim.GotoPos(5, 100, 10, true));
            Assert.False(uim.GetPos(5, ref nPos));
        }

        [Fact]
        public void IOStateHasSensor1AtZeroAndSensor2WhileEnabled()
        {
            Uim232 uim = new Uim232();
            uim.SearchDevice(1);
            // Bit 0 is set while the position is zero and bit 1 while the motor is enabled. So 1
            // after the search, 3 once enabled, 2 after zeroing to 50, and 0 once disabled.
            Assert.Equal(1, uim.GetIOState(6));
            uim.Enable(6, true);
            Assert.Equal(3, uim.GetIOState(6));
            uim.ResetZero(6, 50);
            Assert.Equal(2, uim.GetIOState(6));
            uim.Enable(6, false);
            Assert.Equal(0, uim.GetIOState(6));
            uim.Dispose();
        }
    }
}
