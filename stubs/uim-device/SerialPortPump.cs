/*
 * STAND-IN for what Mono's SerialPort leaves out: it never raises DataReceived. The pump, started
 * for a UimMotorMgr after Open, raises it on the manager's port, as .NET Framework does, whenever
 * bytes wait, every 10 ms, on a background thread. It ends when the port closes or fails.
 */
using System;
using System.IO.Ports;
using System.Reflection;
using System.Threading;
using UimMotorInterface;

internal static class SerialPortPump
{
    public static Thread Start(UimMotorMgr mgr)
    {
        const BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
        SerialPort port = (SerialPort)typeof(UimMotorMgr).GetField("m_portSerial", flags).GetValue(mgr);
        MethodInfo onDataReceived = typeof(SerialPort).GetMethod("OnDataReceived", flags, null, new[] { typeof(SerialDataReceivedEventArgs) }, null);
        object args = Activator.CreateInstance(typeof(SerialDataReceivedEventArgs), flags, null, new object[] { SerialData.Chars }, null);

        Thread thread = new Thread(() =>
        {
            try
            {
                while (port.IsOpen)
                {
                    if (port.BytesToRead > 0)
                        onDataReceived.Invoke(port, new object[] { args });
                    Thread.Sleep(10);
                }
            }
            catch (Exception)
            {
            }
        });
        thread.IsBackground = true;
        thread.Start();
        return thread;
    }
}
