/*
 * Fixed texts for the report selection: log messages for failed steps, and the file filter, title
 * and bracket marks of its dialogs.
 */
namespace Manager.ReportWizard
{
    /// <summary>
    /// Log messages and dialog texts of the report selection.
    /// </summary>
    internal static class MyConstant
    {
        internal static class Message
        {
            internal const string ERR_WIZARD_CREATION = "The report wizard could not be created";
            internal const string ERR_REPORT_CREATION = "The report could not be created";
            internal const string ERR_WIZARD_LOAD = "The report file could not be loaded";
            internal const string ERR_REPORT_DRAW = "The report row could not be drawn";
        }

        internal static class UI
        {
            /// <summary>
            /// The filter uses the "description|pattern" form of file dialogs, so only files ending
            /// in .rtmpl are listed.
            /// </summary>
            internal const string WIZARD_FILE_FILTER = "Report files (*.rtmpl)|*.rtmpl";
            internal const string OPEN_WIZARD_TITLE = "Open report file";
            /// <summary>
            /// The prefix and suffix together wrap a text as " (text)", with a space before the
            /// opening bracket.
            /// </summary>
            internal const string UNLICENSED_PREFIX = " (";
            internal const string UNLICENSED_SUFFIX = ")";
        }
    }
}
