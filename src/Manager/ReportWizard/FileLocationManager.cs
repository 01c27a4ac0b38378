using System.IO;
using Manager.AppUtility;

namespace Manager.ReportWizard
{
    /// <summary>
    /// Where report files are offered to be saved: the report template folder of the program's
    /// settings, as the template editor opens it.
    /// </summary>
    internal static class FileLocationManager
    {
        /// <summary>
        /// The folder a report was last saved to in this session; empty before the first save.
        /// </summary>
        internal static string LastReportDirectory { get; set; } = "";

        internal static string GetLastReportDirectory()
        {
            return LastReportDirectory;
        }

        internal static string GetDefaultReportDirectory()
        {
            if (AppUtility.Settings.Default.UseDatabasePathFolder)
            {
                return Path.Combine(AppUtility.Settings.Default.DatabasePathFolder, global::ResourceDealer.Properties.Resources.Template);
            }
            return Path.Combine(CommonData.GetMyDocumentsFolder(), global::ResourceDealer.Properties.Resources.Template);
        }

        internal static string GetDefaultReportFileName()
        {
            return global::ResourceDealer.Properties.Resources.Template + Properties.Resources.ReportWizardForm_ReportExtension;
        }
    }
}
