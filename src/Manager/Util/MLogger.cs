/*
 * Static logging facade used across the program. Errors and traces go to one NLog logger, the same
 * way ExceptionHandler logs, so the NLog configuration beside the program decides where they end.
 */
using System;
using System.Diagnostics;
using NLog;

namespace Manager.Util
{
    public static class MLogger
    {
        /// <summary>
        /// The NLog logger behind every call; callers may also log on it directly.
        /// </summary>
        public static Logger Logger { get; } = LogManager.GetCurrentClassLogger();

        public static void WriteError(string message)
        {
            Logger.Error(message);
        }

        public static void WriteError(string message, Exception exception)
        {
            Logger.Error(exception, message);
        }

        public static void WriteTrace(string message)
        {
            Logger.Trace(message);
        }

        /// <summary>
        /// Logs the error and also writes it to the debugger output, where a debug session sees it.
        /// </summary>
        public static void ShowErrorinDebug(string message)
        {
            WriteError(message);
            Debug.WriteLine(message);
        }
    }
}
