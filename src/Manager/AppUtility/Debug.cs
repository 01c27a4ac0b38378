/*
 * Debug mode of the program and the error log its checks write to. Debug mode is on while a
 * debugger is attached; the checksum and file-owner checks of project files and autotest
 * templates are skipped in it.
 */
using System;
using Manager.Util;

namespace Manager.AppUtility
{
    public static class Debug
    {
        public static bool IsDebugMode
        {
            get { return System.Diagnostics.Debugger.IsAttached; }
        }

        public static void Error(string message)
        {
            MLogger.WriteError(message);
        }

        public static void Error(string message, Exception exception)
        {
            MLogger.WriteError(message, exception);
        }
    }
}
