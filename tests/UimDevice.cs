/*
 * Starts the python stub for the UIM device and waits for its link file to appear at Path. Dispose
 * kills the process and removes the link.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Tests
{
    /// <summary>
    /// Runs stubs/uim-device/uim_device.py with motors 5 and 6 on a pty linked to Path.
    /// </summary>
    public class UimDevice : IDisposable
    {
        /// <summary>
        /// The name carries a fresh GUID, so devices in concurrent tests get separate links.
        /// </summary>
        public string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ttyUIM-" + Guid.NewGuid().ToString("N"));
        private Process m_process;

        public UimDevice()
        {
            string strDir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the output directory until one contains "stubs".
            while (!Directory.Exists(System.IO.Path.Combine(strDir, "stubs")))
                strDir = System.IO.Path.GetDirectoryName(strDir.TrimEnd('/'));
            m_process = Process.Start("python3", System.IO.Path.Combine(strDir, "stubs", "uim-device", "uim_device.py") + " " + Path);
            // Waits at most 100 × 20 ms = 2 s for the link and then goes on regardless.
            for (int i = 0; i < 100 && !File.Exists(Path); i++)
                Thread.Sleep(20);
        }

        public static void WaitFor(Func<bool> condition)
        {
            // Polls for at most 200 × 10 ms = 2 s and returns silently on timeout, so callers
            // check the condition with their own asserts.
            for (int i = 0; i < 200 && !condition(); i++)
                Thread.Sleep(10);
        }

        public void Dispose()
        {
            m_process.Kill();
            m_process.WaitForExit();
            File.Delete(Path);
        }
    }
}
