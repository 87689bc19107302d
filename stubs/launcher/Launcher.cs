/*
 * Stand-in for the separate installer that UpdateChecker.InstallUpdates starts by its file name
 * beside the program. It installs nothing: once the program has closed, it takes the pending
 * update*.package files out of the updates folder, so the next start opens the main window, and
 * starts the program again.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Shopping.Configuration;

namespace Launcher
{
    static class Program
    {
        static void Main()
        {
            string folder = Path.GetDirectoryName(typeof(Program).Assembly.Location);

            // the program would take a new start for a second instance while it is still running
            for (int i = 0; i < 600 && ProgramRunning(); i++)
                Thread.Sleep(1000);

            foreach (string package in Directory.GetFiles(ShoppingProfile.UpdatesLocation, "update*.package"))
                File.Delete(package);

            Process.Start(Path.Combine(folder, "ShoppingApp.exe"));
        }

        /// <summary>whether a process runs ShoppingApp.exe, read from the process table in /proc</summary>
        static bool ProgramRunning()
        {
            foreach (string process in Directory.GetDirectories("/proc"))
            {
                try
                {
                    if (File.ReadAllText(Path.Combine(process, "cmdline")).Contains("ShoppingApp.exe"))
                        return true;
                }
                catch (IOException) { }
                catch (UnauthorizedAccessException) { }
            }
            return false;
        }
    }
}
