using System;

namespace Manager.Database.Exceptions
{
    /// <summary>
    /// The project file cannot be opened or does not belong to this program.
    /// </summary>
    [Serializable]
    public class DbDataAccessException : Exception
    {
        public DbDataAccessException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// The content of the project file cannot be read (bad checksum, bad structure).
    /// </summary>
    [Serializable]
    public class DbPrintReadingException : Exception
    {
        public DbPrintReadingException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// A tree node is used whose data were not loaded.
    /// </summary>
    [Serializable]
    public class DbDataObjectsNotLoadedException : Exception
    {
        public DbDataObjectsNotLoadedException(string message)
            : base(message)
        {
        }
    }
}
