/*
 * Creates one UpdateChecker for the software category on first call and hands the same one to
 * every later caller. It also builds the temp folders where software packages and their release
 * notes are downloaded. IsHashCorrect compares a downloaded package against the hash its IUpdate
 * carries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Manager.AppUtility;
using Manager.Main.Updating;
using RenreNex;

namespace Manager.Helpers
{
    /// <summary>
    /// Holds the one update checker of the software category that the main window, the about box
    /// and the closing prompt share.
    /// </summary>
    public static class SoftwareUpdateHelper
    {
        private static UpdateChecker updateChecker;

        public static UpdateChecker GetUpdateChecker()
        {
            if (updateChecker == null)
            {
                // The current version comes from the executing assembly in four parts, for example
                // 2.3.0.17.
                VersionNumber currentVersion = new VersionNumber(Assembly.GetExecutingAssembly().GetName().Version.ToString(4));
                updateChecker = new UpdateChecker(new List<string>() { "software" }, currentVersion, Category.Software, GetReleaseNotesDownloadPath());
            }
            return updateChecker;
        }

        public static string GetDownloadPath()
        {
            // The folder sits under the temp path, named by AppShortName, or by Manager when that
            // is null. It is created on each call if missing, so callers may write to it at once.
            string path = Path.Combine(Path.GetTempPath(), ApplicationInfoMask.AppInfo.AppShortName ?? "Manager", "Software");
            Directory.CreateDirectory(path);
            return path;
        }

        public static string GetReleaseNotesDownloadPath()
        {
            string path = Path.Combine(GetDownloadPath(), "ReleaseNotes");
            Directory.CreateDirectory(path);
            return path;
        }

        public static string GetDownloadedFileFullPath(IUpdate update)
        {
            return Path.Combine(GetDownloadPath(), update.FileName);
        }

        /// <summary>
        /// True when the downloaded package has the hash that the update server announced.
        /// </summary>
        public static bool IsHashCorrect(IUpdate update)
        {
            if (update == null)
            {
                return false;
            }

            string file = GetDownloadedFileFullPath(update);
            // A missing file or a missing hash gives false, so an absent download never counts as
            // matching.
            if (!File.Exists(file) || update.Hash == null)
            {
                return false;
            }
            return Hash.CalculateFromFile(file).AreHashesEqual(update.Hash);
        }
    }
}
