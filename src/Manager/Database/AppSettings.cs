using System.Reflection;

namespace Manager.Database
{
    /// <summary>
    /// Settings the project-file code checks: the debug mode (checksum and owner checks off) and
    /// the owner id of this program, the key of its name in Constants.FileOwners.
    /// </summary>
    internal sealed class AppSettings
    {
        private static readonly AppSettings defaultInstance = new AppSettings();

        public static AppSettings Default
        {
            get { return defaultInstance; }
        }

        public static bool DebugMode
        {
            get { return AppUtility.Debug.IsDebugMode; }
        }

        public int FileOwner
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version.Major; }
        }
    }

    /// <summary>
    /// Entries of the project file.
    /// </summary>
    public enum Folder
    {
        FileStructure
    }

    /// <summary>
    /// Load state written into copied nodes.
    /// </summary>
    public enum LoadStatus
    {
        Saved = 0,
        Loaded = 1
    }
}
