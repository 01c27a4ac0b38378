/*
 * Folder and file helpers shared by the main window and the communication sequences. The temporary
 * database file comes from Manager.Main.Common.
 */
using System;
using System.IO;
using InterLayer.Common.Statuses;

namespace Manager.AppUtility
{
    public static class CommonData
    {
        /// <summary>
        /// The program's folder under the user's documents, where projects are opened and saved.
        /// </summary>
        public static string GetMyDocumentsFolder()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                ApplicationInfoMask.AppInfo.AppShortName ?? string.Empty);
        }

        public static FileInfo GetTempDatabaseFileInfo()
        {
            return Manager.Main.Common.GetTempDatabaseFileInfo();
        }

        /// <summary>
        /// Folds one more status into an overall one: the later of the two in GenStatus order
        /// wins, and a missing status leaves the other unchanged.
        /// </summary>
        public static GeneralStatus CompareWith(GeneralStatus status, GeneralStatus other)
        {
            if ((object)other == null)
                return status;
            if ((object)status == null)
                return other;
            return other.Value > status.Value ? other : status;
        }
    }
}
