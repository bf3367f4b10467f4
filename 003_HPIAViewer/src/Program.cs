/*
 * Entry point. On Windows NT 6 or later the process is first marked DPI aware. Visual styles are
 * then enabled, and the Main form runs with the command-line arguments only if Utility.CanRun
 * reports that no other instance holds the application mutex.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace HPIA_Viewer
{
    static class Program
    {
        [DllImport("user32.dll")]
        private static extern IntPtr SetProcessDPIAware();

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] strArguments)
        {
            // Major version 6 or above is where SetProcessDPIAware exists in user32.
            if ((Environment.OSVersion.Platform == PlatformID.Win32NT) && (Environment.OSVersion.Version.Major >= 6))
            {
                SetProcessDPIAware();
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (Utility.CanRun())
            {
                Application.Run(new Main(strArguments));
            }
        }
    }
}
