using System;
using NLog;
using NLog.Config;

namespace ExceptionHandler
{
    public class ExceptionHandler
    {
        private static Logger _logger;
        private static object _loggerLocker = new object();

        private static Logger ExceptionLogger
        {
            get
            {
                if (_logger is null)
                {
                    lock (_loggerLocker)
                    {
                        if (_logger is null) InitExceptionHandler();
                    }
                }
                return _logger;
            }
        }

        /// <summary>
        ///     Generic exception handler. Called internally from other projects. Can use to manually throw exceptions in code.
        /// </summary>
        /// <param name="className">ClassName</param>
        /// <param name="functionName">FunctionName</param>
        /// <param name="notes">Notes</param>
        /// <param name="throwIt">bool for throwing an exception or not.</param>
        /// <param name="exception">An exception if it is thrown.</param>
        public static void ThrowException(string className, string functionName, string notes, bool throwIt = true,
            Exception exception = null)
        {
            var message = new System.Text.StringBuilder();
            message.AppendLine("Code generated Exception!");
            if (!string.IsNullOrEmpty(className))
                message.AppendLine(string.Format("Class: {0}", className));
            if (!string.IsNullOrEmpty(functionName))
                message.AppendLine(string.Format("Function {0}", functionName));
            if (!string.IsNullOrEmpty(notes))
                message.AppendLine(string.Format("Notes: {0}", notes));
            var ex = new Exception(message.ToString(), exception);
            if (exception is null)
                ExceptionLogger.Error(message.ToString());
            else
                ExceptionLogger.Error(message.ToString(), exception);
            if (throwIt) throw ex;
        }

        /// <summary>
        ///     Log and throw an exception of ex exception.
        /// </summary>
        /// <param name="ex">Exception to log.</param>
        public static void LogAndThrowException(Exception ex)
        {
            ExceptionLogger.Error(ex);
            throw ex;
        }

        /// <summary>
        ///     Log an Exception. Possibly specify a message as well.
        /// </summary>
        /// <param name="loggingLevel">One of basic NLog.LogLevel elements</param>
        /// <param name="ex">Exception to log</param>
        /// <param name="message">String to display in addition to exception message.</param>
        public static void Log(LoggingLevel loggingLevel, Exception ex, string message = null)
        {
            if (string.IsNullOrEmpty(message))
                ExceptionLogger.Log(GetLevel(loggingLevel), ex);
            else
                ExceptionLogger.Log(GetLevel(loggingLevel), ex, message);
        }

        /// <summary>
        ///     Log a message of arbitrary loggingLevel. Also possibly log an extra message.
        /// </summary>
        /// <param name="loggingLevel">One of basic NLog.LogLevel elements</param>
        /// <param name="message">String to display in addition to exception message.</param>
        /// <param name="extMessage">Extra string to display especially with Debug log.</param>
        public static void Log(LoggingLevel loggingLevel, string message, string extMessage = null)
        {
            if (string.IsNullOrEmpty(extMessage))
                ExceptionLogger.Log(GetLevel(loggingLevel), message);
            else
                ExceptionLogger.Log(GetLevel(loggingLevel), "{0} {1}", message, extMessage);
        }

        private static LogLevel GetLevel(LoggingLevel loggingLevel)
        {
            switch (loggingLevel)
            {
                case LoggingLevel.Debug:
                    return LogLevel.Debug;
                case LoggingLevel.Fatal:
                    return LogLevel.Fatal;
                case LoggingLevel.Warn:
                    return LogLevel.Warn;
                case LoggingLevel.Off:
                    return LogLevel.Off;
                case LoggingLevel.Error:
                    return LogLevel.Error;
                case LoggingLevel.Trace:
                    return LogLevel.Trace;
                case LoggingLevel.Info:
                    return LogLevel.Info;
                default:
                    throw new Exception("Level not defined!");
            }
        }

        public enum LoggingLevel
        {
            Debug,
            Error,
            Fatal,
            Info,
            Off,
            Trace,
            Warn
        }
        public static void InitExceptionHandler()
        {
            LogManager.ReconfigExistingLoggers();
            _logger = LogManager.GetCurrentClassLogger();
        }
    }
}
