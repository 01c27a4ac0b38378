using Manager.AppUtility;

namespace Manager.Helpers
{
    public static class SettingsHelper
    {
        private const int MaxRecentFiles = 10;

        /// <summary>
        /// Puts the file at the top of the recently opened files and saves the user settings.
        /// </summary>
        public static void AddFileToRecentOpened(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            ApplicationSettings.RecentlyUsedFiles.Remove(path);
            ApplicationSettings.RecentlyUsedFiles.Insert(0, path);
            while (ApplicationSettings.RecentlyUsedFiles.Count > MaxRecentFiles)
            {
                ApplicationSettings.RecentlyUsedFiles.RemoveAt(ApplicationSettings.RecentlyUsedFiles.Count - 1);
            }

            ApplicationSettings.Serialize();
        }
    }
}
