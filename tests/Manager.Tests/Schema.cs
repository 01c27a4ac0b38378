using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Manager.Tests
{
    /// <summary>
    /// Runs the tests in a copy of the shipped data folder, so that lists saved by a test do not
    /// change the files other tests read. InterLayerConfig.xml names its lists relative to the
    /// current directory.
    /// </summary>
    internal static class Schema
    {
        private static readonly object Gate = new object();
        private static string folder;

        public static string Folder
        {
            get
            {
                lock (Gate)
                {
                    if (folder == null)
                    {
                        string dir = Path.Combine(Path.GetTempPath(), "ManagerTests-" + Guid.NewGuid().ToString("N"));
                        Copy(AppDomain.CurrentDomain.BaseDirectory, dir, "InterLayerConfig.xml", "InterLayerConfig.DataBase.xml", "Program.ini", "AppInfo.conf");
                        CopyTree(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BaseStructures"), Path.Combine(dir, "BaseStructures"));
                        Environment.CurrentDirectory = dir;
                        folder = dir;
                        // the program reads its configuration at start, before anything overrides its paths
                        var config = global::InterLayer.InterLayer.AppConfigInstance;
                    }
                    return folder;
                }
            }
        }

        public static string PathOf(string relative)
        {
            return Path.Combine(Folder, relative);
        }

        private static void Copy(string from, string to, params string[] names)
        {
            Directory.CreateDirectory(to);
            foreach (string name in names)
                File.Copy(Path.Combine(from, name), Path.Combine(to, name));
        }

        private static void CopyTree(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (string dir in Directory.GetDirectories(from))
                CopyTree(dir, Path.Combine(to, Path.GetFileName(dir)));
        }
    }
}
