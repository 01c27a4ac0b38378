using System;
using System.IO;

namespace RenreNex
{
    /// <summary>
    /// Exception syaying that an update was not found on the specified repository
    /// </summary>
    public class UpdateNotFoundException : Exception
    {
        /// <summary>
        /// File name of the not found update
        /// </summary>
        private string fileName;

        /// <summary>
        /// File name of the not found update
        /// </summary>
        public string FileName
        {
            get
            {
                return this.fileName;
            }
        }

        /// <summary>
        /// Repository path where the update was not found
        /// </summary>
        private string httpPath;

        /// <summary>
        /// Repository path where the update was not found
        /// </summary>
        public string HttpPath
        {
            get
            {
                return this.httpPath;
            }
        }

        /// <summary>
        /// The error occured while trying to get the update
        /// </summary>
        private Exception error;

        /// <summary>
        /// The error occured while trying to get the update
        /// </summary>
        public Exception Error
        {
            get
            {
                return this.error;
            }
        }

        public UpdateNotFoundException(string fileName, string httpPath, Exception error)
            :base("Cannot find update: "+fileName+" on the following path: "+httpPath)
        {
            this.fileName = fileName;
            this.httpPath = httpPath;
            this.error = error;
        }
    }
}
