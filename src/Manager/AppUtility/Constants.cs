/*
 * Program-wide values: the per-user application data folder (created when missing), file names
 * and extensions of project files, folder names inside project archives, the service-mode flag
 * and the region (scope) the user works in. Setting the current child region raises
 * CurrentChildRegionChanged with the new region as sender.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using InterLayer.BaseClasses.Regions;
using Manager.Util;

namespace Manager.AppUtility
{
    public static class Constants
    {
        public const string ZIP_FILE_EXTENSION = ".padfx";
        public const string EUL_FILE_EXTENSION = ".EUL";
        public const string ZIP_REPORTS_DIR = "reports";
        public const string REPORTS_FOLDER = ZIP_REPORTS_DIR;
        public const string ATTACHMENT_FOLDER = "Attachments";
        public const string AUTOTEST_IMAGE_FOLDER = "Images";
        public const string LayoutFile = "RibbonLayout.xml";
        public const string CustomStructureNamesFile = "CustomStructureNames.xml";
        public const string DefaultTemplateName = "Template";
        public const string NameAttr = "Name";
        public const string D4 = "D4";
        public const string defaultStructureImage = "-1";
        public const int startKeyNumberForMeasurements = 1;
        public const int incKeyValueForMeasurements = 1;

        private static DataBaseRegion _currentChildRegion;

        /// <summary>
        /// Service mode, switched on by the -nadstandard start argument.
        /// </summary>
        public static bool Nadstandard { get; set; }

        public static string ApplicationDataFolder
        {
            get
            {
                string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                    ApplicationInfoMask.AppInfo.Company ?? string.Empty, ApplicationInfoMask.AppInfo.AppShortName ?? string.Empty);
                if (!Directory.Exists(folder))
                    Directory.CreateDirectory(folder);
                return folder;
            }
        }

        /// <summary>
        /// Where virtual (not yet saved) autotest templates keep their archive.
        /// </summary>
        public static string PATH_TO_DATABASE_FOLDER
        {
            get { return Path.GetTempPath(); }
        }

        public static string ManagerVersion
        {
            get { return "Manager " + Assembly.GetExecutingAssembly().GetName().Version; }
        }

        /// <summary>
        /// Owner names written into file headers, by the major program version that writes them.
        /// </summary>
        public static Dictionary<int, string> FileOwners { get; } = new Dictionary<int, string>
        {
            { Assembly.GetExecutingAssembly().GetName().Version.Major, Strings.Database.DATABASE_VERSION_OWNER_COMPANY }
        };

        public static event EventHandler CurrentChildRegionChanged;

        public static DataBaseRegion CurrentChildRegion
        {
            get { return _currentChildRegion; }
            set
            {
                if (ReferenceEquals(_currentChildRegion, value))
                    return;
                _currentChildRegion = value;
                if (value != null)
                    CurrentChildRegionChanged?.Invoke(value, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Makes the region of an opened document the current one.
        /// </summary>
        public static void SetCurrentRegion(DataBaseRegion region)
        {
            CurrentChildRegion = region;
        }
    }
}
