/*
 * The program's log: Log.txt beside the program, one time-stamped line for each call.
 */
using System;
using System.IO;

namespace LorroviaTool
{
    public static class JLogFile
    {
        private static object m_lock = new object();

        public static void Log(string strText)
        {
            string strFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log.txt");
            lock (m_lock)
            {
                File.AppendAllText(strFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + strText + Environment.NewLine);
            }
        }
    }
}
