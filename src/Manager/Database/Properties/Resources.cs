/*
 * Fixed English texts for the project-file code, returned by read-only properties as literals, so
 * they do not vary with the UI culture.
 */
namespace Manager.Database.Properties
{
    /// <summary>
    /// Messages of the project-file code.
    /// </summary>
    internal static class Resources
    {
        internal static string ErrorReadingFile
        {
            get { return "The project file could not be read."; }
        }

        internal static string ErrorPrintingFile
        {
            get { return "The project file could not be opened."; }
        }

        internal static string DataObjectsNotLoaded
        {
            get { return "The data of the object is not loaded."; }
        }

        internal static string CrcOfOldFormat
        {
            get { return "The checksum of the project file is of the old format."; }
        }

        internal static string WrongCrc
        {
            get { return "The checksum of the project file does not match its content."; }
        }

        internal static string WrongFileOwner
        {
            get { return "The project file was made by another program."; }
        }

        /// <summary>
        /// Names of the first and the last step of an autotest.
        /// </summary>
        internal static string Header
        {
            get { return "Header"; }
        }

        /// <summary>
        /// Like Header, this is a step name rather than a message, and its text equals the
        /// property's own name.
        /// </summary>
        internal static string Footer
        {
            get { return "Footer"; }
        }

        /// <summary>
        /// Unlike the names above, the text differs in case from the property name: it returns
        /// "Workstation", not "WORKSTATION".
        /// </summary>
        internal static string WORKSTATION
        {
            get { return "Workstation"; }
        }
    }
}
