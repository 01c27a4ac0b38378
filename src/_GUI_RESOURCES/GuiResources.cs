/*
 * Supplies fixed display texts for the autotest settings: a short label and a longer tooltip for
 * most settings, plus a few number texts. Each member is a read-only static property that returns
 * a literal, so nothing is stored or computed and every read returns the same text.
 */
namespace _GUI_RESOURCES
{
    /// <summary>
    /// Texts of the autotest settings.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// The Description and Tooltip properties come in pairs that share a prefix, such as
        /// AutotestSeqLimitSettingDescription with AutotestSeqLimitSettingTooltip. CopyHistoryTitle
        /// and DeleteHistoryTitle have no tooltip of their own.
        /// </summary>
        internal static string AutotestSeqLimitSettingDescription
        {
            get { return "Sequence limit"; }
        }

        internal static string AutotestSeqLimitSettingTooltip
        {
            get { return "How many times the sequence is run at most."; }
        }

        internal static string AutotestUserInputSettingDescription
        {
            get { return "User input"; }
        }

        internal static string AutotestUserInputSettingTooltip
        {
            get { return "Ask the user before each step."; }
        }

        /// <summary>
        /// The number texts group digits by three with spaces. Double.Parse with the invariant
        /// culture rejects those spaces, so these strings are display text and cannot be read back
        /// as numbers.
        /// </summary>
        internal static string Billion
        {
            get { return "1 000 000 000"; }
        }

        internal static string ContinueOnFailDescription
        {
            get { return "Continue on fail"; }
        }

        internal static string ContinueOnFailTooltip
        {
            get { return "Go on with the next step when a step fails."; }
        }

        internal static string CopyHistoryAfterTestTooltip
        {
            get { return "Copy the history files after the test."; }
        }

        internal static string CopyHistoryTitle
        {
            get { return "Copy history"; }
        }

        internal static string DeleteHistoryTitle
        {
            get { return "Delete history"; }
        }

        internal static string HistoryFolder
        {
            get { return "History folder"; }
        }

        internal static string HistoryFolderTooltip
        {
            get { return "The folder the log files are saved in."; }
        }

        internal static string LogInAuto
        {
            get { return "Log in automatically"; }
        }

        internal static string LogInAutoTooltip
        {
            get { return "Log in automatically after the test."; }
        }

        internal static string NeverStopSettingDescription
        {
            get { return "Never stop"; }
        }

        internal static string NeverStopSettingTooltip
        {
            get { return "Run the sequence until it is stopped."; }
        }

        internal static string Off
        {
            get { return "Off"; }
        }

        /// <summary>
        /// Members are sorted alphabetically, not by size, so the number texts are scattered:
        /// OneThousand, TenMillion, OneHundredMillion, Billion, TenBillion, OneHundredBillion.
        /// </summary>
        internal static string OneHundredBillion
        {
            get { return "100 000 000 000"; }
        }

        internal static string OneHundredMillion
        {
            get { return "100 000 000"; }
        }

        internal static string OneThousand
        {
            get { return "1 000"; }
        }

        internal static string OpenAfterTestDescription
        {
            get { return "Open after test"; }
        }

        internal static string OpenAfterTestTooltip
        {
            get { return "Open the log file after the test."; }
        }

        internal static string PassFailHistory
        {
            get { return "Pass/fail history"; }
        }

        internal static string PauseBetween
        {
            get { return "Pause between tests"; }
        }

        /// <summary>
        /// The unit, milliseconds, appears only in the tooltip text and not in the label or the
        /// property name.
        /// </summary>
        internal static string PauseBetweenTooltip
        {
            get { return "Pause between two tests, in milliseconds."; }
        }

        /// <summary>
        /// The property name and its text differ: SeparateHistory returns the label for a test name
        /// separator, so searching by the shown text will not find this name.
        /// </summary>
        internal static string SeparateHistory
        {
            get { return "Test name separator"; }
        }

        internal static string SeparateHistoryTooltip
        {
            get { return "Separator between the parts of a test name."; }
        }

        internal static string StepStateSettingDescription
        {
            get { return "Step state"; }
        }

        internal static string StepStateSettingTooltip
        {
            get { return "Show the state of each step."; }
        }

        internal static string TenBillion
        {
            get { return "10 000 000 000"; }
        }

        internal static string TenMillion
        {
            get { return "10 000 000"; }
        }
    }
}
