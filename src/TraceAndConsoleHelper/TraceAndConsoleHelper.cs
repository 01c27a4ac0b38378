/*
 * Writes diagnostic lines both to System.Diagnostics.Trace and to the console. In service mode the
 * main window calls AllocateTraceConsole, which on Windows opens a console window for a program
 * that has none; elsewhere the program already writes to the terminal it was started from.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

namespace TraceAndConsoleHelper
{
    public static class TraceAndConsoleHelper
    {
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool AllocConsole();

        /// <summary>
        /// The format is used as is when no arguments are given, so text holding braces can be
        /// passed alone.
        /// </summary>
        public static void TraceWriteLine(string format, params object[] args)
        {
            string line = args == null || args.Length == 0 ? format : string.Format(format, args);
            Trace.WriteLine(line);
            Console.WriteLine(line);
        }

        public static void AllocateTraceConsole()
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return;
            if (AllocConsole())
            {
                // The console's output stream is reopened, because Console.Out was bound before
                // the window existed.
                Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
            }
        }
    }
}
