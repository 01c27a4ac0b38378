/*
 * Routes the project-file code's messages to one NLog logger named "Manager.Database". The
 * error-style entry points (Error, ERROR, LogError, Exception, WriteLogText, and LogMessage with
 * an exception) all write at Error level, attaching the exception when one is given. LogTrace
 * writes at Trace, while LogInfo and the one-argument LogMessage write at Info. LogHelper and
 * MTrace forward to Logger, except that MTrace's warnings fetch the same-named logger directly,
 * since Logger has no Warn method.
 */
using System;
using NLog;

namespace Manager.Database
{
    /// <summary>
    /// Writes the messages and errors of the project-file code to the program log.
    /// </summary>
    internal static class Logger
    {
        /// <summary>
        /// Created once for the class, so the NLog rules configured for this name decide what every
        /// method below actually writes.
        /// </summary>
        private static readonly NLog.Logger log = LogManager.GetLogger("Manager.Database");

        public static void Error(string message, Exception ex)
        {
            log.Error(ex, message);
        }

        public static void ERROR(string message)
        {
            log.Error(message);
        }

        public static void LogError(string message, Exception ex)
        {
            log.Error(ex, message);
        }

        public static void Exception(string message, Exception ex)
        {
            log.Error(ex, message);
        }

        public static void WriteLogText(string message, Exception ex)
        {
            log.Error(ex, message);
        }

        public static void LogTrace(string message)
        {
            log.Trace(message);
        }

        public static void LogTrace(string message, Exception ex)
        {
            log.Trace(ex, message);
        }

        public static void LogInfo(string message)
        {
            log.Info(message);
        }

        public static void LogMessage(string message)
        {
            log.Info(message);
        }

        public static void LogMessage(string message, Exception ex)
        {
            log.Error(ex, message);
        }
    }

    internal static class LogHelper
    {
        public static void Log(string message, Exception ex)
        {
            Logger.Error(message, ex);
        }
    }

    internal enum MTraceLevel
    {
        Information,
        Warning,
        Error
    }

    internal static class MTrace
    {
        /// <summary>
        /// Maps the level to a log call: Error goes through Logger.ERROR, Warning to Warn on the
        /// same-named logger, and Information or any other value to Info.
        /// </summary>
        public static void Write(string message, MTraceLevel level)
        {
            if (level == MTraceLevel.Error)
                Logger.ERROR(message);
            else if (level == MTraceLevel.Warning)
                LogManager.GetLogger("Manager.Database").Warn(message);
            else
                Logger.LogInfo(message);
        }

        public static void Warning(string message)
        {
            Write(message, MTraceLevel.Warning);
        }

        public static void Exception(string message, Exception ex)
        {
            Logger.Error(message, ex);
        }
    }
}
