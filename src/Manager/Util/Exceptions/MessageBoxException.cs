using System;

namespace Manager.Util.Exceptions
{
    /// <summary>
    /// An error whose message is shown to the user as it is.
    /// </summary>
    public class MessageBoxException : Exception
    {
        public MessageBoxException(string message)
            : base(message)
        {
        }
    }
}
