using System.IO;

namespace Manager.Util
{
    /// <summary>
    /// File helpers of the communication sequences.
    /// </summary>
    public static class MFile
    {
        /// <summary>
        /// A new, empty directory under the temporary folder.
        /// </summary>
        public static string CreateTemporaryDirectory()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// The path with " (n)" added before the extension, with the first n for which no file exists.
        /// </summary>
        public static string CreateNewFileName(string fullName)
        {
            string directory = Path.GetDirectoryName(fullName) ?? string.Empty;
            string name = Path.GetFileNameWithoutExtension(fullName);
            string extension = Path.GetExtension(fullName);
            string candidate = fullName;
            for (int i = 1; File.Exists(candidate); i++)
            {
                candidate = Path.Combine(directory, string.Format("{0} ({1}){2}", name, i, extension));
            }

            return candidate;
        }
    }
}
