/*
 * Defines an application exception that writes an error log entry as soon as any instance is
 * constructed, including when one is deserialized.
 */
using System;
using System.Text;
using Manager.Util;
using System.Runtime.Serialization;

namespace Manager.Main
{
    [Serializable()]
    public class MainProgramException : System.Exception
    {
        public MainProgramException() : base() { LogException(); }
        public MainProgramException(string message): base(message) { LogException(); }
        public MainProgramException(SerializationInfo info, StreamingContext context): base(info, context) { LogException(); }
        public MainProgramException(string message, Exception innerException): base(message, innerException) { LogException();  }

        /// <summary>
        /// Builds one text from the message, the stack trace and, when present, the inner
        /// exception's message and trace, appended with no separator, then logs it together with
        /// the inner exception.
        /// </summary>
        private void LogException()
        {
            StringBuilder exceptionMessageSb = new StringBuilder();
            exceptionMessageSb.AppendLine(Message);

            exceptionMessageSb.Append(StackTrace);

            if (InnerException != null)
            {
                exceptionMessageSb.Append(InnerException.Message);
                exceptionMessageSb.Append(InnerException.StackTrace);
            }
            MLogger.WriteError(exceptionMessageSb.ToString(), InnerException);
        }
    }
}
