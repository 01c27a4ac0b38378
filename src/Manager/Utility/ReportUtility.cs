/*
 * Holds one shared ReportPluginManager. The first read of the property creates it with the
 * argument "Reports", and every later read returns that same instance.
 */
using Manager.Database;
using NLog;
using Reports;

namespace Manager.Utility
{
    public static class ReportUtility
    {
        static NLog.Logger logger = LogManager.GetCurrentClassLogger();

        private static ReportPluginManager reportPluginManager = null;
        public static ReportPluginManager ReportPluginManager
        {
            get
            {
                reportPluginManager = reportPluginManager ?? new ReportPluginManager("Reports");

                return reportPluginManager;
            }
        }
    }
}
